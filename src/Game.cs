/*
 * Runs a stunt-jump game from one MonoBehaviour. Start restores settings from PlayerPrefs, and
 * each LateUpdate measures the ragdoll's lower-body rotation to award flips, scores the trick pose
 * being held, and uses body speeds to decide whether the jump landed on the finish, crashed or
 * missed. Mode 0 compares each jump with a saved per-jump best. Mode 1 (arcade) chains ten jumps
 * into a level total, with a multiplier that grows and a health pool that hits drain. A new level
 * goes through SetUpGame (collect tagged spawns and finishes) before NextJump (spawn the player,
 * snapshot resettable objects), and JumpAgain respawns at the same spawn.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text;
using DG.Tweening;
using Facebook.Unity;
using SA.Common.Pattern;

/// <summary>
/// Handles score, UI, and menu panels and scene control/other things. 
/// </summary>
public class Game : MonoBehaviour
{
    //score & game mode
    public string levelKey = string.Empty;
    /// <summary>
    /// 0 selects the per-jump mode and any other value the arcade flow; it picks the completion
    /// sequence, the high score labels and whether the arcade ALS and ALC keys are written.
    /// </summary>
    public int gameMode;
    public bool menuFirstTime = true;
    /// <summary>
    /// Counts back, next and retry presses. ResetJumpButton shows the interstitial at 15 or more
    /// and sets the count back to zero; a settled crash does the same only when the isAdFree pref
    /// reads 0.
    /// </summary>
    public int adEvents;

    /// <summary>
    /// Shown by Start for installs that already have a positive L1J1 score and no saved control
    /// choice.
    /// </summary>
    public GameObject pop1;
    public GameObject pop2;
    public GameObject pop3;

    //black screen
    public UnityEngine.UI.Image blackfadeimage;

    //health
    public GameObject HealthGroup;
    public GameObject healthBar;
    public GameObject healthBarBoarder;
    public GameObject classicmodeuibuttons;
    public GameObject healthHeart;
    public GameObject HealthGroupP;
    public GameObject healthBarP;
    public GameObject healthBarBoarderP;
    public GameObject classicmodeuibuttonsP;
    public GameObject healthHeartP;
    /// <summary>
    /// Starting scale of the portrait health bar, read in Start before any tween touches it, so
    /// health changes scale only its y and keep its layout size. The landscape bar is scaled from 1
    /// instead.
    /// </summary>
    public Vector3 healthbarPscale;

    //controls
    public bool isNewControls;

    //score
    public float runningtotalscore;
    public int howManyUnlocks;
    public int vidsWatched;

    /// <summary>
    /// Kept in PrefsTime as the string form of DateTime.ToBinary; the first run stores the current
    /// time and later runs read it back.
    /// </summary>
    public DateTime startUnlockTimer;
    public TimeSpan unlockTimeSpan;

    /// <summary>
    /// 1-based level, used in the spawn and finish tags (Level3Spawn), the pref keys (L3J5, ALS3)
    /// and the leaderboard index. Level 0 makes a successful landing run the tutorial completion
    /// panel instead of the unlock check.
    /// </summary>
    public int Level = 1;
    public int LevelOnForMenu = 1;
    /// <summary>
    /// 1-based jump within the level; navigation keeps it between 1 and 10, and every array lookup
    /// uses JumpNumber - 1.
    /// </summary>
    public int JumpNumber = 1;

    //scripts
    public Camera1 CameraScript;
    /// <summary>
    /// Jump component of the current player instance. NextJump and JumpAgain replace it on every
    /// spawn, so the input flags and the state read in LateUpdate always belong to the newest
    /// player.
    /// </summary>
    public Jump JumpScript;

    //player object
    public GameObject Player;

    //locations for Jumps
    public GameObject jumpFinish;
    /// <summary>
    /// Not set in the code shown here; NextJump and JumpAgain clear it. While it is true,
    /// finishTimer runs and a settled landing counts as a success rather than a miss.
    /// </summary>
    public bool onFinishTrigger;
    public bool onCheckpoint;
    public GameObject prefab;
    /// <summary>
    /// Number of jumps in the level, taken from the spawn parent's child count in SetUpGame.
    /// NextJump uses it to find the last finish when jump 1 starts.
    /// </summary>
    public int jumpcount;
    public int jumpsinjump;
    /// <summary>
    /// Chest object of the current player; LateUpdate tracks rotation only while this and
    /// JumpScript exist.
    /// </summary>
    public GameObject playerHead;

    /// <summary>
    /// Parallel arrays built by SetUpGame: index i holds the spawn point and the finish trigger of
    /// jump i + 1.
    /// </summary>
    public GameObject[] Spawns;
    public GameObject[] Finishes;

    //objects to be reset when die
    public GameObject[] objects;

    /// <summary>
    /// Active Checkpoint objects, refreshed by SetObjectTrans for each jump.
    /// </summary>
    public GameObject[] checkPoints;

    //tutorial panel
    public GameObject tutorialcompletePanel;

    public int objectCount;

    /// <summary>
    /// Snapshot of each ForReset object's pose, taken by SetObjectTrans. ResetObjects writes it
    /// back by index, so these arrays must stay aligned with objects.
    /// </summary>
    public Quaternion[] transformRot;
    public Vector3[] transformPos;

    //arrays of the moves you can do
    public string[] Moves1;
    /// <summary>
    /// Moves2 has a leading None, so Moves2[k + 1] names the same trick as Moves1[k]. move2Num uses
    /// this offset everywhere.
    /// </summary>
    public string[] Moves2;
    public int Move1;
    public int Move2;
    public Text move1label;
    public Text move2label;
    /// <summary>
    /// First trick, 0 to 9 in Moves1 order, applied when the Jump component reaches step 3;
    /// trickbuttonSprites is indexed with move1Num + 1.
    /// </summary>
    public int move1Num;
    /// <summary>
    /// Second trick, where 0 means none and 1 to 10 match Moves1 0 to 9, applied at step 5.
    /// </summary>
    public int move2Num;

    //score management variables
    public float fliprotation = 0;
    /// <summary>
    /// Raw z angles for this frame and the last one; LateUpdate unwraps the step between them into
    /// fliprotation, the signed degrees turned since the spawn (positive for backflips, negative
    /// for frontflips).
    /// </summary>
    public float currentRotation;
    public float oldRotation;
    /// <summary>
    /// Last trick scored, 0 to 9. 10 means none yet, so the first pose of a jump always earns
    /// MoveScore's 75-point entry bonus.
    /// </summary>
    public int moveNumber = 10;
    public float jumpScore = 0;
    /// <summary>
    /// Arcade total for the current level. Each continued jump adds jumpScore * scoreMultiplier,
    /// and the game-over continue button sets it back to 0.
    /// </summary>
    public float levelArcadeScore = 0;
    /// <summary>
    /// True until the first trick name of a jump is written, so the combo text starts without a
    /// leading " + ".
    /// </summary>
    public bool FirstText = true;

    //ui texts
    public Text rotationLabel;
    public Text scoreLabel;
    public Text scoretitlelabel;
    public Text scoretitlelabelP;
    public Text comboLabel;
    /// <summary>
    /// Starts at 1. Continuing from a success panel raises it by 0.5, and crashes and manual
    /// retries lower it by 0.5, but not below 1. It is shown as text such as "1.5X".
    /// </summary>
    public float scoreMultiplier = 1.0f;

    //extra moves!!!!!!!!!
    public bool Measure;
    public bool countScore;
    /// <summary>
    /// Flip tier reached on this jump, 0 to 3. Each tier check needs the previous value, so each
    /// tier is awarded once per jump.
    /// </summary>
    public int Backflips;
    public int Frontflips;
    public float timer;
    public GameObject inGamePanel;
    public GameObject inGamePanelP;
    public string LEADERBOARD_ID;

    //autoreset
    public float finishTimer;

    //score strings
    public string movesString;
    /// <summary>
    /// Flip half of the combo text. Higher tiers rewrite it with Replace, so it shows only the top
    /// tier in the current direction.
    /// </summary>
    public string flipString;

    //trickbuttonssprites
    public Sprite[] trickbuttonSprites;
    /// <summary>
    /// Sprite 0 is drawn for move2Num 0 (none), and sprite k + 1 for trick k in either slot.
    /// </summary>
    public Image move1Image;
    public Image move2Image;
    public Image move1ImageP;
    public Image move2ImageP;

    public CanvasGroup inGamePanelCG;
    public GameObject inGamePanelJumpButton;
    public CanvasGroup inGamePanelCGP;
    public GameObject inGamePanelJumpButtonP;


    //nextlevel bool
    public LandedPanel LandedPanelScript;
    public GameOverArcadePanel1 GameOverPanelScript;

    /// <summary>
    /// Home positions of the combo and score labels. LateUpdate pins the labels here while the
    /// player isn't crashing, and both label animations put them back here when they finish.
    /// </summary>
    public Vector3 combolabelPoint;
    public Vector3 scorelabelPoint;

    public AudioMixer mixer;
    public Unlock unlockScript;

    public SwitchForAspect aspectScript;

    public GameObject leaderboardPanel;
    public GameObject leaderboardPanelP;

    public PlayServiceCustomLBNew playServiceScript;

    //arcade
    public bool isWinnerArcade;
    public GameObject gameoverpanelobject;
    public GameObject gameoverpanelobjectP;
    /// <summary>
    /// Set when the arcade game over starts. Later frames of the same resting crash then skip both
    /// the game-over start and the respawn. Only NextButtonFromArcadeGameover clears it.
    /// </summary>
    bool gameOver;

    public AudioClip arcadelevelwinsound;

    /// <summary>
    /// Start, current and end values of the two counters in addArcadeComboText. The display values
    /// are tweened and read by the OnUpdate callbacks.
    /// </summary>
    float jumpscorebeforemulti;
    float jumpscorenowfordisplay;
    float jumpscoreaftermulti;

    float arcadescorebeforejumpadd;
    float arcadescorenowfordisplay;
    float arcadescoreafterjumpadd;

    public Text multiplierLabel;
    public GameObject multilabelborder;

    public Text highScoreLabel;
    public Text highScoreLabelP;

    /// <summary>
    /// Pref keys: L{level}J{jump} holds the best multiplied jump score, ALS{level} the best arcade
    /// level total and ALC{level} the furthest arcade jump reached.
    /// </summary>
    public string key;
    public string key2;
    public string key3arcade;
    public string key4arcade;

    public bool wonArcade;

    public Button ForwardJumpButton;
    public Button BackJumpButton;

    public CanvasGroup otherButtonsCG;

    public GameObject monolith;
    public HowToMonolith monolithScript;

    public GameObject monolithP;
    public HowToMonolith monolithScriptP;

    public AudioClip next;
    public AudioClip startfromtutorial;
    public AudioClip jumpcomplete;
    public AudioClip arcadenextjump;
    public AudioClip healthBoost;
    public AudioClip healthLost;
    public AudioClip gameOverClip;

    //settings panels
    public GameObject SettingsPanell;
    public GameObject LevelSelectPanel;
    public GameObject ArcadeLevelSelectPanel;

    public GameObject LevelSelectPanelP;
    public GameObject ArcadeLevelSelectPanelP;

    //menu panels
    public GameObject titlePanel;

    public GameObject[] menuplayers;
    public int menuplayerscount;

    public GameObject jumpstartlabel;
    public GameObject jumpstartlabel2;

    /// <summary>
    /// Looked up on every access, so an AudioSource must sit on the same GameObject.
    /// </summary>
    public AudioSource source
    {
        get
        {
            return GetComponent<AudioSource>();
        }
    }

    /// <summary>
    /// Indexed [level, jump, slot] and [level, slot]. Start fills slots 0 to 2 with rising score
    /// thresholds and slot 3 with 2.
    /// </summary>
    public int[,,] LevelStarScores = new int[8, 10, 4];
    public int[,] ArcadeLevelStarScores = new int[8, 4];

    public AndroidAdMobBannerInterstitial interstitscript;

    /// <summary>
    /// Count of active Checkpoint objects found for the current jump; 0 hides the checkpoint
    /// counter.
    /// </summary>
    public int checkPointCount;
    public int checkPointsReached;
    public Text checkPointUINumber;
    public Text checkLabel;

    //Health
    public float health = 100f;

    public Button switchButton;
    public Button move1;
    public Button move2;

    public Button switchButtonP;
    public Button move1P;
    public Button move2P;

    /// <summary>
    /// Set when MoveHealth brings health to 0. The next settled crash then ends the arcade run
    /// instead of respawning, and ScoretoPrefs stops updating the ALC record.
    /// </summary>
    bool dead;
    /// <summary>
    /// Tracks whether the low-health colour loop is running; PulseHealth starts or stops it based
    /// on this flag.
    /// </summary>
    bool isHealthPulsing;

    /// <summary>
    /// Restores persistent state before play: the control scheme, the mixer volumes, the unlock
    /// timer start, the trick name tables and the star thresholds.
    /// </summary>
    void Start()
    {

        Debug.Log("isNewCOntrols " + PlayerPrefs.HasKey("isNewControls") + "  " + PlayerPrefs.GetInt("isNewControls"));

        // A saved choice wins. Writing it back keeps the stored value at exactly 0 or 1.
        if (PlayerPrefs.HasKey("isNewControls"))
        {
            if (PlayerPrefs.GetInt("isNewControls") == 0)
            {
                isNewControls = false;
                PlayerPrefs.SetInt("isNewControls", 0);
            }
            else
            {
                isNewControls = true;
                PlayerPrefs.SetInt("isNewControls", 1);
            }

        }
        else if (PlayerPrefs.HasKey("L1J1"))
        {
            //version 1.X has been installed previously. We've got a new player
            if (PlayerPrefs.GetInt("L1J1") > 0)
            {
                // A positive best on the first jump marks an install that has played before, so
                // the old controls stay on and pop1 is shown; a stored 0 is treated as a new
                // player.
                PlayerPrefs.SetInt("isNewControls", 0);
                isNewControls = false;
                //start popup
              pop1.SetActive(true);
            }
            else
            {
                isNewControls = true;
                PlayerPrefs.SetInt("isNewControls", 1);

            }
        }
        else
        {
            //new player first time starting
            isNewControls = true;
            PlayerPrefs.SetInt("isNewControls", 1);
        }

        // Read here, before any health tween has run, so it is the layout scale.
        healthbarPscale = healthBarP.transform.localScale;
        aspectScript = CameraScript.GetComponentInParent<SwitchForAspect>();

        //set volumes
        if (PlayerPrefs.HasKey("musicvolumeprefs"))
        {
            // Stored volumes are linear 0 to 1, and Log10 * 20 turns them into mixer decibels: 0.5
            // gives about -6 dB and 1 gives 0 dB. Zero has no logarithm, so it maps to -80 dB. FX
            // volume is read only when the music key exists.
            if (PlayerPrefs.GetFloat("musicvolumeprefs") == 0)
            {
                Debug.Log("Music Vol" + PlayerPrefs.GetFloat("musicvolumeprefs"));
                mixer.SetFloat("MusicVolume", -80);

            }
            else
            {
                mixer.SetFloat("MusicVolume", Mathf.Log10(PlayerPrefs.GetFloat("musicvolumeprefs")) * 20);

            }

            if (PlayerPrefs.GetFloat("fxvolumeprefs") == 0)
            {
                mixer.SetFloat("FXXVolume", -80);
            }
            else
            {
                mixer.SetFloat("FXXVolume", Mathf.Log10(PlayerPrefs.GetFloat("fxvolumeprefs")) * 20);
            }
        }
        // A missing key reads as 0.
        howManyUnlocks = PlayerPrefs.GetInt("howManyUnlocks", 0);

        //unlock in app store
        if (PlayerPrefs.GetString("PrefsTime", string.Empty) != string.Empty)
        {
            // Convert.ToInt64 throws if the stored text is not a number.
            startUnlockTimer = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("PrefsTime")));
        }
        else
        {
            startUnlockTimer = DateTime.Now;
            PlayerPrefs.SetString("PrefsTime", startUnlockTimer.ToBinary().ToString());
        }

        LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";

        // Both in-game panels start hidden. These locals shadow the fields of the same names, so
        // only the scene objects found here are switched off.
        GameObject inGamePanelP = GameObject.Find("InGamePanelPortrait");
        if (inGamePanelP)
        {
            inGamePanelP.SetActive(false);
        }
        GameObject inGamePanel = GameObject.FindWithTag("InGamePanel");
        if (inGamePanel)
        {
            inGamePanel.SetActive(false);
        }

        JumpNumber = 1;
        jumpcount = 8;

        //move1,2 Set up array
        Moves1 = new string[10];
        // One slot longer than Moves1 because slot 0 is None.
        Moves2 = new string[11];
        Moves1[0] = "Tuck";
        Moves1[1] = "Pike";
        Moves1[2] = "Scissor";
        Moves1[3] = "Knee Tuck";
        Moves1[4] = "Layout";
        Moves1[5] = "Super";
        Moves1[6] = "Stretched Pike";
        Moves1[7] = "Viper";
        Moves1[8] = "Plank";
        Moves1[9] = "Bolt";

        Moves2[0] = "None";
        Moves2[1] = "Tuck";
        Moves2[2] = "Pike";
        Moves2[3] = "Scissor";
        Moves2[4] = "Knee Tuck";
        Moves2[5] = "Layout";
        Moves2[6] = "Super";
        Moves2[7] = "Stretched Pike";
        Moves2[8] = "Viper";
        Moves2[9] = "Plank";
        Moves2[10] = "Bolt";

        // Gives every level and jump the same thresholds: 100, 300, 400 and 2 per jump, and 450,
        // 1050, 2500 and 2 per arcade level. The arcade array has no jump index, so its writes
        // repeat with the same values for each j.
        for (int z = 0; z <= 7; z++)
        {
            for (int j = 0; j <= 9; j++)
            {
                for (int i = 0; i <= 3; i++)
                {
                    if (i == 0)
                    {
                        LevelStarScores[z, j, i] = 100;
                        ArcadeLevelStarScores[z, i] = 450;
                    }
                    if (i == 1)
                    {
                        LevelStarScores[z, j, i] = 300;
                        ArcadeLevelStarScores[z, i] = 1050;
                    }

                    if (i == 2)
                    {
                        LevelStarScores[z, j, i] = 400;
                        ArcadeLevelStarScores[z, i] = 2500;
                    }
                    if (i == 3)
                    {
                        LevelStarScores[z, j, i] = 2;
                        ArcadeLevelStarScores[z, i] = 2;
                    }
                }
            }
        }

        // Overrides for the first three jumps of level index 0, with lower thresholds of 100, 200
        // and 300.
        LevelStarScores[0, 0, 0] = 100;
        LevelStarScores[0, 0, 1] = 200;
        LevelStarScores[0, 0, 2] = 300;

        LevelStarScores[0, 1, 0] = 100;
        LevelStarScores[0, 1, 1] = 200;
        LevelStarScores[0, 1, 2] = 300;

        LevelStarScores[0, 2, 0] = 100;
        LevelStarScores[0, 2, 1] = 200;
        LevelStarScores[0, 2, 2] = 300;


    }

    void Awake()
    {
    }

    /// <summary>
    /// Runs after Update each frame and works in four stages: track rotation and award flips, score
    /// the held trick pose, resolve success, crash or miss for the current player, and time how
    /// long the player has been on the finish.
    /// </summary>
    void LateUpdate()
    {

        if (Player)
        {
            // Looks the chest up by name every frame while a player exists; GameObject.Find
            // returns an active object with that name.
            playerHead = GameObject.Find("NeckChest");
        }

        if (playerHead && JumpScript)
        {
            if (!JumpScript.isCrashing)
            {
                // Labels stay at their home points except while crashing.
                scoreLabel.transform.position = scorelabelPoint; //oldscore = 340, 15
                comboLabel.transform.position = combolabelPoint; //oldcombo 380, 15

            }
            if (JumpScript.lowerBody)
            {

                // Euler z comes back in the range 0 to 360, so the raw difference jumps by about
                // 360 whenever the angle wraps. If lowerBody is missing, currentRotation keeps its
                // last value and the step is 0.
                currentRotation = JumpScript.lowerBody.gameObject.transform.rotation.eulerAngles.z;
            }

            // Unwraps the step. Going from below 100 to above 200 is read as crossing 0 backwards:
            // old 10, new 350 adds 350 - 10 - 360 = -20. Going from above 200 to below 100 crosses
            // 360 forwards: old 350, new 10 adds 360 + (10 - 350) = 20. Any other pair adds the
            // plain difference.
            if (currentRotation > 200 && oldRotation < 100)
            {
                fliprotation = fliprotation + (currentRotation - oldRotation - 360);
            }
            else if (currentRotation < 100 && oldRotation > 200)
            {
                fliprotation = fliprotation + (360 + (currentRotation - oldRotation));
            }
            else
            {
                fliprotation = fliprotation + (currentRotation - oldRotation);
            }
            oldRotation = currentRotation;
        }
        // Backflip tiers: above 200 degrees scores +200, above 600 +300 more, above 900 +1000
        // more. Frontflips mirror this on the negative side with +300, +400 and +1000. Every tier
        // also needs isReadyToJump.
        if (fliprotation > 200 && JumpScript.isReadyToJump && Backflips == 0)
        {
            flipString = " BackFlip";
            Backflips = 1;
            jumpScore += 200;
            scoreLabel.text = Mathf.RoundToInt(jumpScore).ToString();
            comboLabel.text = movesString + flipString;
        }
        if (fliprotation > 600 && JumpScript.isReadyToJump && Backflips == 1)
        {
            Debug.Log("Double");
            // Matches the " BackFlip" text set by the first tier and upgrades it in place.
            flipString = flipString.Replace("BackFlip", "Double Backflip");
            Backflips = 2;
            jumpScore += 300;
            scoreLabel.text = Mathf.RoundToInt(jumpScore).ToString();

            comboLabel.text = movesString + flipString;
        }
        if (fliprotation > 900 && JumpScript.isReadyToJump && Backflips == 2)
        {
            Debug.Log("Triple");
            flipString = flipString.Replace("Double Backflip", "Triple Backflip");
            Backflips = 3;
            jumpScore += 1000;
            comboLabel.text = movesString + flipString;
            scoreLabel.text = Mathf.RoundToInt(jumpScore).ToString();

        }
        // Overwrites flipString, so a frontflip after a backflip replaces the backflip text while
        // both scores stay in jumpScore.
        if (fliprotation < -200 && JumpScript.isReadyToJump && Frontflips == 0)
        {
            flipString = " Frontflip";
            Frontflips = 1;
            jumpScore += 300;
            scoreLabel.text = Mathf.RoundToInt(jumpScore).ToString();

            comboLabel.text = movesString + flipString;
        }
        if (fliprotation < -600 && JumpScript.isReadyToJump && Frontflips == 1)
        {
            Debug.Log("Double");
            flipString = flipString.Replace("Frontflip", "Double Frontflip");
            Frontflips = 2;
            jumpScore += 400;
            scoreLabel.text = Mathf.RoundToInt(jumpScore).ToString();

            comboLabel.text = movesString + flipString;
        }
        if (fliprotation < -900 && JumpScript.isReadyToJump && Frontflips == 2)
        {
            Debug.Log("Triple");
            flipString = flipString.Replace("Double Frontflip", "Triple Frontflip");
            Frontflips = 3;
            jumpScore += 1000;
            scoreLabel.text = Mathf.RoundToInt(jumpScore).ToString();

            comboLabel.text = movesString + flipString;
        }

        if (JumpScript)
        {
            //change medium pose, then get score for combinations, change in LateUpdate
            if ((JumpScript.step == 3 && JumpScript.isReadyToJump) || (JumpScript.step == 5 && JumpScript.isReadyToJump))
            {
                // Step 3 applies the first trick (move1Num k scores trick k) and step 5 the second
                // (move2Num k + 1 scores trick k); every trick below follows this pattern.
                // MoveScore runs on every frame the pose is held.
                if ((move1Num == 0 && JumpScript.step == 3) || (move2Num == 1 && JumpScript.step == 5))
                {
                    MoveScore(0);

                    // moveNumber decides whether the name is appended. Holding the same pose adds
                    // no repeat, and switching tricks appends " + name".
                    if (moveNumber != 0)
                    {

                        if (FirstText == true)
                        {
                            movesString = "Tuck";
                            FirstText = false;
                        }
                        else
                        {
                            movesString = movesString + " + Tuck";
                        }
                    }
                    // Tuck sets moveNumber outside the append branch; the other tricks set it
                    // inside, which leaves the same value.
                    moveNumber = 0;

                }
                if ((move1Num == 1 && JumpScript.step == 3) || (move2Num == 2 && JumpScript.step == 5))
                {
                    MoveScore(1);
                    if (moveNumber != 1)
                    {
                        if (FirstText == true)
                        {

                            movesString = "Pike";
                            FirstText = false;
                        }
                        else
                        {
                            movesString = movesString + " + Pike";
                        }
                        moveNumber = 1;
                    }
                }
                if ((move1Num == 2 && JumpScript.step == 3) || (move2Num == 3 && JumpScript.step == 5))
                {

                    MoveScore(2);
                    if (moveNumber != 2)
                    {
                        if (FirstText == true)
                        {

                            movesString = "Scissor";
                            FirstText = false;
                        }
                        else
                        {
                            movesString = movesString + " + Scissor";
                        }
                        moveNumber = 2;
                    }
                }
                if ((move1Num == 3 && JumpScript.step == 3) || (move2Num == 4 && JumpScript.step == 5))
                {

                    MoveScore(3);
                    if (moveNumber != 3)
                    {
                        if (FirstText == true)
                        {

                            movesString = "Knee Tuck";
                            FirstText = false;
                        }
                        else
                        {
                            movesString = movesString + " + Knee Tuck";
                        }
                        moveNumber = 3;
                    }
                }

                if ((move1Num == 4 && JumpScript.step == 3) || (move2Num == 5 && JumpScript.step == 5))
                {
                    MoveScore(4);
                    if (moveNumber != 4)
                    {
                        if (FirstText == true)
                        {
                            movesString = "Layout";
                            FirstText = false;
                        }
                        else
                        {
                            movesString = movesString + " + Layout";
                        }
                        moveNumber = 4;
                    }
                }
                if ((move1Num == 5 && JumpScript.step == 3) || (move2Num == 6 && JumpScript.step == 5))
                {
                    MoveScore(5);
                    if (moveNumber != 5)
                    {
                        if (FirstText == true)
                        {
                            movesString = "Super";
                            FirstText = false;
                        }
                        else
                        {
                            movesString = movesString + " + Super";
                        }
                        moveNumber = 5;
                    }
                }
                if ((move1Num == 6 && JumpScript.step == 3) || (move2Num == 7 && JumpScript.step == 5))
                {
                    MoveScore(6);
                    if (moveNumber != 6)
                    {
                        if (FirstText == true)
                        {
                            movesString = "Stretched Pike";
                            FirstText = false;
                        }
                        else
                        {
                            movesString = movesString + " + Stretched Pike";
                        }
                        moveNumber = 6;
                    }
                }

                if ((move1Num == 7 && JumpScript.step == 3) || (move2Num == 8 && JumpScript.step == 5))
                {
                    MoveScore(7);
                    if (moveNumber != 7)
                    {
                        if (FirstText == true)
                        {
                            movesString = "Viper";
                            FirstText = false;
                        }
                        else
                        {
                            movesString = movesString + " + Viper";
                        }
                        moveNumber = 7;
                    }
                }

                if ((move1Num == 8 && JumpScript.step == 3) || (move2Num == 9 && JumpScript.step == 5))
                {
                    MoveScore(8);
                    if (moveNumber != 8)
                    {
                        if (FirstText == true)
                        {
                            movesString = "Plank";
                            FirstText = false;
                        }
                        else
                        {
                            movesString = movesString + " + Plank";
                        }
                        moveNumber = 8;
                    }
                }

                if ((move1Num == 9 && JumpScript.step == 3) || (move2Num == 10 && JumpScript.step == 5))
                {
                    MoveScore(9);
                    if (moveNumber != 9)
                    {
                        if (FirstText == true)
                        {
                            movesString = "Bolt";
                            FirstText = false;
                        }
                        else
                        {
                            movesString = movesString + " + Bolt";
                        }
                        moveNumber = 9;
                    }
                }
                // Rebuilt every frame during steps 3 and 5 so trick names and flip text show
                // together.
                comboLabel.text = movesString + flipString;
            }

            if (Player)
            {
                // Success needs all of these: on the finish trigger, Measure still on, chest speed
                // under 0.02, the landing flag, more than a second on the trigger, and the
                // leaderboard panel not yet open.
                if (onFinishTrigger && Measure == true)
                {
                    //if passed the trigger succesfully!
                    if (JumpScript.NeckChest.GetComponent<Rigidbody>().velocity.magnitude < 0.02 && JumpScript.isLanding && finishTimer > 1 && !leaderboardPanel.activeSelf)
                    {
                        // Scores go to Google Play Games only while connected: the multiplied jump
                        // score, and in arcade the level total including this jump, on the board
                        // found by indexing playServiceScript.leaderboards with Level.
                        if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED)
                        {

                            GooglePlayManager.Instance.SubmitScoreById("YOUR_LEADERBOARD_ID", Mathf.RoundToInt(jumpScore * scoreMultiplier), string.Empty);

                            if (gameMode == 1)
                            {
                                GooglePlayManager.Instance.SubmitScoreById(playServiceScript.leaderboards[Level], Mathf.RoundToInt(levelArcadeScore + (jumpScore * scoreMultiplier)), string.Empty);
                                Debug.Log("Submitting Score" + playServiceScript.leaderboards[Level] + Mathf.RoundToInt(levelArcadeScore + (jumpScore * scoreMultiplier)).ToString());
                            }
                        }
                        else
                        {
                            Debug.Log("not Submitting Score" + playServiceScript.leaderboards[Level] + Mathf.RoundToInt(levelArcadeScore + (jumpScore * scoreMultiplier)).ToString());

                        }

                        //fb Log achievement
                        if (FB.IsInitialized)
                        {
                            // Counts ten jumps per level, so level 2, jump 3 is reported as 3 + 10
                            // = 13.
                            int levelAchieved = JumpNumber + ((Level - 1) * 10);
                            var achieveParams = new Dictionary<string, object>();
                            achieveParams[AppEventParameterName.Level] = levelAchieved.ToString();
                            FB.LogAppEvent(AppEventName.AchievedLevel, parameters: achieveParams);

                        }
                        // Clearing both flags stops this branch and MoveScore from firing again on
                        // later frames of the same landing.
                        Measure = false;
                        countScore = false;
                        // In both branches the in-game panel stops taking input. Level 0 then runs
                        // the tutorial completion and other levels hand off to
                        // unlockScript.checkUnlock.
                        if (Level == 0)
                        {

                            StartCoroutine(tutorialCompleteSequence());
                            inGamePanelCG.interactable = false;
                            inGamePanelCGP.interactable = false;

                            inGamePanelJumpButton.SetActive(false);
                        }
                        else
                        {
                            inGamePanelCG.interactable = false;
                            inGamePanelCGP.interactable = false;

                            inGamePanelJumpButton.SetActive(false);
                            unlockScript.checkUnlock();

                        }
                        Debug.Log("Success");
                    }

                }

                //if jump dead
                if (JumpScript.backFoot.GetComponent<Rigidbody>().velocity.magnitude < 0.08 && JumpScript.isCrashing)
                {

                    // A crash is resolved once the back foot is almost still (under 0.08) while
                    // crashing. The switch buttons come back, flip and move state resets, and the
                    // multiplier drops by one step.
                    EnableButtons2();
                    Measure = false;
                    Backflips = 0;
                    Frontflips = 0;
                    moveNumber = 10;
                    lowermultiplier();

                    //if is point mode
                    if (dead && !gameOver)
                    {
                        // With health at 0, the first resting crash starts the losing arcade game
                        // over. gameOver then blocks this branch and the respawn on later frames.
                        gameOver = true;
                        GameOverPanelScript.winnerBool = false;
                        isWinnerArcade = false;
                        StartCoroutine(GameOverSequenceArcade());
                    }
                    else
                    {
                        if (!gameOver)
                        {
                            // Otherwise the same jump respawns, with an interstitial first when
                            // ads are not disabled and 15 events have built up.
                            if (PlayerPrefs.GetInt("isAdFree", 0) == 0 && adEvents >= 15)
                            {

                                adEvents = 0;
                                interstitscript.ShowBanner();
                            }

                            JumpAgain(JumpNumber);
                        }
                    }
                }

                //if jump missed
                if (JumpScript.NeckChest.GetComponent<Rigidbody>().velocity.magnitude < 0.04 && JumpScript.isLanding && !onFinishTrigger)
                {
                    // A miss is a landing that settles (chest speed under 0.04) off the finish.
                    // The same jump restarts and the combo text is animated away.
                    Measure = false;
                    JumpAgain(JumpNumber);
                    Backflips = 0;
                    Frontflips = 0;
                    moveNumber = 10;

                    StartCoroutine(killComboText());
                    Debug.Log("Missed");
                }

            }
        }

        if (onFinishTrigger)
        {
            // Only the panel buttons that start the next jump set this back to 0.
            finishTimer += Time.deltaTime;
        }

    }

    /// <summary>
    /// Entry point for the landed-jump sequence: mode 0 opens the leaderboard panel and every other
    /// mode runs the arcade flow.
    /// </summary>
    public void startCompleteCoroutine()
    {
        if (gameMode == 0)
        {
            StartCoroutine(jumpCompleteSequence());
        }
        else
        {
            StartCoroutine(jumpCompleteSequenceArcade());
        }
    }

    /// <summary>
    /// Press and release handlers that only set flags on the current Jump component.
    /// </summary>
    public void jumpclickeddown()
    {
        JumpScript.jumpclicked = true;
    }

    public void jumpclickedup()
    {
        JumpScript.jumpclickedup = true;
    }

    /// <summary>
    /// Disabling the Jump component stops player input. The sound plays and scores are requested,
    /// and after 0.75 s the leaderboard panel for the current orientation opens.
    /// </summary>
    IEnumerator jumpCompleteSequence()
    {
        JumpScript.enabled = false;
        source.PlayOneShot(jumpcomplete);
        playServiceScript.LoadScore();
        inGamePanelCG.interactable = false;
        inGamePanelJumpButton.SetActive(false);
        yield return new WaitForSeconds(0.75f);
        if (!aspectScript.isPortrait)
        {
            leaderboardPanel.SetActive(true);
        }
        else
        {
            leaderboardPanelP.SetActive(true);
        }
        yield return null;
    }

    /// <summary>
    /// Below level 10 the jump score refills health. The labels fly into the level total, and after
    /// 0.75 s jump 10 ends the level as a win while any other jump continues through
    /// NextFromArcadeSuccessPanel.
    /// </summary>
    IEnumerator jumpCompleteSequenceArcade()
    {
        JumpScript.enabled = false;
        source.PlayOneShot(jumpcomplete);
        playServiceScript.LoadScore();
        inGamePanelCG.interactable = false;
        inGamePanelJumpButton.SetActive(false);
        if (Level < 10)
        {
            AddHealth(jumpScore);
        }
        StartCoroutine(addArcadeComboText());

        yield return new WaitForSeconds(0.75f);
        Debug.Log("JumpNumber " + JumpNumber.ToString());
        if (JumpNumber == 10)
        {

            //If level complete
            levelArcadeScore = levelArcadeScore + (jumpScore * scoreMultiplier);
            // The last jump is added to the total just above because this branch skips
            // NextFromArcadeSuccessPanel, which adds it for the other jumps. The multiplier still
            // rises by 0.5 and is checked against the saved best before scores are saved.
            scoreMultiplier = scoreMultiplier + 0.5f;
            CheckOverAllHighMultiplier();
            GameOverPanelScript.winnerBool = true;
            isWinnerArcade = true;
            ScoretoPrefs();
            StartCoroutine(GameOverSequenceArcade());
        }
        else
        {
            NextFromArcadeSuccessPanel();
        }
        yield return null;
    }

    /// <summary>
    /// Shared by win and loss; isWinnerArcade picks the sound, and after 0.5 s the game-over panel
    /// for the current orientation appears.
    /// </summary>
    IEnumerator GameOverSequenceArcade()
    {
        //disable the jump script so player cant influence things anymore.
        JumpScript.enabled = false;
        if (isWinnerArcade)
        {
            source.PlayOneShot(arcadelevelwinsound);

        }
        else
        {
            source.PlayOneShot(gameOverClip);
        }
        playServiceScript.LoadScore();
        inGamePanelCG.interactable = false;
        inGamePanelJumpButton.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        if (!aspectScript.isPortrait)
        {
            gameoverpanelobject.SetActive(true);
        }
        else
        {
            gameoverpanelobjectP.SetActive(true);
        }
        yield return null;
    }

    public void startCoRoutinekilltext()
    {
        StartCoroutine(killComboText());
    }

    IEnumerator tutorialCompleteSequence()
    {
        JumpScript.enabled = false;
        inGamePanelCG.interactable = false;
        inGamePanelJumpButton.SetActive(false);
        yield return new WaitForSeconds(0.75f);
        tutorialcompletePanel.SetActive(true);
        yield return null;
    }

    /// <summary>
    /// Drops both labels off screen while turning them red and fading them out. After 0.8 s it
    /// clears their text, restores them in white at their home points and clears the flip state.
    /// FirstText is set before the wait so a new jump's trick names start fresh.
    /// </summary>
    IEnumerator killComboText()
    {
        comboLabel.transform.DOMoveY(-100, 0.8f).SetEase(Ease.OutCubic);
        comboLabel.DOColor(Color.red, 0.4f);
        comboLabel.DOFade(0, 0.8f);

        scoreLabel.transform.DOMoveY(-100, 0.8f).SetEase(Ease.OutCubic);
        scoreLabel.DOColor(Color.red, 0.4f);
        scoreLabel.DOFade(0, 0.6f);

        FirstText = true;
        yield return new WaitForSeconds(0.8f);
        comboLabel.text = string.Empty;
        // Only x and y of the home point are used, so z becomes 0.
        comboLabel.transform.position = new Vector3(combolabelPoint.x, combolabelPoint.y);
        comboLabel.color = Color.white;
        comboLabel.DOFade(1, 0.01f);

        scoreLabel.text = string.Empty;
        scoreLabel.transform.position = new Vector3(scorelabelPoint.x, scorelabelPoint.y);
        scoreLabel.color = Color.white;
        scoreLabel.DOFade(1, 0.01f);

        flipString = string.Empty;
        fliprotation = 0;

    }

    /// <summary>
    /// Flies both labels toward the level score label and runs two counters. The jump score ticks
    /// from raw to multiplied over 0.75 s, and 0.25 s later the level total ticks from old to old +
    /// multiplied over 0.5 s. For example, jumpScore 400 at 1.5X rises to 600, and a total of 1000
    /// rises to 1600. The counters only change labels; the total itself is added elsewhere.
    /// </summary>
    IEnumerator addArcadeComboText()
    {
        Debug.Log("init arcade text thing");
        comboLabel.transform.DOMove(highScoreLabel.transform.position, 2f).SetEase(Ease.OutCubic);
        comboLabel.transform.DOScale(Vector3.one * 0.5f, 1f).SetEase(Ease.OutCubic);
        comboLabel.DOFade(0, 0.5f);

        scoreLabel.transform.DOMove(highScoreLabel.transform.position, 2f).SetEase(Ease.OutCubic);
        scoreLabel.transform.DOScale(Vector3.one * 1.5f, 1f).SetEase(Ease.OutCubic);
        scoreLabel.DOFade(0, 0.4f);

        //Do a ticker

        jumpscorebeforemulti = jumpScore;
        jumpscoreaftermulti = jumpScore * scoreMultiplier;
        jumpscorenowfordisplay = jumpScore;

        arcadescorebeforejumpadd = levelArcadeScore;
        arcadescoreafterjumpadd = arcadescorebeforejumpadd + jumpscoreaftermulti;
        arcadescorenowfordisplay = arcadescorebeforejumpadd;

        // DOTween.To drives a plain float through the getter and setter lambdas, and OnUpdate
        // writes the rounded value to the label on each tween step.
        DOTween.To(() => jumpscorenowfordisplay, x => jumpscorenowfordisplay = x, jumpscoreaftermulti, 0.75f).OnUpdate(displayMultiScoretickup);
        FirstText = true;
        // Id 4 lets addtomultiplier and resetmultiplier complete this punch before starting their
        // own.
        multilabelborder.transform.DOPunchScale(new Vector3(0.1f, 0.1f, 0f), 0.5f, 4, 0.5f).SetId(4);

        yield return new WaitForSeconds(0.25f);

        DOTween.To(() => arcadescorenowfordisplay, x => arcadescorenowfordisplay = x, arcadescoreafterjumpadd, 0.5f).OnUpdate(displayarcadelevelscoretickup);

        highScoreLabel.transform.DOPunchScale(Vector3.one * 0.5f, 0.8f, 2, 0.1f);

        yield return new WaitForSeconds(2f);

        comboLabel.text = string.Empty;
        comboLabel.transform.position = combolabelPoint;
        comboLabel.transform.localScale = Vector3.one;
        comboLabel.color = Color.white;
        comboLabel.DOFade(1, 0.01f);

        scoreLabel.text = string.Empty;
        scoreLabel.transform.position = scorelabelPoint;
        scoreLabel.transform.localScale = Vector3.one;
        scoreLabel.color = Color.white;
        scoreLabel.DOFade(1, 0.01f);

        flipString = string.Empty;
        fliprotation = 0;
    }

    /// <summary>
    /// OnUpdate callbacks for the two counters in addArcadeComboText.
    /// </summary>
    public void displayMultiScoretickup()
    {
        scoreLabel.text = Mathf.RoundToInt(jumpscorenowfordisplay).ToString();
    }

    public void displayarcadelevelscoretickup()
    {
        highScoreLabel.text = Mathf.RoundToInt(arcadescorenowfordisplay).ToString();
    }

    public void resetcombolabletext()
    {
        Debug.Log("Here");
        comboLabel.text = string.Empty;
    }

    /// <summary>
    /// Hands camera control from MenuCamera to CameraScript by setting both enabled flags;
    /// SwitchToMenuCameras does the reverse.
    /// </summary>
    public void SwitchCameras()
    {
        CameraScript.gameObject.GetComponent<MenuCamera>().enabled = false;
        CameraScript.enabled = true;
    }

    public void SwitchToMenuCameras()
    {
        CameraScript.gameObject.GetComponent<MenuCamera>().enabled = true;
        CameraScript.enabled = false;
    }

    /// <summary>
    /// Only refreshes the label; callers raise scoreMultiplier first. Completing id 4 ends any
    /// running punch before the scale is set back to 1, and resetMultiLabel restores scale 1 again
    /// after 2 s.
    /// </summary>
    public void addtomultiplier()
    {

        DOTween.Complete(4);
        multiplierLabel.transform.localScale = Vector3.one;
        multiplierLabel.text = scoreMultiplier.ToString() + "X";
        multiplierLabel.transform.DOPunchScale(multiplierLabel.gameObject.transform.localScale * 0.75f, 0.5f, 1, 1);
        Invoke("resetMultiLabel", 2f);
    }

    public void resetMultiLabel()
    {
        multiplierLabel.gameObject.transform.localScale = new Vector3(1, 1, 1);
    }

    /// <summary>
    /// Returns to 1X; back and next navigation calls this, so skipping around never carries a
    /// multiplier.
    /// </summary>
    public void resetmultiplier()
    {
        scoreMultiplier = 1.0f;
        multiplierLabel.text = scoreMultiplier.ToString() + "X";
        DOTween.Complete(4);
        multiplierLabel.gameObject.transform.DOPunchScale(Vector3.one * -0.1f, 1, 10, 1f);

    }

    /// <summary>
    /// Steps down by 0.5 but not below 1: 2.5 becomes 2 and 1 stays 1. CompleteAll finishes every
    /// running tween, not just the label's.
    /// </summary>
    public void lowermultiplier()
    {
        if (scoreMultiplier > 1f)
        {
            scoreMultiplier = scoreMultiplier - 0.5f;
            multiplierLabel.text = scoreMultiplier.ToString() + "X";
            DOTween.CompleteAll();
            multiplierLabel.gameObject.transform.DOPunchScale(Vector3.one * -0.1f, 1, 10, 1f); 
        }

    }

    /// <summary>
    /// Does nothing while landing or when countScore is off. A change of pose adds 75 once, and
    /// holding the same pose adds 85 per second scaled by frame time, about 1.4 per frame at 60
    /// fps. The caller updates moveNumber after this call, so the comparison sees the previous
    /// move.
    /// </summary>
    public void MoveScore(int move)
    {
        if (JumpScript.isLanding == false && countScore == true)
        {

            if (moveNumber != move)
            {
                jumpScore += 75;
            }
            else
            {
                jumpScore = jumpScore + (Time.deltaTime * 85);
            }
            scoreLabel.text = Mathf.RoundToInt(jumpScore).ToString();
        }

    }

    /// <summary>
    /// Keeps the rounded multiplied score as the overall best together with the L{level}J{jump} key
    /// where it was set. A missing pref reads as 0, and the local key shadows the field.
    /// </summary>
    public void CheckOverAllHighScore()
    {

        float multipliedScore = jumpScore * scoreMultiplier;
        if (Mathf.RoundToInt(multipliedScore) > PlayerPrefs.GetInt("OverallHighScore"))
        {
            PlayerPrefs.SetInt("OverallHighScore", Mathf.RoundToInt(multipliedScore));
            string key = "L" + Level.ToString() + "J" + JumpNumber;
            PlayerPrefs.SetString("OverallHighScoreLevel", key);
           
        }

    }

    /// <summary>
    /// A missing pref reads as 0, so the first multiplier above 0 is stored.
    /// </summary>
    public void CheckOverAllHighMultiplier()
    {
        if (scoreMultiplier > PlayerPrefs.GetFloat("OverallHighMultiplier"))
        {
            PlayerPrefs.SetFloat("OverallHighMultiplier", scoreMultiplier);
        }
    }

    /// <summary>
    /// Mode 0 shows the saved best for this jump, or 0 if none. Arcade resets the label to "Level
    /// Score" 0 only while the level total is 0; otherwise it keeps the total the counter last
    /// wrote.
    /// </summary>
    public void GetJumpScoreFromPrefs()
    {
        key = "L" + Level.ToString() + "J" + JumpNumber.ToString();

        if (gameMode == 0)
        {
            scoretitlelabel.text = "Jump High";
            scoretitlelabelP.text = "Jump High";
            highScoreLabel.text = PlayerPrefs.GetInt(key, 0).ToString();
            highScoreLabelP.text = PlayerPrefs.GetInt(key, 0).ToString();
        }
        else
        {
            if (levelArcadeScore == 0)
            {
                scoretitlelabel.text = "Level Score";
                highScoreLabel.text = "0";
                scoretitlelabelP.text = "Level Score";
                highScoreLabelP.text = "0";
            }
        }
    }

    /// <summary>
    /// In arcade it saves the level total to ALS when higher and the furthest jump to ALC unless
    /// dead. In both modes it then updates the overall best and this jump's best. Scores are
    /// rounded, so 350 at 1.5X saves 525.
    /// </summary>
    public void ScoretoPrefs()
    {
        float multipliedScore = jumpScore * scoreMultiplier;
        key2 = "L" + Level.ToString() + "J" + JumpNumber.ToString();

        if (gameMode == 1)
        {
            key3arcade = "ALS" + Level.ToString();
            if (levelArcadeScore > PlayerPrefs.GetInt(key3arcade))
            {

                PlayerPrefs.SetInt(key3arcade, Mathf.RoundToInt(levelArcadeScore));
            }

            if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED)
            {

                playServiceScript.SetLeaderboardID();
            }

            key4arcade = "ALC" + Level.ToString();
            if (JumpNumber > PlayerPrefs.GetInt(key4arcade))
            {
                if (!dead)
                {
                    //wont update if dead.
                    PlayerPrefs.SetInt(key4arcade, JumpNumber);
                }
            }
        }
        CheckOverAllHighScore();
        // The per-jump best is written only when the player isn't crashing.
        if (Mathf.RoundToInt(multipliedScore) > PlayerPrefs.GetInt(key2) && !JumpScript.isCrashing)
        {
            PlayerPrefs.SetInt(key2, Mathf.RoundToInt(multipliedScore));
        }
    }

    /// <summary>
    /// Deletes every PlayerPrefs key, so settings, the control choice and the unlock timer go along
    /// with the scores.
    /// </summary>
    public void ResestScoresButton()
    {
        PlayerPrefs.DeleteAll();
    }

    /// <summary>
    /// Turns the chest the other way by y rotation (under 90 becomes 180, otherwise 0) and shifts
    /// it 0.1 along x. It then toggles facingRight and has the Jump component recompute its angles,
    /// foot rotation and sorting layers. The flag is toggled, not derived, so it must match the
    /// rotation beforehand.
    /// </summary>
    public void SwitchPlayerDirection()
    {
        if (JumpScript.NeckChest.transform.rotation.eulerAngles.y < 90)
        {
            JumpScript.NeckChest.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
            JumpScript.NeckChest.transform.position = JumpScript.NeckChest.transform.position + new Vector3(0.1f, 0, 0f);
        }
        else
        {
            JumpScript.NeckChest.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
            JumpScript.NeckChest.transform.position = JumpScript.NeckChest.transform.position - new Vector3(0.1f, 0, 0f);
        }

        Debug.Log(JumpScript.facingRight);
        JumpScript.facingRight = !JumpScript.facingRight;
        Debug.Log(JumpScript.facingRight);
        JumpScript.GetNormalAngle();
        JumpScript.SetInitialFootRotation();
        JumpScript.SwitchSortingLayerBody();
    }

    /// <summary>
    /// Reloads the Flipman scene, which rebuilds every object in it, this component included.
    /// </summary>
    public void ResetLevel()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Flipman");
    }

    /// <summary>
    /// Toggles between levels 1 and 2.
    /// </summary>
    public void SetUpButton()
    {
        if (Level == 2)
        {
            Level = 1;
            SetUpGame(Level);
        }
        else
        {
            Level = 2;
            SetUpGame(Level);
        }
    }

    /// <summary>
    /// Tweens the skybox material's _Tint over 3 s: one colour for levels 1 to 3, another for 4 to
    /// 6. Other levels keep the current tint.
    /// </summary>
    public void SetUpSkyColour()
    {
        Color col; // the result color will be here
        Color col2; // the result color will be here
        ColorUtility.TryParseHtmlString("#7F7F7FFF", out col);
        ColorUtility.TryParseHtmlString("#CA4141FF", out col2);
        if (Level == 1 || Level == 2 || Level == 3)
        {
            RenderSettings.skybox.DOColor(col, "_Tint", 3);
        }
        if (Level == 4 || Level == 5 || Level == 6)
        {
            RenderSettings.skybox.DOColor(col2, "_Tint", 3);
        }
    }

    public void ShowClassicModeButtons()
    {
        classicmodeuibuttons.SetActive(true);
    }

    /// <summary>
    /// Destroys the current player and rebuilds Spawns and Finishes from the tagged parents, e.g.
    /// Level3Spawn and Level3Finish for level 3. SetUpSkyColour reads the Level field, not this
    /// parameter, so callers set the field first. Each component array needs at least jumpcount
    /// entries, in jump order.
    /// </summary>
    public void SetUpGame(int Level)
    {
        if (Player)
        {
            Destroy(Player.gameObject);
        }

        SetUpSkyColour();

        string LevelSpawnsTag = "Level" + Level.ToString() + "Spawn";
        string LevelFinishesTag = "Level" + Level.ToString() + "Finish";

        GameObject LevelFinishes = GameObject.FindGameObjectWithTag(LevelFinishesTag);
        GameObject LevelSpawns = GameObject.FindGameObjectWithTag(LevelSpawnsTag);

        FirstText = true;

        // e.g. ten spawn children make a ten-jump level.
        jumpcount = LevelSpawns.transform.childCount;

        Spawns = new GameObject[jumpcount];
        Finishes = new GameObject[jumpcount];

        FinishTrigger[] compfinishes;
        SpawnTag[] compspawns;

        //jump count set up array
        compfinishes = LevelFinishes.GetComponentsInChildren<FinishTrigger>(true);
        // Finishes are collected including inactive ones, because NextJump keeps all but the
        // current finish switched off; only active spawns are collected.
        compspawns = LevelSpawns.GetComponentsInChildren<SpawnTag>();

        for (int i = 0; i < jumpcount; i++)
        {
            Finishes[i] = compfinishes[i].gameObject;
            Spawns[i] = compspawns[i].gameObject;
        }
    }

    /// <summary>
    /// Goes to the previous jump, or to jump 10 of the previous level; on level 1, jump 1 it just
    /// retries the current jump. The multiplier always resets and the press counts toward adEvents.
    /// </summary>
    public void BackButton()
    {
        resetmultiplier();

        // KillFinish runs while JumpNumber still points at the finish being left.
        if (JumpNumber > 1)
        {
            KillFinish();
            JumpNumber = JumpNumber - 1;
            NextJump(JumpNumber);
        }
        else if (Level == 1)
        {
            ResetJumpButton();
        }
        else
        {
            KillFinish();
            Level = Level - 1;
            JumpNumber = 10;
            SetUpGame(Level);
            NextJump(JumpNumber);
        }
        adEvents++;
        Debug.Log("Adevents " + adEvents);
    }

    /// <summary>
    /// Advances only once the current jump has a nonzero saved best. Jump 10 moves to the next
    /// level, with level 8 wrapping to 1. The press counts toward adEvents either way.
    /// </summary>
    public void NextButton()
    {
        string key1;
        key1 = "L" + Level + "J" + JumpNumber;
        if (PlayerPrefs.GetInt(key1) != 0)
        {
            resetmultiplier();

            if (JumpNumber <= 9)
            {
                JumpNumber = JumpNumber + 1;
                NextJump(JumpNumber);
            }
            else
            {
                //complete level
                if (Level == 8)
                {
                    KillFinish();
                    Level = 1;
                    JumpNumber = 1;
                    SetUpGame(Level);
                    NextJump(JumpNumber);
                }
                else
                {
                    KillFinish();
                    Level = Level + 1;
                    JumpNumber = 1;
                    SetUpGame(Level);
                    NextJump(JumpNumber);
                }
            }
        }

        adEvents++;
        Debug.Log("Adevents " + adEvents);
    }

    /// <summary>
    /// Enables the forward button when the next jump's key exists; on jump 10 the button keeps its
    /// state.
    /// </summary>
    public void ButtonCheckForward()
    {
        if (JumpNumber <= 9)
        {
            string key1;
            key1 = "L" + Level + "J" + (JumpNumber + 1).ToString();
            if (PlayerPrefs.HasKey(key1))
            {
                ForwardJumpButton.interactable = true;
            }
            else
            {
                ForwardJumpButton.interactable = false;
            }
        }
    }

    /// <summary>
    /// Used as the OnComplete of the panel slides; hides all four result panels at once.
    /// </summary>
    public void SetLeaderboardFalse()
    {
        leaderboardPanel.SetActive(false);
        leaderboardPanelP.SetActive(false);
        gameoverpanelobject.SetActive(false);
        gameoverpanelobjectP.SetActive(false);
    }

    public void SetCompletePanelFalse()
    {
        tutorialcompletePanel.SetActive(false);
    }

    public void disableMonolith()
    {

        monolith.SetActive(false);
        monolithP.SetActive(false);
    }

    /// <summary>
    /// CompleteAll first puts earlier panel tweens at their ends. Then the current mode's level
    /// select panels slide down 1600 local units and settings opens.
    /// </summary>
    public void SettingsButtonOnLevelSelect()
    {
        DOTween.CompleteAll();
        if (gameMode == 0)
        {
            LevelSelectPanel.transform.DOLocalMoveY(-1600, 0.25f).SetEase(Ease.OutCubic);
            LevelSelectPanelP.transform.DOLocalMoveY(-1600, 0.25f).SetEase(Ease.OutCubic);
        }

        if (gameMode == 1)
        {
            ArcadeLevelSelectPanel.transform.DOLocalMoveY(-1600, 0.25f).SetEase(Ease.OutCubic);
            ArcadeLevelSelectPanelP.transform.DOLocalMoveY(-1600, 0.25f).SetEase(Ease.OutCubic);
        }

        SettingsPanell.SetActive(true);
        source.PlayOneShot(startfromtutorial);
    }

    public void DoneButtonFromSettings()
    {
        // Settings slides up and switches off when done; the level select panels return to
        // LandedPanelScript.InSpot.
        SettingsPanell.transform.DOLocalMoveY(1600, 0.25f).SetEase(Ease.OutCubic).OnComplete(SetSettingsPanelFalse);
        if (gameMode == 0)
        {
            LevelSelectPanel.transform.DOMove(LandedPanelScript.InSpot.transform.position, 0.5f).SetEase(Ease.OutCubic);
            LevelSelectPanelP.transform.DOMove(LandedPanelScript.InSpot.transform.position, 0.5f).SetEase(Ease.OutCubic);
        }

        if (gameMode == 1)
        {
            ArcadeLevelSelectPanel.transform.DOMove(LandedPanelScript.InSpot.transform.position, 0.5f).SetEase(Ease.OutCubic);
            ArcadeLevelSelectPanelP.transform.DOMove(LandedPanelScript.InSpot.transform.position, 0.5f).SetEase(Ease.OutCubic);
        }

        source.PlayOneShot(startfromtutorial);
    }

    void SetSettingsPanelFalse()
    {
        SettingsPanell.SetActive(false);

    }

    /// <summary>
    /// Caches the tagged menu players because FindGameObjectsWithTag returns only active objects.
    /// EnableMenuPlayers uses this cache, so it needs this call first.
    /// </summary>
    public void DisableMenuPlayers()
    {
        menuplayers = GameObject.FindGameObjectsWithTag("MenuPlayer");
        menuplayerscount = menuplayers.Length;

        for (int i = 0; i < menuplayerscount; i++)
        {
            menuplayers[i].SetActive(false);
        }
    }

    public void EnableMenuPlayers()
    {
        for (int i = 0; i < menuplayerscount; i++)
        {
            menuplayers[i].SetActive(true);
        }
    }

    /// <summary>
    /// Returns to the title screen. It fades to black, fades both in-game panels out, and after
    /// 0.25 s shows the title panel at the origin and switches to the menu camera. Finally it
    /// destroys the player and clears the finish and combo text.
    /// </summary>
    IEnumerator homesequence()
    {
     
        //disable in game panel and go back into settings
        fadeoutoblack(0.25f);
        // The getters read the panel's CanvasGroup and the setters write the cached inGamePanelCG
        // and inGamePanelCGP; both tweens end in DisableInGameScreen.
        DOTween.To(() => inGamePanel.GetComponent<CanvasGroup>().alpha, x => inGamePanelCG.alpha = x, 0, 0.5f)
                   .OnComplete(DisableInGameScreen);

        DOTween.To(() => inGamePanelP.GetComponent<CanvasGroup>().alpha, x => inGamePanelCGP.alpha = x, 0, 0.5f)
                  .OnComplete(DisableInGameScreen);

        inGamePanel.GetComponent<CanvasGroup>().interactable = false;
        inGamePanelP.GetComponent<CanvasGroup>().interactable = false;
        yield return new WaitForSeconds(0.25f);
        titlePanel.SetActive(true);
        titlePanel.transform.localPosition = new Vector3(0, 0, 0);
        SwitchToMenuCameras();
        DOTween.To(() => titlePanel.GetComponent<CanvasGroup>().alpha, x => titlePanel.GetComponent<CanvasGroup>().alpha = x, 1, 0.5f);

        countScore = false;
        inGamePanel.GetComponent<CanvasGroup>().interactable = false;

        if (Player)
        {
            Destroy(Player);
        }
        // JumpNumber is unchanged here, so the finish of the jump just left is hidden.
        KillFinish();
        StartCoroutine(killComboText());
    }

    public void HomeButton()
    {
        StartCoroutine(homesequence());


    }

    public void DisableInGameScreen()
    {
        inGamePanel.SetActive(false);
        inGamePanelP.SetActive(false);
    }

    /// <summary>
    /// Leaves the tutorial. The completion panel slides up and the monoliths move to spot1 and hide
    /// after 1.5 s. Flips and labels clear, then level 1, jump 1 starts and the in-game buttons
    /// return. KillFinish runs before Level changes so the tutorial's finish is hidden.
    /// </summary>
    public void StartButtonFromComplete()
    {
        CameraScript.isCrashing = false;
        tutorialcompletePanel.transform.DOLocalMoveY(600, 0.75f).SetEase(Ease.OutCubic).OnComplete(SetCompletePanelFalse);
        monolith.transform.DOMove(monolithScript.spot1, 1f);
        monolithP.transform.DOMove(monolithScriptP.spot1, 1f);
        Invoke("disableMonolith", 1.5f);
        source.PlayOneShot(startfromtutorial);
        Backflips = 0; Frontflips = 0; moveNumber = 10;
        //remove score label flips labels
        comboLabel.text = string.Empty;
        scoreLabel.text = string.Empty;
        KillFinish();
        Level = 1;
        SetUpGame(1);
        NextJump(1);
        //reset autoreset
        finishTimer = 0;
        inGamePanelJumpButton.SetActive(true);
        inGamePanelCG.interactable = true;
        otherButtonsCG.interactable = true;
    }

    /// <summary>
    /// Mode 0 continue. The multiplier rises 0.5 and the label updates, both next buttons are
    /// disabled, the leaderboard panels slide up, and this jump's flip tiers are banked. The game
    /// then moves to the next jump or level, and after jump 10 of level 7 it wraps to level 1.
    /// </summary>
    public void NextButtonFromSuccessPanel()
    {
        scoreMultiplier = scoreMultiplier + 0.5f;
        CheckOverAllHighMultiplier();
        addtomultiplier();
        CameraScript.isCrashing = false;
        source.PlayOneShot(next);
        LandedPanelScript.NextMultiplierButtonBox.GetComponent<Button>().interactable = false;
        leaderboardPanelP.GetComponent<LandedPanel>().NextMultiplierButtonBox.GetComponent<Button>().interactable = false;
        leaderboardPanel.transform.DOLocalMoveY(1200, 0.75f).SetEase(Ease.OutCubic).OnComplete(SetLeaderboardFalse);
        leaderboardPanelP.transform.DOLocalMoveY(1200, 0.75f).SetEase(Ease.OutCubic).OnComplete(SetLeaderboardFalse);
        //Save flip tricks
        PlayerPrefs.SetInt("Flips", PlayerPrefs.GetInt("Flips", 0) + Backflips);
        // Flips counts tiers, so a double backflip adds 2 and one frontflip adds 1.
        PlayerPrefs.SetInt("Flips", PlayerPrefs.GetInt("Flips", 0) + Frontflips);
        //Move and jump reset
        Backflips = 0; Frontflips = 0; moveNumber = 10;
        //remove score label flips labels
        comboLabel.text = string.Empty;
        scoreLabel.text = string.Empty;

        // NextJump hides the previous finish itself, so the same-level path needs no KillFinish.
        if (JumpNumber <= 9)
        {
            JumpNumber = JumpNumber + 1;
            NextJump(JumpNumber);
        }
        else
        {
            //complete level
            if (Level == 7)
            {
                KillFinish();
                Level = 1;
                JumpNumber = 1;
                SetUpGame(Level);
                NextJump(JumpNumber);
            }
            else
            {
                KillFinish();
                Level = Level + 1;
                JumpNumber = 1;
                SetUpGame(Level);
                NextJump(JumpNumber);
            }
        }
        finishTimer = 0;
        inGamePanelJumpButton.SetActive(true);
        inGamePanelCG.interactable = true;
    }

    /// <summary>
    /// Arcade game over restores full health and clears dead, gameOver and the level total. A win
    /// moves on to the next level, or after level 8 to level 1. A loss restarts the same level from
    /// jump 1.
    /// </summary>
    public void NextButtonFromArcadeGameover()
    {
        CameraScript.isCrashing = false;
        source.PlayOneShot(next);
        LandedPanelScript.NextMultiplierButtonBox.GetComponent<Button>().interactable = false;
        leaderboardPanelP.GetComponent<LandedPanel>().NextMultiplierButtonBox.GetComponent<Button>().interactable = false;
        //move this panel way up the screen

        gameoverpanelobject.transform.DOLocalMoveY(1200, 0.75f).SetEase(Ease.OutCubic).OnComplete(SetLeaderboardFalse);
        gameoverpanelobjectP.transform.DOLocalMoveY(1200, 0.75f).SetEase(Ease.OutCubic).OnComplete(SetLeaderboardFalse);
        //remove score label flips labels
        Backflips = 0; Frontflips = 0; moveNumber = 10;
        comboLabel.text = string.Empty;
        scoreLabel.text = string.Empty;
        HundredHealth();
        dead = false;
        gameOver = false;
        levelArcadeScore = 0;
        // Runs before Level or JumpNumber change so the finish of the jump just played is hidden.
        KillFinish();
        if (isWinnerArcade)
        {
            Level = Level == 8 ? 1 : Level + 1;
            JumpNumber = 1;
            SetUpGame(Level);
            NextJump(JumpNumber);
            GameOverPanelScript.winnerBool = false;
            isWinnerArcade = false;
        }
        else
        {
            JumpNumber = 1;
            SetUpGame(Level);
            NextJump(JumpNumber);
            GameOverPanelScript.winnerBool = false;
            isWinnerArcade = false;
        }
        //reset autoreset
        finishTimer = 0;
        inGamePanelJumpButton.SetActive(true);
        inGamePanelCG.interactable = true;
    }

    /// <summary>
    /// Arcade continue after a landed jump. The score is added to the level total before saving, so
    /// the ALS record includes it, and the multiplier then rises 0.5. For example, total 1000 plus
    /// 400 at 1.5X gives 1600, and the next jump runs at 2X.
    /// </summary>
    public void NextFromArcadeSuccessPanel()
    {
        levelArcadeScore = levelArcadeScore + (jumpScore * scoreMultiplier);
        Debug.Log(levelArcadeScore.ToString() + " yoyoyo " + jumpScore.ToString());
        ScoretoPrefs();
        scoreMultiplier = scoreMultiplier + 0.5f;
        CheckOverAllHighMultiplier();
        addtomultiplier();
        CameraScript.isCrashing = false;
        source.PlayOneShot(arcadenextjump);
        //Save flip tricks
        PlayerPrefs.SetInt("Flips", PlayerPrefs.GetInt("Flips", 0) + Backflips);
        PlayerPrefs.SetInt("Flips", PlayerPrefs.GetInt("Flips", 0) + Frontflips);
        //Move and jump reset
        Backflips = 0; Frontflips = 0; moveNumber = 10;

        //kill finish and spawn finish
        KillFinish();

        if (JumpNumber <= 9)
        {
            JumpNumber = JumpNumber + 1;
            NextJump(JumpNumber);
        }
        else
        {
            //complete level
            if (Level == 7)
            {
                KillFinish();
                Level = 1;
                JumpNumber = 1;
                SetUpGame(Level);
                NextJump(JumpNumber);
            }
            else
            {
                KillFinish();
                Level = Level + 1;
                JumpNumber = 1;
                SetUpGame(Level);
                NextJump(JumpNumber);
            }
        }

        finishTimer = 0;
        inGamePanelJumpButton.SetActive(true);
        inGamePanelCG.interactable = true;
    }

    /// <summary>
    /// Hides the current jump's finish. Finishes must already be built and JumpNumber must lie
    /// between 1 and its length.
    /// </summary>
    public void KillFinish()
    {

        if (Finishes[JumpNumber - 1].activeSelf)
        {
            Finishes[JumpNumber - 1].SetActive(false);
        }
    }

    /// <summary>
    /// Starts jump jumpnum in the current level. It resets scoring state, replays the start labels
    /// and restores resettable objects, then replaces the player with a new prefab at the matching
    /// spawn. It loads the saved best and points the camera at the new body and finish, then takes
    /// a fresh object snapshot.
    /// </summary>
    public void NextJump(int jumpnum)
    {

        countScore = true;

        CameraScript.isCrashing = false;
        //set moves and jump to 0 again
        JumpNumber = jumpnum;
        Backflips = 0; Frontflips = 0; moveNumber = 10;

        flipString = string.Empty;
        movesString = string.Empty;
        // Switching the labels off and on again makes them go through enable even when already
        // showing.
        if (jumpstartlabel.activeSelf)
        {
            jumpstartlabel2.SetActive(false);
            jumpstartlabel.SetActive(false);

            jumpstartlabel.SetActive(true);
            jumpstartlabel2.SetActive(true);
        }
        else
        {
            jumpstartlabel.SetActive(true);
            jumpstartlabel2.SetActive(true);
        }
        //Set up scene
        KillFinish();
        // Uses the snapshot taken when the previous jump was set up; this jump's snapshot is taken
        // at the end.
        ResetObjects();
        playerHead = null;
        // Destroy takes effect at the end of the frame, so playerHead is taken from the new
        // instance directly rather than found by name.
        Destroy(Player);
        Player = Instantiate(prefab, Spawns[jumpnum - 1].transform.position, Spawns[jumpnum - 1].transform.rotation);
        JumpScript = Player.GetComponent<Jump>();
        // Spawn yaw under 90 degrees means facing right, e.g. 0 faces right and 180 left.
        if (Spawns[jumpnum - 1].transform.rotation.eulerAngles.y < 90)
        {
            JumpScript.facingRight = true;
        }
        else
        {
            JumpScript.facingRight = false;
        }

        //get score for new level and append to ui
        fliprotation = 0;
        FirstText = true;
        currentRotation = 0;
        oldRotation = 0;
        GetJumpScoreFromPrefs();

        CameraScript.player = Player.GetComponent<Jump>().midBody.gameObject;
        playerHead = Player.GetComponent<Jump>().NeckChest;

        Measure = true;

        // The monolith hint shows only on level 1, jump 1 in mode 0; otherwise any visible
        // monolith slides to spot1 and hides.
        if (jumpnum == 1 && Level == 1 && gameMode == 0)
        {
            //jump off is at 27,24,7
            if (!aspectScript.isPortrait)
            {
                monolith.SetActive(true);
            }
            else
            {
                monolithP.SetActive(true);
            }

        }
        else
        {
            if (monolith.activeSelf || monolithP.activeSelf)
            {
                monolith.transform.DOMove(monolithScript.spot1, 1f);
                monolithP.transform.DOMove(monolithScriptP.spot1, 1f);
                Invoke("disableMonolith", 1.5f);
            }
        }


        //and kill the previous one
        if (jumpnum != 1)
        {
            // Hides the finish before this one; jump 1 hides the level's last finish at jumpcount
            // - 1.
            Finishes[jumpnum - 2].SetActive(false);
        }
        else
        {
            Finishes[jumpcount - 1].SetActive(false);
        }
        Finishes[jumpnum - 1].SetActive(true);
        StartCoroutine(sparkleTime(2.0f));
        CameraScript.finish = Finishes[jumpnum - 1];
        onFinishTrigger = false;

        // Taken after the scene is set so JumpAgain's ResetObjects restores this layout on a
        // retry.
        SetObjectTrans();
    }

    /// <summary>
    /// Plays the Sparkle particles for the given seconds, then stops them and turns emission off.
    /// The emission module is a handle to the live system, so setting enabled on the copy takes
    /// effect.
    /// </summary>
    IEnumerator sparkleTime(float time)
    {
        ParticleSystem sparkle = GameObject.FindGameObjectWithTag("Sparkle").GetComponent<ParticleSystem>();
        var emission = sparkle.emission;
        emission.enabled = true;
        sparkle.Play();
        emission.enabled = true;
        yield return new WaitForSeconds(time);
        if (sparkle.isPlaying)
        {
            sparkle.Stop();
        }
        emission.enabled = false;
    }

    /// <summary>
    /// Manual retry. A press while not crashing counts toward adEvents, and at 15 or more the
    /// interstitial shows and the count clears. It then stops scoring, clears flips, animates the
    /// combo text away, respawns the same jump and lowers the multiplier a step. JumpAgain turns
    /// countScore back on.
    /// </summary>
    public void ResetJumpButton()
    {
        if (JumpScript)
        {
            if (!JumpScript.isCrashing)
            {
                adEvents++;
                Debug.Log("Adevents " + adEvents);


                Debug.Log(PlayerPrefs.GetInt("isAdFree", 0));
            }
        }

        if (adEvents >= 15)
        {

            Debug.Log("FireBanner" + PlayerPrefs.GetInt("Flips", 0).ToString());
            interstitscript.ShowBanner();

            adEvents = 0;
        }
        //interstitial more prevalent now

        Measure = false;
        countScore = false;
        Backflips = 0; Frontflips = 0; moveNumber = 10;
        //remove score label flips labels
        scoreLabel.text = string.Empty;
        startCoRoutinekilltext();


        JumpAgain(JumpNumber);

        lowermultiplier();

    }

    /// <summary>
    /// Respawns at the same spawn without changing jump, level or finish. It doesn't reload the
    /// best score or retake the snapshot, so ResetObjects restores the layout saved when the jump
    /// was first set up.
    /// </summary>
    public void JumpAgain(int jumpnum)
    {
        PulseHealth();

        flipString = string.Empty;
        movesString = string.Empty;
        countScore = true;
        //Set up scene
        playerHead = null;
        Destroy(Player);
        CameraScript.isCrashing = false;

        ResetObjects();
        CameraScript.interest = GameObject.FindGameObjectWithTag("CameraInterest");
        Player = Instantiate(prefab, Spawns[jumpnum - 1].transform.position, Spawns[jumpnum - 1].transform.rotation);
        JumpScript = Player.GetComponent<Jump>();
        if (Spawns[jumpnum - 1].transform.rotation.eulerAngles.y < 90)
        {
            JumpScript.facingRight = true;
        }
        else
        {
            JumpScript.facingRight = false;
        }
        // Found by name, and the camera follows the chest here, while NextJump follows midBody.
        playerHead = GameObject.Find("NeckChest");
        StartCoroutine(sparkleTime(2.0f));
        Measure = true;
        FirstText = true;

        fliprotation = 0;
        currentRotation = 0;
        oldRotation = 0;
        CameraScript.player = Player.GetComponent<Jump>().NeckChest;
        onFinishTrigger = false;

    }

    /// <summary>
    /// Collects each jump's scene references by tag: the camera interest, the cones averaged by the
    /// camera, the checkpoints for the counter, and the ForReset objects whose poses are stored.
    /// Only active tagged objects are found.
    /// </summary>
    public void SetObjectTrans()
    {
        CameraScript.interest = GameObject.FindGameObjectWithTag("CameraInterest");

        //cones
        CameraScript.cone = GameObject.FindGameObjectsWithTag("Cone");
        CameraScript.conexaverage();

        checkPoints = GameObject.FindGameObjectsWithTag("Checkpoint");
        checkPointCount = checkPoints.Length;
        if (checkPointCount > 0)
        {
            checkPointUINumber.enabled = true;
            checkLabel.enabled = true;

            // e.g. three checkpoints show "0 / 3".
            checkPointUINumber.text = "0 / " + checkPointCount;
        }
        else
        {
            checkPointUINumber.enabled = false;
            checkLabel.enabled = false;
        }


        // ForReset objects are put back to these poses on each retry and at each NextJump.
        objects = GameObject.FindGameObjectsWithTag("ForReset");
        objectCount = objects.Length;

        transformPos = new Vector3[objectCount];
        transformRot = new Quaternion[objectCount];

        //set new positions and rotations for objects
        for (int i = 0; i < objectCount; i++)
        {
            transformPos[i] = objects[i].transform.position;
            transformRot[i] = objects[i].transform.rotation;
        }
    }

    /// <summary>
    /// Writes back the stored poses by index, relying on objects still matching the arrays from the
    /// last SetObjectTrans.
    /// </summary>
    public void ResetObjects()
    {
        for (int i = 0; i < objectCount; i++)
        {
            objects[i].transform.position = transformPos[i];
            objects[i].transform.rotation = transformRot[i];
        }
    }

    public void YouLose()
    {
    }

    public void YouFinished()
    {
    }

    /// <summary>
    /// Cycles the first trick through 0 to movesunlocked, wrapping to 0, or to 1 if the second
    /// trick is Tuck. move2Num == move1Num + 2 means the next trick is already in the second slot,
    /// so it steps once more by recursing. Example: movesunlocked 3, move1Num 1, move2Num 3 gives
    /// 2, then the recursion lands on 3.
    /// </summary>
    public void MoveButton1()
    {
        if (move1Num >= unlockScript.movesunlocked)
        {
            if (move2Num == 1)
            {
                move1Num = 1;
            }
            else
            {
                move1Num = 0;
            }
        }
        else
        { 
            //move1Num != Moves2 move1Num of 1 less
            if (move2Num == (move1Num + 2))
            {
                move1Num = move1Num + 1;
                MoveButton1();
            }
            else
            {
                move1Num = move1Num + 1;
            }
        }
        move1Image.sprite = trickbuttonSprites[move1Num + 1];
        move1ImageP.sprite = trickbuttonSprites[move1Num + 1];
    }

    /// <summary>
    /// Cycles the second trick from 0 (none) to movesunlocked + 1, then back to 0. The check
    /// compares the raw indices before stepping, so move1Num 2 with move2Num 2 steps twice to 4.
    /// </summary>
    public void MoveButton2()
    {
        if (move2Num >= unlockScript.movesunlocked + 1)
        {
            move2Num = 0;
        }
        else
        {   //move2Num != move1Num
            if (move1Num == move2Num)
            {
                move2Num = move2Num + 1;
                MoveButton2();
            }
            else
            {
                move2Num = move2Num + 1;
            }
        }
        move2Image.sprite = trickbuttonSprites[move2Num];
        move2ImageP.sprite = trickbuttonSprites[move2Num];
    }

    /// <summary>
    /// Turns off all six trick and switch buttons. EnableButtons restores only the four trick
    /// buttons and EnableButtons2 only the two switch buttons, which LateUpdate calls when a crash
    /// settles.
    /// </summary>
    public void DisableButtons()
    {
        switchButton.interactable = false;
        move1.interactable = false;
        move2.interactable = false;
        switchButtonP.interactable = false;
        move1P.interactable = false;
        move2P.interactable = false;
    }

    public void EnableButtons()
    {
        move1.interactable = true;
        move2.interactable = true;
        move1P.interactable = true;
        move2P.interactable = true;
    }

    public void EnableButtons2()
    {
        switchButton.interactable = true;
        switchButtonP.interactable = true;

    }

    /// <summary>
    /// A hit takes velocity / 3, capped at 10, on the head or chest, and velocity / 4, capped at 5,
    /// elsewhere; health stays within 0 to 100. Example: velocity 24 takes 8 on the head, and 6
    /// capped to 5 on a foot.
    /// </summary>
    public void MoveHealth(float hitVelocity, string name)
    {
        if (name == "Head" || name == "NeckChest")
        {
            health = Mathf.Clamp(health - Mathf.Clamp(hitVelocity / 3, 0, 10), 0, 100);
        }
        else
        {
            health = Mathf.Clamp(health - Mathf.Clamp(hitVelocity / 4, 0, 5), 0, 100);
        }

        // Completing ids 1 to 3 makes the new scale and punch tweens start from finished values
        // instead of stacking on a half-run punch.
        DOTween.Complete(1);
        DOTween.Complete(2);
        DOTween.Complete(3);
        // The landscape bar scales y from 1, and the portrait bar from its saved scale.
        healthBar.transform.DOScale(new Vector3(1, (health / 100), 1), 1).SetId(3);

        healthBarBoarder.transform.DOPunchScale(new Vector3(-0.1f, -0.02f), 0.5f, 4, 0).SetId(1);
        healthHeart.transform.DOPunchScale(Vector3.one * -0.2f, 0.5f, 4, 0).SetId(2);

        healthBarP.transform.DOScale(new Vector3(healthbarPscale.x, healthbarPscale.y * (health / 100), 1), 1).SetId(3);

        healthBarBoarderP.transform.DOPunchScale(new Vector3(-0.1f, -0.02f), 0.5f, 4, 0).SetId(1);
        healthHeartP.transform.DOPunchScale(Vector3.one * -0.2f, 0.5f, 4, 0).SetId(2);

        PulseHealth();
        // dead is set only here; NextButtonFromArcadeGameover clears it.
        if (health == 0 && dead == false)
        {
            dead = true;
        }

    }

    /// <summary>
    /// Refills by score / 50, so a 600-point jump restores 12, clamped at 100. Refilling health
    /// does not clear dead.
    /// </summary>
    public void AddHealth(float score)
    {

        health = Mathf.Clamp(health + (score / 50), 0, 100);

        healthBar.transform.DOScale(new Vector3(1, (health / 100), 1), 1);

        healthBarBoarder.transform.DOPunchScale(Vector3.one * 0.06f, 2, 2, 0);
        healthHeart.transform.DOPunchScale(Vector3.one * 0.2f, 2, 2, 0);

        healthBarP.transform.DOScale(new Vector3(healthbarPscale.x, healthbarPscale.y * (health / 100), 1), 1);

        healthBarBoarderP.transform.DOPunchScale(Vector3.one * 0.06f, 2, 2, 0);
        healthHeartP.transform.DOPunchScale(Vector3.one * 0.2f, 2, 2, 0);
    }

    /// <summary>
    /// Completes every running tween before the bars grow back to full over one second.
    /// </summary>
    public void HundredHealth()
    {
        health = 100f;
        DOTween.CompleteAll();
        healthBar.transform.DOScale(new Vector3(1, (health / 100), 1), 1);
        healthBarP.transform.DOScale(new Vector3(healthbarPscale.x, healthbarPscale.y * (health / 100), 1), 1);
    }

    /// <summary>
    /// Below 30 health and not already pulsing, it loops the six health images toward a tint 20
    /// times as ids 11 to 13. Every other call, including one made while pulsing, completes those
    /// tweens and sets the images back to white.
    /// </summary>
    public void PulseHealth()
    {
        if (health < 30 && isHealthPulsing == false)
        {
            isHealthPulsing = true;
            Color col; // the result color will be here
            ColorUtility.TryParseHtmlString("#FFA3A379", out col);
            healthBar.GetComponent<Image>().DOColor(col, 1.5f).SetEase(Ease.InOutCubic).SetLoops(20, LoopType.Yoyo).SetId(11);
            healthHeart.GetComponent<Image>().DOColor(col, 1.5f).SetEase(Ease.InOutCubic).SetLoops(20, LoopType.Yoyo).SetId(12);
            healthBarBoarder.GetComponent<Image>().DOColor(col, 1.5f).SetEase(Ease.InOutCubic).SetLoops(20, LoopType.Yoyo).SetId(13);

            healthBarP.GetComponent<Image>().DOColor(col, 1.5f).SetEase(Ease.InOutCubic).SetLoops(20, LoopType.Yoyo).SetId(11);
            healthHeartP.GetComponent<Image>().DOColor(col, 1.5f).SetEase(Ease.InOutCubic).SetLoops(20, LoopType.Yoyo).SetId(12);
            healthBarBoarderP.GetComponent<Image>().DOColor(col, 1.5f).SetEase(Ease.InOutCubic).SetLoops(20, LoopType.Yoyo).SetId(13);
        }
        else
        {
            DOTween.Complete(11);
            DOTween.Complete(12);
            DOTween.Complete(13);

            isHealthPulsing = false;
            healthBar.GetComponent<Image>().color = Color.white;
            healthHeart.GetComponent<Image>().color = Color.white;
            healthBarBoarder.GetComponent<Image>().color = Color.white;

            healthBarP.GetComponent<Image>().color = Color.white;
            healthHeartP.GetComponent<Image>().color = Color.white;
            healthBarBoarderP.GetComponent<Image>().color = Color.white;
        }
    }

    /// <summary>
    /// Shows the overlay black, fades it clear over time seconds, then hides it.
    /// </summary>
    public void fadeinfromblack(float time = 1f)
    {
        blackfadeimage.gameObject.SetActive(true);
        blackfadeimage.color = Color.black;
        blackfadeimage.DOColor(Color.clear, time).OnComplete(disableBlackfade);
    }

    /// <summary>
    /// Same as fadeinfromblack with a fixed 0.25 s.
    /// </summary>
    public void fadeinfromblacknotime()
    {
        blackfadeimage.gameObject.SetActive(true);
        blackfadeimage.color = Color.black;
        blackfadeimage.DOColor(Color.clear, 0.25f).OnComplete(disableBlackfade);
    }

    public void disableBlackfade()
    {
        blackfadeimage.gameObject.SetActive(false);
    }

    /// <summary>
    /// Fades to black and then straight back in over 0.25 s, so the screen dips to black rather
    /// than staying dark.
    /// </summary>
    public void fadeoutoblack(float time = 1f)
    {
        blackfadeimage.gameObject.SetActive(true);

        blackfadeimage.color = Color.clear;

        blackfadeimage.DOColor(Color.black, time).OnComplete(fadeinfromblacknotime);
    }
}
