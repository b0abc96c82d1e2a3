// The game's scene, built as the game's scene file would hold it (no scene file is written): the
// object with Game and every public field of Game filled as the inspector would, the camera, the
// levels' spawns and finishes, the tagged objects that the game looks up and the player prefab.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public static class Scene
{
    /// <summary>
    /// Host registers Build under this name in SceneManager.builders and loads it by the same
    /// string.
    /// </summary>
    public const string Name = "Flipman";

    // These start inactive, as in the game's scene.
    static readonly string[] inactive = { "pop1", "pop2", "pop3", "leaderboardPanel", "leaderboardPanelP", "gameoverpanelobject", "gameoverpanelobjectP", "tutorialcompletePanel", "SettingsPanell", "monolith", "monolithP", "blackfadeimage" };

    // Component fields that sit on the object of another field.
    static readonly Dictionary<string, string> sharedWith = new Dictionary<string, string>
    {
        ["LandedPanelScript"] = "leaderboardPanel",
        ["GameOverPanelScript"] = "gameoverpanelobject",
        ["monolithScript"] = "monolith",
        ["monolithScriptP"] = "monolithP",
        ["inGamePanelCG"] = "inGamePanel",
        ["inGamePanelCGP"] = "inGamePanelP"
    };

    // Fields that the game sets itself.
    static readonly string[] setByGame = { "Player", "JumpScript", "playerHead" };

    /// <summary>
    /// Runs on each LoadScene, after Engine.Unload has destroyed the old root objects, so every
    /// load makes a fresh Game that Host's game property then finds.
    /// </summary>
    public static void Build()
    {
        GameObject gameObject = new GameObject("Game");
        Game game = gameObject.AddComponent<Game>();
        gameObject.AddComponent<AudioSource>();

        GameObject cameraParent = new GameObject("CameraParent");
        GameObject camera = Child(cameraParent, "Camera", 0, 0);
        // CameraScript, aspectScript and prefab are set before the field scan below, so they are
        // no longer null and the scan leaves them alone.
        game.CameraScript = camera.AddComponent<Camera1>();
        camera.AddComponent<MenuCamera>();
        game.aspectScript = cameraParent.AddComponent<SwitchForAspect>();
        game.prefab = Player();

        // Only fields still null are filled. Value-type fields box to a non-null value and are
        // skipped. A null field of a type that none of the three loops takes, such as an array or
        // a string, stays null unless it is set further down.
        FieldInfo[] fields = typeof(Game).GetFields().Where(f => f.GetValue(game) == null && !setByGame.Contains(f.Name)).ToArray();
        foreach (FieldInfo field in fields.Where(f => f.FieldType == typeof(GameObject)))
        {
            field.SetValue(game, Make(field.Name));
        }
        // This loop must follow the GameObject loop because a shared owner is read from its
        // GameObject field. LandedPanelScript, for one, goes onto the object already in
        // leaderboardPanel, which starts inactive. A component field not in sharedWith gets an
        // object of its own, named after the field.
        foreach (FieldInfo field in fields.Where(f => f.FieldType.IsSubclassOf(typeof(Component))))
        {
            GameObject owner = sharedWith.TryGetValue(field.Name, out string ownerField) ? (GameObject)typeof(Game).GetField(ownerField).GetValue(game) : Make(field.Name);
            field.SetValue(game, owner.AddComponent(field.FieldType));
        }
        foreach (FieldInfo field in fields.Where(f => f.FieldType == typeof(AudioClip)))
        {
            field.SetValue(game, new AudioClip { name = field.Name });
        }
        game.mixer = new AudioMixer();
        game.trickbuttonSprites = Enumerable.Range(0, 11).Select(i => new Sprite { name = "trick" + i }).ToArray();

        game.inGamePanel.tag = "InGamePanel";
        // Make names each object after its field, so this one is renamed afterwards.
        game.inGamePanelP.name = "InGamePanelPortrait";
        game.titlePanel.AddComponent<CanvasGroup>();
        foreach (GameObject health in new[] { game.healthBar, game.healthBarBoarder, game.healthHeart, game.healthBarP, game.healthBarBoarderP, game.healthHeartP })
        {
            health.AddComponent<Image>();
        }
        // leaderboardPanelP has no entry in sharedWith, so its LandedPanel is added here; both
        // panels then get the same two children.
        foreach (LandedPanel panel in new[] { game.LandedPanelScript, game.leaderboardPanelP.AddComponent<LandedPanel>() })
        {
            panel.NextMultiplierButtonBox = Child(panel.gameObject, "NextMultiplierButtonBox", 0, -200);
            panel.NextMultiplierButtonBox.AddComponent<Button>();
            panel.InSpot = Child(panel.gameObject, "InSpot", 0, 0);
        }
        game.monolithScript.spot1 = new Vector3(0, 40, 0);
        game.monolithScriptP.spot1 = new Vector3(0, 40, 0);
        // PlayServiceCustomLBNew.SetLeaderboardID indexes this array by game.Level, so its nine
        // ids cover levels 0 to 8.
        game.playServiceScript.leaderboards = Enumerable.Range(0, 9).Select(i => "board" + i).ToArray();

        // Levels 0-8: ten spawns, odd jumps facing right and even jumps left, and ten finishes.
        for (int level = 0; level <= 8; level++)
        {
            GameObject spawns = Tagged("Level" + level + "Spawn");
            GameObject finishes = Tagged("Level" + level + "Finish");
            for (int jump = 1; jump <= 10; jump++)
            {
                // For level 3, jump 4 this makes spawn L3Spawn4 at local x 400 under Level3Spawn,
                // facing 180, and finish L3Finish4 at x 450, a trigger that starts inactive.
                GameObject spawn = Child(spawns, "L" + level + "Spawn" + jump, jump * 100, 0);
                spawn.AddComponent<SpawnTag>();
                spawn.transform.rotation = Quaternion.Euler(0, jump % 2 == 1 ? 0 : 180, 0);
                GameObject finish = Child(finishes, "L" + level + "Finish" + jump, jump * 100 + 50, 0);
                // FinishTrigger's OnTriggerEnter sets game.onFinishTrigger; Host's enter command
                // sends that message to a finish by its name.
                finish.AddComponent<FinishTrigger>();
                finish.AddComponent<Collider>().isTrigger = true;
                finish.SetActive(false);
            }
        }

        Tagged("Sparkle").AddComponent<ParticleSystem>();
        Tagged("CameraInterest");
        // Three separate objects share the Cone tag, at x 10, 20 and 30; the next loop makes two
        // objects for each of its three tags.
        for (int i = 1; i <= 3; i++)
        {
            Tagged("Cone").transform.position = new Vector3(i * 10, 0, 0);
        }
        for (int i = 1; i <= 2; i++)
        {
            Tagged("Checkpoint");
            Tagged("ForReset").transform.position = new Vector3(i * 10, 5, 0);
            Tagged("MenuPlayer");
        }
        RenderSettings.skybox = new Material();
    }

    // The player prefab, an asset: Jump on the root, the body parts under the chest.
    static GameObject Player()
    {
        GameObject player = new GameObject("Player");
        Jump jump = player.AddComponent<Jump>();
        // Jump.OnCollisionEnter and Host's hit command go by these object names, so a hit on Head
        // or NeckChest counts as a crash only while they keep them.
        jump.NeckChest = Part(player, "NeckChest");
        Part(jump.NeckChest, "Head");
        jump.midBody = Part(jump.NeckChest, "MidBody").GetComponent<Rigidbody>();
        jump.lowerBody = Part(jump.NeckChest, "LowerBody").GetComponent<Rigidbody>();
        jump.backFoot = Part(jump.NeckChest, "BackFoot");
        jump.frontFoot = Part(jump.NeckChest, "FrontFoot");
        // Distinct orders 1 and 2 give SwitchSortingLayerBody two different values to swap.
        jump.backFoot.AddComponent<SpriteRenderer>().sortingOrder = 1;
        jump.frontFoot.AddComponent<SpriteRenderer>().sortingOrder = 2;
        // The prefab and all its parts leave Engine's scene list here, so Frame runs none of their
        // scripts.
        Engine.MakeAsset(player);
        return player;
    }

    /// <summary>
    /// Each part sits at its parent's origin with a Rigidbody and a Collider; the Collider is what
    /// Host's hit command searches for by name.
    /// </summary>
    static GameObject Part(GameObject body, string name)
    {
        GameObject part = Child(body, name, 0, 0);
        part.AddComponent<Rigidbody>();
        part.AddComponent<Collider>();
        return part;
    }

    static GameObject Make(string name)
    {
        GameObject made = new GameObject(name);
        made.SetActive(!inactive.Contains(name));
        return made;
    }

    static GameObject Tagged(string tag)
    {
        return new GameObject(tag) { tag = tag };
    }

    /// <summary>
    /// The parent is set before localPosition, so x and y are offsets from the parent:
    /// NextMultiplierButtonBox sits 200 below its panel.
    /// </summary>
    static GameObject Child(GameObject parent, string name, float x, float y)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        child.transform.localPosition = new Vector3(x, y, 0);
        return child;
    }
}
