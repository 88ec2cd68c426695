/*
 * Drives the game through its scenes frame by frame in xUnit tests and checks what the scenes show
 * and what they save. Each test gets its own instance, so the constructor resets the engine onto a
 * fresh temporary prefs file, seeds Random and captures console output, and Dispose undoes this.
 * Helpers find objects by name and read their text, sprite, badge child or collider. RunUntil and
 * DropOn advance frames until a condition holds. Log lines such as vibration, analytics and opened
 * links are checked in the captured output.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game, played through the example's scenes, with a prefs file of the tests' own.
/// </summary>
public class GameTests : IDisposable
{
    /// <summary>
    /// A new temporary file per test instance, so saved values from one test never reach another.
    /// Dispose deletes it.
    /// </summary>
    private readonly string prefs = Path.GetTempFileName();
    /// <summary>
    /// Receives everything written to the console during a test, so tests can look for lines such
    /// as "Handheld: vibrate" or "OpenURL: ".
    /// </summary>
    private readonly StringWriter output = new StringWriter();
    private readonly TextWriter console = Console.Out;

    public GameTests()
    {
        // Reset comes before the other setup, so the engine starts on this test's empty prefs
        // file.
        Engine.Reset(prefs);
        // A fixed seed makes loot draws and block layouts repeat from run to run.
        UnityEngine.Random.InitState(7);
        // 2160 is the default height. The start-up theory expects an orthographic size of 5.7 for
        // it.
        Screen.height = 2160;
        Scenes.Register();
        // Redirecting last means setup output is not captured.
        Console.SetOut(output);
    }

    public void Dispose()
    {
        // Restores the saved writer before the prefs file is deleted, so nothing more is captured
        // once the test ends.
        Console.SetOut(console);
        File.Delete(prefs);
    }

    private static int Scene => SceneManager.GetActiveScene().buildIndex;

    private static GameObject Find(string name) => GameObject.Find(name);

    private static string TextOf(string name) => Find(name).GetComponent<Text>().text;

    /// <summary>
    /// Reads an Image sprite first and falls back to a SpriteRenderer. This lets one helper serve
    /// both UI and world objects. It throws if the object has neither.
    /// </summary>
    private static string SpriteOf(string name) =>
        (Find(name).GetComponent<Image>()?.sprite ?? Find(name).GetComponent<SpriteRenderer>().sprite).name;

    /// <summary>
    /// A badge counts as shown when the object's first child is active.
    /// </summary>
    private static bool Badge(string name) => Find(name).transform.GetChild(0).gameObject.activeSelf;

    /// <summary>
    /// A row counts as open when the collider on its first grandchild, the first block of its first
    /// group, is enabled.
    /// </summary>
    private static bool RowOpen(string row) =>
        Find(row).transform.GetChild(0).GetChild(0).GetComponent<BoxCollider2D>().enabled;

    private static void Load(int index)
    {
        // The tests query the new scene right after Load. The frame end and the one frame that
        // follow come before any lookup.
        SceneManager.LoadScene(index);
        Engine.EndFrame();
        Engine.RunFrame();
    }

    private static void RunUntil(Func<bool> done)
    {
        // The condition is checked before each frame, so nothing runs if it already holds. After
        // 900 frames without success the test fails.
        for (int frame = 0; !done(); frame++)
        {
            Assert.True(frame < 900, "timed out");
            Engine.RunFrame();
        }
    }

    /// <summary>
    /// Runs frames until a block of this colour in the open row will be under the ball when a drop
    /// that starts now reaches it, then taps.
    /// </summary>
    private static void DropOn(string colour)
    {
        Transform ball = Find("Ball").transform;
        RunUntil(() =>
        {
            // Records each open block's x before one frame. The difference after the frame gives
            // that block's movement per frame.
            var before = OpenBlocks().ToDictionary(block => block, block => block.position.x);
            Engine.RunFrame();
            return OpenBlocks().Any(block =>
            {
                // A block that was not open before the frame gets NaN. All its comparisons are
                // then false, so it is never chosen.
                float step = block.position.x - before.GetValueOrDefault(block, float.NaN);
                // Frames until contact: the vertical gap, less fixed offsets, divided by 17 times
                // Time.frame, rounded up. For example, a gap of 3.4 with Time.frame at 0.02 gives
                // 3.4 / 0.34 = 10 frames.
                float frames = MathF.Ceiling((ball.position.y - 0.085f - block.position.y - 0.25f) / (17f * Time.frame));
                // Where the block's parent will be one frame after contact, if the current step
                // continues.
                float group = block.parent.position.x + step * (frames + 1);
                // A block qualifies only if three things hold. Its tag matches. Its parent stays
                // within 2.1 of centre now and at contact. Its predicted x lies inside its
                // half-width less 0.17 of the ball, a margin that keeps the ball off the block's
                // edge.
                return block.tag == colour && Math.Abs(group) < 2.1f && Math.Abs(block.parent.position.x) < 2.1f
                    && Math.Abs(block.position.x + step * frames - ball.position.x) < block.localScale.x / 2f - 0.17f;
            });
        });
        // Taps on the frame after the matching prediction, which is the frame the prediction
        // assumed the drop would start.
        Program.Tap();
    }

    private static Transform[] OpenBlocks() => Engine.All()
        .Where(o => o.activeInHierarchy && o.GetComponent<BoxCollider2D>()?.enabled == true).Select(o => o.transform).ToArray();

    [Theory]
    [InlineData(2160, 5.7f)]
    [InlineData(2400, 6f)]
    [InlineData(1920, 5f)]
    public void StartUpShowsTheSplashThenTheMenuFourSecondsLaterFittedToTheScreen(int height, float size)
    {
        Screen.height = height;
        SceneManager.LoadScene(0);
        Engine.EndFrame();
        // At 3.9 seconds the splash is still showing. By 4.1 seconds the menu has loaded.
        Engine.Wait(3.9f);
        Assert.Equal(0, Scene);
        Engine.Wait(0.2f);
        Assert.Equal(1, Scene);
        Assert.Equal(size, Find("Main Camera").GetComponent<Camera>().orthographicSize);
    }

    [Fact]
    public void MenuShowsSavedHighScoreThemeSkinAndBadges()
    {
        Load(1);
        // With empty prefs the menu shows no high score and a blue panel. Only the MoreGames badge
        // is on.
        Assert.Equal("", TextOf("HighScore"));
        Assert.Equal("blue", SpriteOf("Panel"));
        Assert.True(Badge("MoreGames"));
        Assert.False(Badge("LootButton"));
        Assert.False(Badge("SkinsButton"));

        PlayerPrefs.SetInt("HighScore", 42);
        PlayerPrefs.SetString("Theme", "purple");
        PlayerPrefs.SetInt("Skin", 5);
        // Setting MoreGames to 1 turns its badge off. A loot count and the redSign pref turn the
        // other two badges on.
        PlayerPrefs.SetInt("MoreGames", 1);
        PlayerPrefs.SetInt("LootboxCount", 1);
        PlayerPrefs.SetInt("redSignSkinsButton", 1);
        Load(1);
        Assert.Equal("42", TextOf("HighScore"));
        Assert.Equal("purple", SpriteOf("Panel"));
        Assert.Equal("skin05ball", SpriteOf("BallMenu"));
        Assert.Equal("skin05", SpriteOf("SkinPreview"));
        Assert.False(Badge("MoreGames"));
        Assert.True(Badge("LootButton"));
        Assert.True(Badge("SkinsButton"));
    }

    [Fact]
    public void TapDropsTheBallOntoWhiteThatScoresOneOpensTheNextRowAndSendsTheBallBack()
    {
        Load(2);
        Transform ball = Find("Ball").transform;
        float top = ball.position.y;
        Assert.Equal("0", TextOf("Score"));

        DropOn("white");
        // Waits for the score to change, since the hit lands some frames after the tap.
        RunUntil(() => TextOf("Score") != "0");
        Assert.Equal("1", TextOf("Score"));
        Engine.Wait(0.1f);
        // After the hit the first row is empty of blocks. Only the second row's collider is
        // enabled.
        Assert.Empty(Find("Cubes1").transform.Cast<Transform>());
        Assert.True(RowOpen("Cubes2"));
        Assert.False(RowOpen("Cubes3"));

        // Once the ball is back at its starting height, a tap moves it down again.
        RunUntil(() => ball.position.y >= top);
        Program.Tap();
        Assert.True(ball.position.y < top);
    }

    [Fact]
    public void HitsInOneDropScoreOneTwoTwoRaiseThePitchAndTheLastRowBringsAFasterLevel()
    {
        Load(2);
        AudioSource sound = Find("GameSound").GetComponent<AudioSource>();
        // Scores after each hit: the first hit adds 1 and the next two add 2 each, giving 1, 3, 5.
        // The pitch rises by 0.1 per hit.
        string[] scores = { "1", "3", "5" };
        float[] pitches = { 2.35f, 2.45f, 2.55f };
        for (int hit = 0; hit < 3; hit++)
        {
            DropOn("white");
            RunUntil(() => TextOf("Score") != (hit == 0 ? "0" : scores[hit - 1]));
            Assert.Equal(scores[hit], TextOf("Score"));
            Assert.Equal(pitches[hit], sound.pitch, 3);
        }

        DropOn("white");
        // A fourth hit on the last row swaps the Level1 clone for a Level2 clone.
        RunUntil(() => Find("Level2(Clone)") != null);
        Assert.Null(Find("Level1(Clone)"));
        Engine.RunFrame();
        Transform blocks = Find("Level2(Clone)").transform.GetChild(0).GetChild(0);
        float x = blocks.position.x;
        Engine.RunFrame();
        // One frame's x movement divided by Time.frame gives the speed per second, expected to be
        // 4.2 to one decimal place.
        Assert.Equal(4.2f, Math.Abs(blocks.position.x - x) / Time.frame, 1);
    }

    [Fact]
    public void BlackVibratesSavesTheScoreSlowsTimeThenGameOverShowsScoresAndTheFirstLootBox()
    {
        PlayerPrefs.SetInt("HighScore", 5);
        Load(2);
        DropOn("black");
        RunUntil(() => output.ToString().Contains("Handheld: vibrate"));
        // The run's score of 0 is saved at once. The stored high score of 5 is left unchanged
        // because it is greater.
        Assert.Equal(0, PlayerPrefs.GetInt("Score", -1));
        Assert.Equal(5, PlayerPrefs.GetInt("HighScore"));
        // One second after the hit the game is still in scene 2, with time running at less than
        // half speed, before scene 3 loads.
        Engine.Wait(1f);
        Assert.Equal(2, Scene);
        Assert.True(Time.timeScale < 0.5f);

        RunUntil(() => Scene == 3);
        Engine.RunFrame();
        Assert.Equal("0", TextOf("Score"));
        Assert.Equal("5", TextOf("HighScore"));
        Assert.Null(Find("NewHighScore"));
        // With empty prefs this is the first finished run. It grants one loot box, shown as "+1"
        // and stored as a count of 1.
        Assert.Equal("+1", TextOf("LootboxReward"));
        Assert.Equal(1, PlayerPrefs.GetInt("LootboxCount"));

        Program.Tap();
        Assert.Equal(2, Scene);
        Engine.RunFrame();
        // Tapping on the game-over scene restarts the game. One frame later time runs at normal
        // speed again.
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void RunStartAndEndWithScoreAreReportedAndAGreaterScoreIsTheNewHighScore()
    {
        // Vibration is turned off here, so the black hit writes no vibrate line.
        PlayerPrefs.SetInt("vibration", 0);
        PlayerPrefs.SetInt("FirstGame", 1);
        Load(2);
        Assert.Contains("GameAnalytics: Start game", output.ToString());
        DropOn("white");
        RunUntil(() => TextOf("Score") == "1");
        DropOn("black");
        RunUntil(() => Scene == 3);
        Engine.RunFrame();

        Assert.Contains("GameAnalytics: Complete game 1", output.ToString());
        Assert.DoesNotContain("vibrate", output.ToString());
        Assert.Equal(1, PlayerPrefs.GetInt("HighScore"));
        Assert.Equal("1", TextOf("HighScore"));
        Assert.NotNull(Find("NewHighScore"));
        // A run that sets a new high score shows NewHighScore and no loot box reward, because this
        // is not the first game.
        Assert.Null(Find("LootboxReward"));
    }

    [Fact]
    public void LootBoxUnlocksARandomSkinSaysDuplicateOrThatNoneIsAvailable()
    {
        Load(1);
        Program.Click("LootButton");
        Program.Click("Lootbox");
        // With no boxes the click only shows a message, and the count stays at 0.
        Assert.Equal("No loot box available!", TextOf("LootText"));
        Assert.Equal(0, PlayerPrefs.GetInt("LootboxCount"));

        PlayerPrefs.SetInt("LootboxCount", 1);
        Program.Click("Lootbox");
        Assert.Equal(0, PlayerPrefs.GetInt("LootboxCount"));
        // The Exit click returns false right after opening a box, until 2 seconds have passed.
        Assert.False(Program.Click("Exit"));
        Engine.Wait(2f);
        // Skins are numbered 1 to 27. Exactly one of them holds 1 after a single opening.
        int[] unlocked = Enumerable.Range(1, 27).Where(i => PlayerPrefs.GetInt("skin" + i) == 1).ToArray();
        Assert.Single(unlocked);
        Assert.Equal("New ball unlocked!", TextOf("LootText"));
        Assert.Equal($"skin{unlocked[0]:00}", SpriteOf("LootImage"));
        Assert.True(Badge("SkinsButton"));

        for (int i = 1; i < 28; i++)
        {
            // Giving every skin a value of 2 leaves no unowned skin, so the next box can only
            // report a duplicate.
            PlayerPrefs.SetInt("skin" + i, 2);
        }
        PlayerPrefs.SetInt("LootboxCount", 1);
        Program.Click("Lootbox");
        Engine.Wait(2f);
        Assert.Equal("Duplicate!", TextOf("LootText"));
    }

    [Fact]
    public void OnlyUnlockedSkinsCanBeChosenAndTheBallWearsTheChosenOne()
    {
        PlayerPrefs.SetInt("skin5", 1);
        Load(1);
        Program.Click("SkinsButton");
        Assert.Equal("skin05", SpriteOf("skin5"));
        Assert.True(Badge("skin5"));
        // A locked skin shows the "mistery" sprite, and clicking it returns false.
        Assert.Equal("mistery", SpriteOf("skin6"));
        Assert.False(Program.Click("skin6"));

        Assert.True(Program.Click("skin5"));
        Assert.Equal(5, PlayerPrefs.GetInt("Skin"));
        // Picking skin 5 saves it as the chosen Skin and changes its own key from 1 to 2. It also
        // closes the Skins panel.
        Assert.Equal(2, PlayerPrefs.GetInt("skin5"));
        Assert.Null(Find("Skins"));
        Assert.Equal("skin05ball", SpriteOf("BallMenu"));
        Load(2);
        Assert.Equal("skin05ball", SpriteOf("Ball"));
    }

    [Fact]
    public void ChosenThemeColoursThePanelNowAndOnTheNextLoad()
    {
        // Blue comes last, so each of the three other colours is tested against a different
        // previous theme.
        foreach (string colour in new[] { "Green", "Orange", "Purple", "Blue" })
        {
            Load(1);
            Program.Click("SettingsButton");
            Program.Click("ThemesButton");
            Program.Click(colour);
            Assert.Equal(colour.ToLower(), SpriteOf("Panel"));
            Assert.Null(Find("Themes"));
            Load(1);
            Assert.Equal(colour.ToLower(), SpriteOf("Panel"));
        }
    }

    [Fact]
    public void SettingsOpenCloseAndToggleSoundAndVibration()
    {
        Load(1);
        Program.Click("SettingsButton");
        Assert.Equal("soundON", SpriteOf("Sounds"));
        Assert.Equal("vibrationON", SpriteOf("Vibrations"));
        Assert.NotNull(Find("ThemesButton"));

        Program.Click("Sounds");
        Program.Click("Vibrations");
        Assert.Equal("soundOFF", SpriteOf("Sounds"));
        // Sound off sets the listener volume to 0. Vibration off stores 0 under "vibration", which
        // stays after the panel closes and reopens.
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal("vibrationOFF", SpriteOf("Vibrations"));
        Assert.Equal(0, PlayerPrefs.GetInt("vibration"));
        Program.Click("Sounds");
        Assert.Equal("soundON", SpriteOf("Sounds"));
        Assert.Equal(1f, AudioListener.volume);

        Program.Click("SettingsButton");
        // The panel needs 0.4 seconds after the second click before its buttons are gone.
        Engine.Wait(0.4f);
        Assert.Null(Find("Sounds"));
        Assert.Null(Find("Vibrations"));
        Assert.Null(Find("ThemesButton"));
        Program.Click("SettingsButton");
        Assert.Equal("vibrationOFF", SpriteOf("Vibrations"));
    }

    [Fact]
    public void MoreGamesOpensItsLinksGoesBackAndLosesItsBadge()
    {
        Load(1);
        Assert.True(Badge("MoreGames"));
        Program.Click("MoreGames");
        Assert.Equal(4, Scene);
        foreach (string link in new[] { "Bunners", "Donate", "Facebook", "Youtube", "Instagram" })
        {
            Program.Click(link);
        }
        // Each of the five links writes one OpenURL line with an https address.
        Assert.Equal(5, output.ToString().Split('\n').Count(line => line.StartsWith("OpenURL: https://")));
        Assert.Contains("OpenURL: https://www.facebook.com/ExampleStudio/", output.ToString());

        Program.Click("Back");
        Assert.Equal(1, Scene);
        Engine.RunFrame();
        Assert.False(Badge("MoreGames"));
    }

    [Fact]
    public void ExitClosesTheOpenPanelAndHidesItselfAndAButtonDimsWhileItsPanelIsClosed()
    {
        Load(1);
        Button skinsButton = Find("SkinsButton").GetComponent<Button>();
        // Before its panel opens the button's normal colour has this reduced alpha. While the
        // panel is open the alpha is 1.
        Assert.Equal(0.43137255f, skinsButton.colors.normalColor.a);
        Program.Click("SkinsButton");
        Assert.NotNull(Find("Skins"));
        Assert.Equal(1f, skinsButton.colors.normalColor.a);

        Program.Click("Exit");
        Assert.Null(Find("Skins"));
        Assert.Null(Find("Exit"));
        Assert.Equal(0.43137255f, skinsButton.colors.normalColor.a);

        // Exit appears again whenever another panel opens, and it closes that panel too.
        Program.Click("LootButton");
        Assert.NotNull(Find("Exit"));
        Program.Click("Exit");
        Assert.Null(Find("Loot"));
        Assert.Null(Find("Exit"));
    }
}
