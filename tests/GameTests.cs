/*
 * Checks the game's behaviour by driving a Play object with scripted string steps (frames, clicks,
 * hits, spins, trigger entries, field sets and screen size) and then inspecting the resulting
 * Game, PlayerPrefs and Play.Log. Each test builds a fresh Play in a using block and chains its Do
 * calls in order. Shared step sequences such as Jump1, Arcade1, TakeOff and Land are chained the
 * same way as literal steps. Any PlayerPrefs a test depends on are stored before the first frame
 * runs, because start-up reads them on that first frame.
 */
using System;
using DG.Tweening;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The game's play, part by part, through the start's scene and host, and the rules it rests on.
/// </summary>
public class GameTests
{
    // Start-up
    [Fact]
    public void StartUp_NewPlayerGetsNewControlsAndTables()
    {
        using Play play = new Play().Do("frames 1");
        // With no saved level score, the first frame counts the player as new. It turns on the new
        // controls, stores that choice, hides pop1 and writes PrefsTime.
        Game game = play.game;

        Assert.True(game.isNewControls);
        Assert.Equal(1, PlayerPrefs.GetInt("isNewControls"));
        Assert.False(game.pop1.activeSelf);
        Assert.False(game.inGamePanel.activeSelf);
        Assert.True(PlayerPrefs.HasKey("PrefsTime"));
        // Start-up fills the star-score and move-name tables. Three sample cells are pinned here
        // so that a change to the tables shows up.
        Assert.Equal(200, game.LevelStarScores[0, 0, 1]);
        Assert.Equal(400, game.LevelStarScores[5, 9, 2]);
        Assert.Equal("Bolt", game.Moves2[10]);
    }

    /// <summary>
    /// A stored L1J1 score marks an old player. Such a player keeps the old controls and sees pop1
    /// unless isNewControls is already stored, in which case the stored choice wins and pop1 stays
    /// hidden.
    /// </summary>
    [Fact]
    public void StartUp_OldPlayersKeepOldControlsUnlessAChoiceIsStored_VolumesGoToTheMixer()
    {
        using (Play play = new Play())
        {
            PlayerPrefs.SetInt("L1J1", 300);
            PlayerPrefs.SetFloat("musicvolumeprefs", 0.1f);
            PlayerPrefs.SetFloat("fxvolumeprefs", 0);
            play.Do("frames 1");

            Assert.False(play.game.isNewControls);
            Assert.True(play.game.pop1.activeSelf);
            play.game.mixer.GetFloat("MusicVolume", out float music);
            play.game.mixer.GetFloat("FXXVolume", out float fx);
            // The stored music volume of 0.1 must reach the mixer as -20, which equals
            // 20·log10(0.1). The stored effects volume of 0 must reach it as -80.
            Assert.Equal(-20, music, 3);
            Assert.Equal(-80, fx);
        }
        using (Play play = new Play())
        {
            PlayerPrefs.SetInt("L1J1", 300);
            PlayerPrefs.SetInt("isNewControls", 0);
            play.Do("frames 1");

            Assert.False(play.game.isNewControls);
            Assert.False(play.game.pop1.activeSelf);
            // When no volumes are stored, the mixer receives no MusicVolume value at all.
            Assert.False(play.game.mixer.GetFloat("MusicVolume", out _));
        }
    }

    // Set up a level and a jump
    [Fact]
    public void SetUp_PlacesPlayerFinishCameraLabelsAndSky()
    {
        using Play play = new Play();
        // The stored L1J2 score should later appear as the high-score label once jump 2 is set up.
        PlayerPrefs.SetInt("L1J2", 250);
        play.Do(Play.Jump1);
        Game game = play.game;
        Assert.True(game.monolith.activeSelf);

        // objects[0] is moved out of place on purpose, so the check below proves that setting up
        // jump 2 puts it back at x 10.
        game.objects[0].transform.position = new Vector3(99, 99, 0);
        play.Do("click NextJump 2", "frames 200");

        // After jump 2 is set up, the player stands at x 200 facing left. Only Finishes[1] is
        // active and the camera targets it. The checkpoint label reads "0 / 2" and the monolith is
        // hidden again.
        Assert.Equal(200, game.Player.transform.position.x);
        Assert.False(game.JumpScript.facingRight);
        Assert.True(game.Finishes[1].activeSelf);
        Assert.False(game.Finishes[0].activeSelf);
        Assert.Same(game.Finishes[1], game.CameraScript.finish);
        Assert.Equal(20, game.CameraScript.conex);
        Assert.Equal(10, game.objects[0].transform.position.x);
        Assert.Equal("0 / 2", game.checkPointUINumber.text);
        Assert.Equal("250", game.highScoreLabel.text);
        Assert.Equal("Jump High", game.scoretitlelabel.text);
        Assert.False(game.monolith.activeSelf);
        // The expected skybox tint red value is 127/255, compared to three decimal places.
        Assert.Equal(127 / 255f, RenderSettings.skybox.GetColor("_Tint").r, 3);
    }

    // Jump controls
    [Fact]
    public void JumpControls_StepThroughPosesAndTurnRound()
    {
        using Play play = new Play().Do(Play.Jump1);
        Jump jump = play.game.JumpScript;

        // Pressing down twice with no release in between leaves step at 1, so repeating the same
        // press does not advance the pose.
        play.Do("click jumpclickeddown", "frames 1", "click jumpclickeddown", "frames 1");
        Assert.Equal(1, jump.step);
        // A back-foot hit while still on the ramp must not count as landing.
        play.Do("hit BackFoot 1");
        Assert.False(jump.isLanding);
        play.Do("click jumpclickedup", "frames 1");
        Assert.True(jump.isReadyToJump);
        play.Do("click jumpclickeddown", "frames 1", "click jumpclickedup", "frames 1", "click jumpclickeddown", "frames 1", "click jumpclickedup", "frames 1", "click jumpclickeddown", "frames 1");
        Assert.Equal(6, jump.step);

        // Turning round flips the neck/chest and back foot to a y rotation of 180. It also sets
        // the back foot's sorting order to 2 so that it draws in the right layer for the new
        // facing.
        play.Do("click SwitchPlayerDirection");
        Assert.False(jump.facingRight);
        Assert.Equal(180, jump.NeckChest.transform.rotation.eulerAngles.y);
        Assert.Equal(180, jump.backFoot.transform.rotation.eulerAngles.y);
        Assert.Equal(2, jump.backFoot.GetComponent<SpriteRenderer>().sortingOrder);
    }

    // Trick choice
    [Fact]
    public void TrickChoice_CyclesUnlockedTricksWithSprites()
    {
        using Play play = new Play();
        // With two unlocks the trick index runs from 0 to 2. Two clicks reach index 2 (sprite
        // trick3) and a third click wraps back to 0.
        PlayerPrefs.SetInt("howManyUnlocks", 2);
        play.Do("frames 1", "click MoveButton1", "click MoveButton1");
        Assert.Equal(2, play.game.move1Num);
        Assert.Equal("trick3", play.game.move1Image.sprite.name);
        play.Do("click MoveButton1");
        Assert.Equal(0, play.game.move1Num);
    }

    [Fact]
    public void TrickChoice_EachButtonSkipsTheOthersTrick()
    {
        using Play play = new Play();
        // Move button 2 is clicked first so that button 1's cycling is checked while button 2
        // already holds a trick. The portrait image must show the same sprite as the landscape
        // one.
        PlayerPrefs.SetInt("howManyUnlocks", 2);
        play.Do("frames 1", "click MoveButton2");
        Assert.Equal(2, play.game.move2Num);
        play.Do("click MoveButton1");
        Assert.Equal(2, play.game.move1Num);
        Assert.Equal("trick3", play.game.move1ImageP.sprite.name);
    }

    // In-air scoring
    [Fact]
    public void InAirScoring_TricksAndBackflipBuildTheCombo()
    {
        using Play play = new Play().Do(Play.Jump1).Do(Play.TakeOff).Do("click jumpclickeddown", "frames 30");
        Game game = play.game;
        // Holding down for 30 frames in the air performs a Tuck. The label then shows only that
        // trick, and the score label reads 116.
        Assert.Equal("Tuck", game.comboLabel.text);
        Assert.Equal("116", game.scoreLabel.text);

        play.Do("spin 400");
        Assert.Equal("Tuck BackFlip", game.comboLabel.text);
        // Adding a 400° spin appends BackFlip. The expected jumpScore is written out as the sum 75
        // + 69·85/60 + 200.
        Assert.Equal(75 + 69 * 85 / 60f + 200, game.jumpScore, 2);

        // Forcing move2Num to 2 and pressing again adds a second trick to the combo, joined with "
        // + ".
        play.Do("set move2Num 2", "click jumpclickedup", "frames 1", "click jumpclickeddown", "frames 1");
        Assert.Equal("Tuck + Pike BackFlip", game.comboLabel.text);
    }

    [Fact]
    public void Flips_UnwrapAcrossZeroBothWaysAndScoreEachTierOnce()
    {
        // Spins of 950 and then 100 must accumulate to 1050 rather than wrap at 360. Each tier
        // reached scores once, giving 1500 and " Triple Backflip".
        using (Play play = new Play().Do(Play.Jump1).Do(Play.TakeOff).Do("spin 950", "spin 100"))
        {
            Assert.Equal(1050, play.game.fliprotation, 3);
            Assert.Equal(1500, play.game.jumpScore);
            Assert.Equal(" Triple Backflip", play.game.comboLabel.text);
        }
        // A negative spin counts frontflips: -650 scores 700 and reads " Double Frontflip".
        using (Play play = new Play().Do(Play.Jump1).Do(Play.TakeOff).Do("spin -650"))
        {
            Assert.Equal(-650, play.game.fliprotation, 3);
            Assert.Equal(700, play.game.jumpScore);
            Assert.Equal(" Double Frontflip", play.game.comboLabel.text);
        }
    }

    // Landing on the finish
    [Fact]
    public void Landing_AfterASecondAtRestSavesUnlocksAndShowsTheResult()
    {
        using Play play = new Play().Do(Play.Jump1).Do(Play.TakeOff).Do("spin 400", "enter L1Finish1", "hit BackFoot 4", "frames 30");
        // After 30 frames at rest on the finish the result panel is still hidden. By 120 frames it
        // shows, the rounded score is saved and the first trick is unlocked.
        Game game = play.game;
        Assert.False(game.leaderboardPanel.activeSelf);

        play.Do("frames 90");
        Assert.True(game.leaderboardPanel.activeSelf);
        Assert.Equal(Mathf.RoundToInt(game.jumpScore), PlayerPrefs.GetInt("L1J1"));
        Assert.Equal(1, game.unlockScript.movesunlocked);
        Assert.Equal(1, PlayerPrefs.GetInt("howManyUnlocks"));
        Assert.Contains("Unlocked Pike", play.Log);
        Assert.False(game.JumpScript.enabled);
        // Health ends at 99, one below the full 100, after the landing foot hit.
        Assert.Equal(99, game.health);
    }

    [Fact]
    public void Landing_UnlocksOnFirstClearOnly_PostsWhenSignedIn()
    {
        using Play play = new Play();
        // Both Google Play and Facebook are marked as signed in, so a clear posts the score, asks
        // for the scores back and logs an AchievedLevel event.
        GooglePlayConnection.State = GPConnectionState.STATE_CONNECTED;
        FB.IsInitialized = true;
        play.Do(Play.Jump1).Do(Play.TakeOff).Do("spin 400").Do(Play.Land);
        // Level 1 jump 1 is cleared a second time here. The unlock count must stay at 1 because
        // unlocking happens only on the first clear.
        play.Do("click NextButtonFromSuccessPanel", "frames 60", "click BackButton").Do(Play.TakeOff).Do("spin 400").Do(Play.Land);

        Assert.True(play.game.leaderboardPanel.activeSelf);
        Assert.Equal(1, play.game.unlockScript.movesunlocked);
        Assert.Contains("Play score 200 to YOUR_LEADERBOARD_ID", play.Log);
        Assert.Contains("Play scores asked for YOUR_LEADERBOARD_ID", play.Log);
        Assert.Contains("FB event AchievedLevel Level=1", play.Log);
    }

    [Fact]
    public void Landing_OnTheTutorialShowsItsPanelWithoutUnlocking()
    {
        using Play play = new Play().Do("frames 1", "set Level 0", "click SetUpGame 0", "click NextJump 1").Do(Play.TakeOff);
        // Landing on the level 0 tutorial finish shows the tutorial panel. It does not unlock a
        // trick and does not save an L0J1 score.
        play.Do("enter L0Finish1", "hit FrontFoot 4", "frames 120");

        Assert.True(play.game.tutorialcompletePanel.activeSelf);
        Assert.Equal(0, play.game.unlockScript.movesunlocked);
        Assert.False(PlayerPrefs.HasKey("L0J1"));
    }

    // Crash and missed landing
    [Fact]
    public void Crash_RetriesTheJumpWithTheMultiplierDown()
    {
        using Play play = new Play().Do(Play.Jump1).Do("set scoreMultiplier 2", "click DisableButtons").Do(Play.TakeOff);
        // The multiplier is set to 2 and the buttons are disabled before take-off, so the checks
        // below can see both being restored after the crash.
        Jump crashed = play.game.JumpScript;
        // A head hit of 30 in the air marks the current Jump as crashing. A new Jump then replaces
        // it at step 0, the multiplier drops from 2 to 1.5, the switch button works again and
        // health falls from 100 to 90.
        play.Do("hit Head 30", "frames 1");

        Assert.True(crashed.isCrashing);
        Assert.NotSame(crashed, play.game.JumpScript);
        Assert.Equal(0, play.game.JumpScript.step);
        Assert.Equal(1.5f, play.game.scoreMultiplier);
        Assert.True(play.game.switchButton.interactable);
        Assert.Equal(90, play.game.health);
    }

    [Fact]
    public void Crash_ShowsAnAdAfter15EventsUnlessAdFree_NeverDropsBelowOne()
    {
        // When the ad-event count is already 15, a crash shows an interstitial and resets the
        // count to 0. The multiplier starts at 1 and stays at 1, because it never goes below one.
        using (Play play = new Play().Do(Play.Jump1).Do("set adEvents 15", "hit Head 1", "frames 1"))
        {
            Assert.Contains("Interstitial ad shown", play.Log);
            Assert.Equal(0, play.game.adEvents);
            Assert.Equal(1, play.game.scoreMultiplier);
        }
        using (Play play = new Play())
        {
            // With isAdFree stored, the same crash shows no ad.
            PlayerPrefs.SetInt("isAdFree", 1);
            play.Do(Play.Jump1).Do("set adEvents 15", "hit Head 1", "frames 1");
            Assert.DoesNotContain("Interstitial", play.Log);
        }
    }

    [Fact]
    public void Crash_WithNoHealthLeftEndsTheArcadeGame_MissedLandingRetries()
    {
        // In arcade mode, a head hit of 30 with only 5 health left ends the game as a loss, and
        // the jumper stays in the crashing state.
        using (Play play = new Play().Do(Play.Arcade1).Do("set health 5", "hit Head 30", "frames 40"))
        {
            Assert.True(play.game.gameoverpanelobject.activeSelf);
            Assert.False(play.game.GameOverPanelScript.winnerBool);
            Assert.True(play.game.JumpScript.isCrashing);
        }
        using (Play play = new Play().Do(Play.Jump1).Do(Play.TakeOff))
        {
            Jump missed = play.game.JumpScript;
            // A foot hit in the air with no finish entered counts as a missed landing. A new Jump
            // then replaces the old one.
            play.Do("hit BackFoot 2", "frames 1");
            Assert.Contains("Missed", play.Log);
            Assert.NotSame(missed, play.game.JumpScript);
        }
    }

    // Health
    [Fact]
    public void Health_HitsCostByPartWithinLimits_PulsesBelow30()
    {
        using Play play = new Play().Do(Play.Jump1).Do("click MoveHealth 45 Head", "click MoveHealth 45 BackFoot", "click MoveHealth 8 NeckChest");
        Game game = play.game;
        // A hit of 45 costs 10 on the head and 5 on the back foot, and a hit of 8 on the
        // neck/chest costs 8/3, so health ends at 100 - 10 - 5 - 8/3.
        Assert.Equal(100 - 10 - 5 - 8 / 3f, game.health, 3);

        // A head hit of 9 takes health from 31 to below 30, so after 30 frames the bar is no
        // longer white.
        play.Do("set health 31", "click MoveHealth 9 Head", "frames 30");
        Assert.NotEqual(Color.white, game.healthBar.GetComponent<Image>().color);
        // Three large head hits must stop health at 0 instead of letting it go negative.
        play.Do("click MoveHealth 90 Head", "click MoveHealth 90 Head", "click MoveHealth 90 Head");
        Assert.Equal(0, game.health);

        // Adding 500 to a health of 0 gives 10, while adding 99999 is capped at 100.
        play.Do("click AddHealth 500");
        Assert.Equal(10, game.health);
        play.Do("click AddHealth 99999");
        Assert.Equal(100, game.health);
        // HundredHealth refills health from 20 to 100 over 70 frames, and the bar ends at full
        // height.
        play.Do("set health 20", "click HundredHealth", "frames 70");
        Assert.Equal(100, game.health);
        Assert.Equal(1, game.healthBar.transform.localScale.y, 3);
    }

    // Classic progression
    [Fact]
    public void ClassicProgression_NextFromSuccessRaisesMultiplierAndWrapsAfterLevel7()
    {
        using Play play = new Play().Do(Play.Jump1).Do("click NextButtonFromSuccessPanel", "frames 60");
        // Next from the success panel moves on to jump 2, raises the multiplier to 1.5X and shows
        // the second finish.
        Assert.Equal(2, play.game.JumpNumber);
        Assert.Equal("1.5X", play.game.multiplierLabel.text);
        Assert.True(play.game.Finishes[1].activeSelf);

        // From level 7 jump 10, Next from the success panel wraps back to level 1 jump 1.
        play.Do("set Level 7", "click NextJump 10", "click NextButtonFromSuccessPanel");
        Assert.Equal(1, play.game.Level);
        Assert.Equal(1, play.game.JumpNumber);
    }

    [Fact]
    public void ClassicProgression_NextNeedsASavedScore_BackDropsALevel_ResetCountsAnAdEvent()
    {
        using Play play = new Play().Do(Play.Jump1).Do("click NextButton");
        Assert.Equal(1, play.game.JumpNumber);
        Assert.Equal(1, play.game.adEvents);

        PlayerPrefs.SetInt("L1J1", 100);
        play.Do("click NextButton");
        Assert.Equal(2, play.game.JumpNumber);
        // The forward button is switched off because jump 2 has no saved score yet.
        play.Do("click ButtonCheckForward");
        Assert.False(play.game.ForwardJumpButton.interactable);

        PlayerPrefs.SetInt("L8J10", 100);
        play.Do("set Level 8", "click SetUpGame 8", "click NextJump 10", "click NextButton");
        // Next from level 8 jump 10 goes back to level 1.
        Assert.Equal(1, play.game.Level);

        play.Do("set Level 2", "click SetUpGame 2", "click NextJump 1", "click BackButton");
        // Back from level 2 jump 1 goes to level 1 jump 10.
        Assert.Equal(1, play.game.Level);
        Assert.Equal(10, play.game.JumpNumber);

        play.Do("set scoreMultiplier 2", "click ResetJumpButton");
        Assert.Equal(1.5f, play.game.scoreMultiplier);
        // Resetting the jump drops the multiplier from 2 to 1.5 and also counts an ad event. The
        // total is 5 after the clicks made since the check above.
        Assert.Equal(5, play.game.adEvents);
    }

    // Arcade progression
    [Fact]
    public void ArcadeProgression_LandingBanksTheJumpAndMovesOn()
    {
        using Play play = new Play().Do(Play.Arcade1).Do("set health 50").Do(Play.TakeOff);
        // Landing in arcade mode banks the jump into the level score, moves on to jump 2 and
        // raises the multiplier. Health gains one fiftieth of the jump score, after the 1 lost to
        // the landing hit takes 50 down to 49. Both the banked score ALS1 and the furthest jump
        // reached, ALC1, are saved.
        play.Do("spin 400").Do(Play.Land);
        Game game = play.game;

        Assert.Equal(2, game.JumpNumber);
        Assert.Equal(1.5f, game.scoreMultiplier);
        Assert.Equal(game.jumpScore, game.levelArcadeScore, 3);
        Assert.Equal(49 + game.jumpScore / 50, game.health, 3);
        Assert.Equal(Mathf.RoundToInt(game.jumpScore), PlayerPrefs.GetInt("ALS1"));
        Assert.Equal(1, PlayerPrefs.GetInt("ALC1"));
    }

    [Fact]
    public void ArcadeProgression_BanksBeforeTheMultiplierRises_GameOverWinOrLoss_WrapsAfterLevel8()
    {
        using Play play = new Play().Do(Play.Arcade1);
        // The jump is banked at the old multiplier before the multiplier rises: 400 × 1.5 = 600 is
        // saved to L1J1, and 1000 + 600 = 1600 becomes the level score. Only after that does the
        // multiplier rise to 2.
        play.Do("set jumpScore 400", "set scoreMultiplier 1.5", "set levelArcadeScore 1000", "click NextFromArcadeSuccessPanel");
        Assert.Equal(1600, play.game.levelArcadeScore);
        Assert.Equal(2, play.game.scoreMultiplier);
        Assert.Equal(600, PlayerPrefs.GetInt("L1J1"));

        // After a win, Next moves on to level 2 with full health and a cleared level score.
        play.Do("set health 10", "set isWinnerArcade true", "click NextButtonFromArcadeGameover");
        Assert.Equal(2, play.game.Level);
        Assert.Equal(100, play.game.health);
        Assert.Equal(0, play.game.levelArcadeScore);

        // Without a win, Next replays the same level from jump 1.
        play.Do("click NextJump 5", "click NextButtonFromArcadeGameover");
        Assert.Equal(2, play.game.Level);
        Assert.Equal(1, play.game.JumpNumber);

        // A win on level 8 wraps back to level 1, and level 1's spawn points are loaded.
        play.Do("set Level 8", "click SetUpGame 8", "set isWinnerArcade true", "click NextButtonFromArcadeGameover");
        Assert.Equal(1, play.game.Level);
        Assert.Equal("L1Spawn1", play.game.Spawns[0].name);
    }

    [Fact]
    public void ArcadeProgression_LandingJump10WinsTheLevel()
    {
        using Play play = new Play().Do("frames 1", "set gameMode 1", "click SetUpGame 1", "click NextJump 10").Do(Play.TakeOff);
        play.Do("spin 400", "enter L1Finish10", "hit BackFoot 4", "frames 150");

        Assert.True(play.game.gameoverpanelobject.activeSelf);
        Assert.True(play.game.GameOverPanelScript.winnerBool);
        Assert.Equal(1.5f, play.game.scoreMultiplier);
    }

    // Scores kept
    [Fact]
    public void Scores_BestJumpAndOverallRecordsKept_ResetClearsAll()
    {
        using Play play = new Play().Do(Play.Jump1).Do("set jumpScore 200", "set scoreMultiplier 2", "click ScoretoPrefs", "click CheckOverAllHighMultiplier");
        Assert.Equal(400, PlayerPrefs.GetInt("L1J1"));
        Assert.Equal(400, PlayerPrefs.GetInt("OverallHighScore"));
        Assert.Equal("L1J1", PlayerPrefs.GetString("OverallHighScoreLevel"));
        Assert.Equal(2, PlayerPrefs.GetFloat("OverallHighMultiplier"));

        // A later score of 100 does not overwrite the 400 already saved, and setting up the jump
        // again shows the kept best.
        play.Do("set jumpScore 100", "click ScoretoPrefs", "click NextJump 1");
        Assert.Equal(400, PlayerPrefs.GetInt("L1J1"));
        Assert.Equal("400", play.game.highScoreLabel.text);

        play.Do("click ResestScoresButton");
        Assert.False(PlayerPrefs.HasKey("L1J1"));
    }

    [Fact]
    public void Scores_ArcadeFurthestJumpNotRaisedAfterDeath_CrashNotSaved()
    {
        using Play play = new Play().Do("frames 1", "set gameMode 1", "click SetUpGame 1", "click NextJump 3");
        Assert.Equal("Level Score", play.game.scoretitlelabel.text);
        // Saving after a fatal crash writes neither the arcade furthest jump nor the jump best.
        // The overall best still records the unmultiplied 100.
        play.Do("set jumpScore 100", "set health 1", "hit Head 30", "click ScoretoPrefs");

        Assert.False(PlayerPrefs.HasKey("ALC1"));
        Assert.False(PlayerPrefs.HasKey("L1J3"));
        Assert.Equal(100, PlayerPrefs.GetInt("OverallHighScore"));
    }

    // Menus and screens
    [Fact]
    public void Menus_HomeSettingsMenuPlayersAndSceneReload()
    {
        using Play play = new Play().Do(Play.Jump1).Do("click HomeButton", "frames 40");
        Game game = play.game;
        Assert.True(game.titlePanel.activeSelf);
        Assert.False(game.CameraScript.enabled);
        Assert.True(game.CameraScript.GetComponent<MenuCamera>().enabled);
        Assert.False(game.Player);
        Assert.False(game.inGamePanel.activeSelf);
        Assert.Equal(0, game.inGamePanelCGP.alpha);
        Assert.False(game.blackfadeimage.gameObject.activeSelf);

        // Opening settings slides the level select to a local y of -1600. Done slides it back to a
        // world y of 0.
        play.Do("click SettingsButtonOnLevelSelect", "frames 20");
        Assert.True(game.SettingsPanell.activeSelf);
        Assert.Equal(-1600, game.LevelSelectPanel.transform.localPosition.y, 3);
        play.Do("click DoneButtonFromSettings", "frames 40");
        Assert.False(game.SettingsPanell.activeSelf);
        Assert.Equal(0, game.LevelSelectPanel.transform.position.y, 3);

        play.Do("click DisableMenuPlayers");
        Assert.Empty(GameObject.FindGameObjectsWithTag("MenuPlayer"));
        // ResetLevel rebuilds the scene, so play.game becomes a new Game. Start-up then runs
        // again, which restores the two menu players and writes PrefsTime.
        play.Do("click EnableMenuPlayers", "click ResetLevel", "frames 1");
        Assert.NotSame(game, play.game);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("MenuPlayer").Length);
        Assert.True(PlayerPrefs.HasKey("PrefsTime"));
    }

    [Fact]
    public void Menus_PortraitScreenUsesThePortraitPanels()
    {
        using Play play = new Play().Do("screen 1080 1920").Do(Play.Jump1).Do(Play.TakeOff).Do("spin 400").Do(Play.Land);

        Assert.True(play.game.leaderboardPanelP.activeSelf);
        Assert.False(play.game.leaderboardPanel.activeSelf);
        Assert.True(play.game.monolithP.activeSelf);
        Assert.False(play.game.monolith.activeSelf);
    }
}
