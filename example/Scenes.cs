/*
 * Builds the five scenes in code, each a builder method that SceneManager calls by index: 0
 * Splash, 1 Menu, 2 Game, 3 GameOver, 4 MoreGamesPage. Every builder runs while the engine holds
 * off Awake, so scripts wake only after the whole scene exists. Obj makes and places objects, and
 * Add and Set fill a script's fields by reflection from name and value pairs. On gives an object a
 * Button whose listeners call script methods by name through Engine.Call. Sprites and clips come
 * from name-keyed caches that outlive scene loads, so one name always yields one instance.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The five scenes, laid out as the editor holds them: objects, components, field values and button
/// wiring. Art is a blank placeholder: a sprite or clip is only a name, one object per picture.
/// </summary>
internal static class Scenes
{
    private static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();
    private static readonly Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();

    internal static void Register()
    {
        // Clearing first keeps the indices right if Register runs twice; a builder's position in
        // the list is the build index that LoadScene takes.
        SceneManager.scenes.Clear();
        SceneManager.scenes.AddRange(new Action[] { Splash, Menu, Game, GameOver, MoreGamesPage });
    }

    private static Sprite Art(string name)
    {
        if (!sprites.TryGetValue(name, out Sprite sprite))
        {
            sprites[name] = sprite = new Sprite { name = name };
        }
        return sprite;
    }

    private static AudioClip Clip(string name)
    {
        if (!clips.TryGetValue(name, out AudioClip clip))
        {
            clips[name] = clip = new AudioClip { name = name };
        }
        return clip;
    }

    /// <summary>
    /// Places the object at its parent's world position plus (x, y), or at (x, y) for a root;
    /// Obj("BallMenu", y: 1f) lands at (0, 1, 0).
    /// </summary>
    private static GameObject Obj(string name, GameObject parent = null, bool active = true, float x = 0f, float y = 0f)
    {
        GameObject o = new GameObject(name);
        if (parent != null)
        {
            // The parent is set before the position, so the position setter stores the offset
            // relative to that parent.
            o.transform.parent = parent.transform;
        }
        o.transform.position = (parent == null ? new Vector3() : parent.transform.position) + new Vector3(x, y);
        // An inactive object stays out of Awake, Update, Find and Click until some script
        // activates it. Activating during a build wakes nothing yet, because Awaken returns while
        // building.
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Adds a component and sets its fields, given as name, value, name, value…
    /// </summary>
    private static T Add<T>(GameObject o, params object[] fields) where T : Component, new()
    {
        // AddComponent does not call Awake; that comes when the finished scene is awakened.
        T component = o.AddComponent<T>();
        Set(component, fields);
        return component;
    }

    /// <summary>
    /// Sets serialized fields, private or not, given as name, value, name, value…
    /// </summary>
    private static void Set(object target, params object[] fields)
    {
        // The list must hold name, value pairs. A misspelt name makes GetField return null and the
        // SetValue call throw. GetField on the runtime type also does not find private fields
        // declared in a base class.
        for (int i = 0; i < fields.Length; i += 2)
        {
            target.GetType().GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .SetValue(target, fields[i + 1]);
        }
    }

    private static Text Label(GameObject o, string text)
    {
        Text label = Add<Text>(o);
        label.text = text;
        return label;
    }

    private static Image Picture(GameObject o, string sprite)
    {
        Image image = Add<Image>(o);
        image.sprite = Art(sprite);
        return image;
    }

    /// <summary>
    /// A button whose click calls these public methods, in order.
    /// </summary>
    private static void On(GameObject o, params (Component target, string method)[] calls)
    {
        // Each call adds another Button, while GetComponent finds only the first, so On is called
        // once per object with all of that object's listeners.
        Button button = Add<Button>(o);
        foreach ((Component target, string method) in calls)
        {
            // Each iteration's target and method are captured by the lambda. The method is looked
            // up by name only when the button is clicked, and a name the script lacks does
            // nothing.
            button.onClick.Add(() => Engine.Call(target, method));
        }
    }

    /// <summary>
    /// The script is still awakened, and a button can still call its methods, but the engine never
    /// runs its Start or Update while it stays disabled.
    /// </summary>
    private static T Disabled<T>(GameObject o) where T : Behaviour, new()
    {
        T behaviour = Add<T>(o);
        behaviour.enabled = false;
        return behaviour;
    }

    /// <summary>
    /// Sets the 28 sprite fields skin00 … skin27 (+ field) to the sprites skin00 … skin27 (+ sprite).
    /// </summary>
    private static T Skins<T>(T component, string field, string sprite)
    {
        // {i:00} pads to two digits: Skins(c, "", "ball") sets skin07 to the sprite skin07ball,
        // and Skins(c, "ball", "ball") sets skin07ball to that same sprite.
        for (int i = 0; i < 28; i++)
        {
            Set(component, $"skin{i:00}{field}", Art($"skin{i:00}{sprite}"));
        }
        return component;
    }

    private static GameObject Camera()
    {
        GameObject camera = Obj("Main Camera");
        camera.transform.position = new Vector3(0f, 0f, -10f);
        Add<Camera>(camera);
        Add<DifferentResolutionCamera>(camera);
        return camera;
    }

    private static void Splash()
    {
        GameObject camera = Camera();
        Add<FramerateTarget>(camera);
        // The same SoundHandler script is set up here with worldCamera, and with menuItem on the
        // menu's Sounds object.
        Add<SoundHandler>(camera, "worldCamera", true);
        GameObject music = Obj("Music");
        Add<DontDestoryOnLoad>(music);
        Add<AudioSource>(music).clip = Clip("music");
        Add<LoadNextScene>(Obj("SceneLoader"));
    }

    private static void Menu()
    {
        Camera();
        // The menu ball sits outside the canvas, one unit up, and starts with skin00ball; its
        // SetBallSkin holds all 28 ball sprites.
        GameObject ballMenu = Obj("BallMenu", y: 1f);
        Add<SpriteRenderer>(ballMenu).sprite = Art("skin00ball");
        Skins(Add<SetBallSkin>(ballMenu), "", "ball");

        GameObject canvas = Obj("Canvas");
        Add<CanvasGroup>(canvas);
        GameObject panel = Obj("Panel", canvas);
        Picture(panel, "blue");
        // SetPanel gets the four theme sprites under the same field names that SetNewBackground
        // gets below.
        Add<SetPanel>(panel, "blue", Art("blue"), "green", Art("green"), "orange", Art("orange"), "purple", Art("purple"));
        GameObject highScore = Obj("HighScore", canvas);
        Label(highScore, "");
        Add<HighScoreMenu>(highScore);
        GameObject play = Obj("Play", canvas);
        // The tuple is built before On runs, so the disabled TapToPlay is added ahead of the
        // Button; the button calls its Tap even though the script never updates.
        On(play, (Disabled<TapToPlay>(play), "Tap"));
        GameObject tapText = Obj("TapText", play);
        Label(tapText, "Tap to play");
        Add<TextAnimation>(tapText);
        GameObject preview = Obj("SkinPreview", canvas);
        Picture(preview, "skin00");
        Skins(Add<SetBallSkinUI>(preview), "", "");

        GameObject skinsButton = Obj("SkinsButton", canvas);
        // Each RedSign marker starts inactive.
        Obj("RedSign", skinsButton, false);
        GameObject lootButton = Obj("LootButton", canvas);
        Obj("RedSign", lootButton, false);
        GameObject settings = Obj("SettingsButton", canvas);
        // Sounds, Vibrations and ThemesButton start hidden. SettingsButton holds them in its
        // Sound, Vibration and Themes fields, and clicking Settings calls its
        // EnableDisableSettings.
        GameObject sounds = Obj("Sounds", canvas, false);
        Picture(sounds, "soundON");
        Add<Animator>(sounds);
        On(sounds, (Add<SoundHandler>(sounds, "soundON", Art("soundON"), "soundOFF", Art("soundOFF"), "menuItem", true), "SoundOnOff"));
        GameObject vibrations = Obj("Vibrations", canvas, false);
        Picture(vibrations, "vibrationON");
        Add<Animator>(vibrations);
        On(vibrations, (Add<VibrationHandler>(vibrations, "vibrationON", Art("vibrationON"), "vibrationOFF", Art("vibrationOFF")), "VibrationOnOff"));
        GameObject themesButton = Obj("ThemesButton", canvas, false);
        Add<Animator>(themesButton);
        On(settings, (Add<SettingsButton>(settings, "Sound", sounds, "Vibration", vibrations, "Themes", themesButton), "EnableDisableSettings"));
        GameObject moreGames = Obj("MoreGames", canvas);
        Add<ShowOrRemoveRedSign>(moreGames, "moreGames", true);
        On(moreGames, (Disabled<TapToPlay>(moreGames), "TapToMoreGames"));
        Obj("RedSign", moreGames, false);

        GameObject exit = Obj("Exit", canvas, false);
        GameObject skins = Obj("Skins", canvas, false);
        // SetNewSkin gets both sprite sets: skin00 … skin27 from the plain skin sprites, and
        // skin00ball … skin27ball from the ball sprites.
        SetNewSkin setNewSkin = Skins(Skins(Add<SetNewSkin>(skins), "", ""), "ball", "ball");
        // Slot 0 shows skin00 at once. Slots 1 to 27 start as the mistery picture, get a
        // CheckIfUnlocked holding their real sprite, and carry a hidden RedSign. Object names are
        // unpadded while method names are padded, so object skin5 calls SetSkin05.
        for (int i = 0; i < 28; i++)
        {
            GameObject skin = Obj("skin" + i, skins);
            Picture(skin, i == 0 ? "skin00" : "mistery");
            if (i > 0)
            {
                Add<CheckIfUnlocked>(skin, "skinSprite", Art($"skin{i:00}"), "misterySprite", Art("mistery"));
                Add<ShowOrRemoveRedSign>(skin, "skin", true);
                Obj("RedSign", skin, false);
            }
            On(skin, (setNewSkin, $"SetSkin{i:00}"));
        }
        GameObject themes = Obj("Themes", canvas, false);
        SetNewBackground background = Add<SetNewBackground>(themes, "blue", Art("blue"), "green", Art("green"), "orange", Art("orange"), "purple", Art("purple"));
        // Each colour button calls the matching method; Blue calls SetBlueBackground.
        foreach (string colour in new[] { "Blue", "Green", "Orange", "Purple" })
        {
            On(Obj(colour, themes), (background, $"Set{colour}Background"));
        }
        GameObject loot = Obj("Loot", canvas, false);
        GameObject lootbox = Obj("Lootbox", loot);
        OpenLoot openLoot = Add<OpenLoot>(lootbox, "misterySprite", Art("mistery"), "spin", Clip("spin"), "soundOpened", Clip("opened"));
        // OpenLoot's skin fields are unpadded and start at 1: skin1 gets sprite skin01, up to
        // skin27, and no skin0 field is set.
        for (int i = 1; i < 28; i++)
        {
            Set(openLoot, "skin" + i, Art($"skin{i:00}"));
        }
        Add<AudioSource>(lootbox);
        On(lootbox, (openLoot, "OpenLootbox"));
        GameObject lootImage = Obj("LootImage", lootbox);
        Picture(lootImage, "lootbox");
        Disabled<Animator>(lootImage);
        Add<ImageLootboxInitials>(lootImage, "initialImage", Art("lootbox"));
        GameObject lootParticles = Obj("LootParticles", lootImage);
        Add<UIParticleSystem>(lootParticles);
        // The particle object is set afterwards because it is made after OpenLoot, as a grandchild
        // of the lootbox.
        Set(openLoot, "openedParticles", lootParticles);
        GameObject lootText = Obj("LootText", lootbox);
        Label(lootText, "");
        Add<Animator>(lootText);
        GameObject lootboxCount = Obj("LootboxCount", loot);
        Label(lootboxCount, "0");
        Add<LootboxCount>(lootboxCount);

        // Each panel gets its own SetActiveOrInactive. The buttons below open a panel together
        // with Exit by calling ActivateObject on both.
        SetActiveOrInactive openSkins = Add<SetActiveOrInactive>(skins);
        SetActiveOrInactive openThemes = Add<SetActiveOrInactive>(themes);
        SetActiveOrInactive openLootPanel = Add<SetActiveOrInactive>(loot);
        SetActiveOrInactive openExit = Add<SetActiveOrInactive>(exit);
        Add<ExitButton>(exit, "themes", themes, "skins", skins, "lootbox", loot);
        DisableSkinsOrColors disable = Add<DisableSkinsOrColors>(exit);
        // One click on Exit runs the four calls in the order listed.
        On(exit, (disable, "DisableSkins"), (disable, "DisableThemes"), (disable, "DisableLoot"), (disable, "DisableLeaderboards"));
        ShowOrRemoveRedSign skinsSign = Add<ShowOrRemoveRedSign>(skinsButton, "skinsButton", true);
        Add<SetObjectAlpha>(skinsButton, "UIobject", skins);
        // Listeners run in order: open Skins, open Exit, then RemoveRedSignSkinsButton.
        On(skinsButton, (openSkins, "ActivateObject"), (openExit, "ActivateObject"), (skinsSign, "RemoveRedSignSkinsButton"));
        Add<ShowOrRemoveRedSign>(lootButton, "lootBox", true);
        On(lootButton, (openLootPanel, "ActivateObject"), (openExit, "ActivateObject"));
        // ThemesButton starts inactive, so it can be clicked only after some script activates it.
        On(themesButton, (openThemes, "ActivateObject"), (openExit, "ActivateObject"));
    }

    /// <summary>
    /// Prefabs live under an inactive holder, so they never run, show or get found.
    /// </summary>
    private static void Game()
    {
        GameObject camera = Camera();
        Add<SoundHandler>(camera, "worldCamera", true);
        Add<TimeScaleReset>(camera);

        GameObject prefabs = Obj("Prefabs", active: false);
        // Each pattern has 12 letters, six units wide; goLeft is false for Blocks1 and true for
        // Blocks2.
        GameObject cubes1 = Cubes(prefabs, "Blocks1", false, "wwwwbwwwwwww");
        GameObject cubes2 = Cubes(prefabs, "Blocks2", true, "wwbwwwwwwbww");
        GameObject stars = Obj("Stars", prefabs);
        Add<ParticleSystem>(stars);
        // Stars and the three bonus prefabs each get a SelfDestructor with timer 1.
        Add<SelfDestructor>(stars, "timer", 1f);
        GameObject explosion = Obj("Explosion", prefabs);
        Add<ParticleSystem>(explosion);
        Add<IgnoreTimescale>(explosion);
        GameObject[] bonus = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // The bonus prefabs are named +1, +2 and +3 and use the sprites plus1 … plus3.
            bonus[i] = Obj($"+{i + 1}", prefabs);
            Add<SpriteRenderer>(bonus[i]).sprite = Art($"plus{i + 1}");
            Add<SpriteAlphaAnimation>(bonus[i]);
            Add<SelfDestructor>(bonus[i], "timer", 1f);
        }

        GameObject ball = Obj("Ball", y: 3.5f);
        // At scale 0.22, the engine treats the ball's circle collider as having radius 0.11.
        ball.transform.localScale = new Vector3(0.22f, 0.22f, 0.22f);
        Add<SpriteRenderer>(ball).sprite = Art("skin00ball");
        Add<CircleCollider2D>(ball);
        BallController controller = Add<BallController>(ball);
        Skins(Add<SetBallSkin>(ball), "", "ball");
        Obj("Trail", ball, false);
        GameObject levelsObject = Obj("Levels", y: 1.5f);
        Levels levels = Add<Levels>(levelsObject);
        for (int n = 1; n <= 9; n++)
        {
            GameObject level = Obj("Level" + n, prefabs);
            // Every level prefab is tagged level and stored in the Levels field of the same name,
            // Level1 … Level9.
            level.tag = "level";
            Add<LevelCollisionHandler>(level);
            for (int row = 0; row < 4; row++)
            {
                // Four rows 1.2 apart, from y = 0 down to -3.6, named Cubes1, Cubes2, Cubes3 and
                // CubesLast.
                GameObject cubes = Obj(row == 3 ? "CubesLast" : "Cubes" + (row + 1), level, y: -1.2f * row);
                // Every row gets both block-group prefabs, a DisableCollision and a disabled
                // EnableCollision.
                Add<RandomCubes>(cubes, "cubes1", cubes1, "cubes2", cubes2);
                Add<DisableCollision>(cubes);
                Disabled<EnableCollision>(cubes);
            }
            Set(levels, "Level" + n, level);
        }
        GameObject canvas = Obj("Canvas");
        GameObject score = Obj("Score", canvas);
        Label(score, "0");
        Add<ScoreBoard>(score);
        GameObject sceneReload = Obj("SceneReload");
        Add<ReloadScene>(sceneReload);
        GameObject gameSound = Obj("GameSound");
        Add<AudioSource>(gameSound).clip = Clip("hit");

        // Wires the ball's controller to scene objects, prefabs and clips by its field names as
        // spelt.
        Set(controller, "sceneReload", sceneReload, "levels", levelsObject, "particles", stars, "sBoard", score,
            "gameSoundAudioSource", gameSound, "praticlesBallExplosion", explosion, "gameSound", Clip("levelUp"),
            "plusOne", bonus[0], "plusTwo", bonus[1], "plusThree", bonus[2]);
    }

    /// <summary>
    /// A block group six wide, so that wherever it slides (±2.215) the ball at x = 0 falls on a
    /// block: each run of one colour in the pattern ('w' white, 'b' black, half a unit a letter) is
    /// one block.
    /// </summary>
    private static GameObject Cubes(GameObject prefabs, string name, bool goLeft, string colours)
    {
        GameObject group = Obj(name, prefabs);
        Add<CubeTranslation>(group, "goLeft", goLeft);
        // Each pass takes one run of equal letters: "wwwwbwwwwwww" splits into w over 0–4, b over
        // 4–5 and w over 5–12.
        for (int start = 0, end; start < colours.Length; start = end)
        {
            for (end = start; end < colours.Length && colours[end] == colours[start]; end++)
            {
            }
            // Any letter other than 'w' makes a black block.
            string colour = colours[start] == 'w' ? "white" : "black";
            // Centre x is the run's midpoint in half units minus 3. The first run gives (0 + 4) /
            // 4 - 3 = -2 with width 4 / 2 = 2, spanning -3 to -1. The b run gives -0.75 with width
            // 0.5, and the last run gives 1.25 with width 3.5, ending at 3.
            GameObject block = Obj(colour, group, x: (start + end) / 4f - 3f);
            // The tag is the colour's name, white or black.
            block.tag = colour;
            block.transform.localScale = new Vector3((end - start) / 2f, 0.5f, 1f);
            Add<SpriteRenderer>(block).sprite = Art(colour);
            Add<BoxCollider2D>(block);
        }
        return group;
    }

    private static void GameOver()
    {
        // Here TapToPlay is enabled, so unlike the copies on the menu and back buttons, it starts
        // and updates.
        Add<TimeScaleReset>(Camera());
        Add<TapToPlay>(Obj("TapAnywhere"));
        GameObject canvas = Obj("Canvas");
        GameObject score = Obj("Score", canvas);
        GameObject highScore = Obj("HighScore", canvas);
        GameObject newHighScore = Obj("NewHighScore", canvas, false);
        Label(newHighScore, "New high score!");
        Label(score, "");
        // Both ScoreMenu scripts share the one hidden NewHighScore label; scoreOrHighScore is true
        // for Score and false for HighScore.
        Add<ScoreMenu>(score, "newHighScore", newHighScore, "scoreOrHighScore", true);
        Label(highScore, "");
        Add<ScoreMenu>(highScore, "newHighScore", newHighScore, "scoreOrHighScore", false);
        GameObject reward = Obj("LootboxReward", canvas);
        Label(reward, "+1");
        Add<LootboxReward>(reward);
        GameObject tapText = Obj("TapText", canvas);
        Label(tapText, "Tap to play again");
        Add<TextAnimation>(tapText);
    }

    private static void MoreGamesPage()
    {
        GameObject canvas = Obj("Canvas");
        MoreGames links = Add<MoreGames>(canvas);
        // Each link name is also the name of the MoreGames method its button calls: Donate calls
        // Donate, while Bunners calls BunnersLink.
        On(Obj("Bunners", canvas), (links, "BunnersLink"));
        foreach (string link in new[] { "Donate", "Facebook", "Youtube", "Instagram" })
        {
            On(Obj(link, canvas), (links, link));
        }
        GameObject back = Obj("Back", canvas);
        // Back's disabled TapToPlay never updates; the button calls its TapToMenu.
        On(back, (Disabled<TapToPlay>(back), "TapToMenu"));
    }
}
