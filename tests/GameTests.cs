/*
 * Drives the example's scenes end to end. Each test loads scenes, feeds Host command lines that
 * run 0.02 s frames, and then reads objects, texts, sprites, materials and saved ints. The
 * constructor points PlayerPrefs at a new temp file, which drops any cached values, and
 * re-registers the builders, and Dispose deletes that file. Open loads a scene and runs one frame,
 * so every component's Start has run before the asserts. Engine and PlayerPrefs are static, so the
 * tests rely on xUnit running the tests of one class one after another.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each job through the example's scene builders and commands, with the stand-in's frames; then
/// the rules the jobs rest on.
/// </summary>
public class GameTests : IDisposable
{
    /// <summary>
    /// Each test gets its own instance and so its own file name, which starts out absent, so every
    /// saved int reads 0.
    /// </summary>
    private readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");

    public GameTests()
    {
        PlayerPrefs.Path = prefs;
        // Left null so that loading scenes prints nothing, because the console test expects its
        // first lines to be Host's messages.
        Engine.SceneStarted = null;
        Scenes.Register();
    }

    public void Dispose()
    {
        File.Delete(prefs);
    }

    private static string Scene => Application.loadedLevelName;

    private static void Run(params string[] commands)
    {
        foreach (var command in commands)
        {
            Host.Execute(command);
        }
    }

    // Builds the scene and runs its first frame, so that its Start has run.
    private static void Open(string scene)
    {
        Engine.Load(scene);
        Run("wait 0.02");
    }

    private static GameObject Find(string name) => Engine.Objects.First(o => o.name == name);

    private static string Text(string name) => Find(name).GetComponent<Text>().text;

    private static string Sprite(string name)
    {
        var image = Find(name).GetComponent<Image>();
        // An override sprite wins over the base sprite, as in Host's show command, and with
        // neither set this throws.
        return (image.overrideSprite ?? image.sprite).name;
    }

    private static string Material(string name) => Find(name).GetComponent<MeshRenderer>().material.name;

    /// <summary>
    /// The keys are in the order the menu's four texts show them: crossbar, top bins, freekick,
    /// then freekick top bins.
    /// </summary>
    private static void HighScores(int cbhs, int tbhs, int fkhs, int fths)
    {
        PlayerPrefs.SetInt("cbhs", cbhs);
        PlayerPrefs.SetInt("tbhs", tbhs);
        PlayerPrefs.SetInt("fkhs", fkhs);
        PlayerPrefs.SetInt("fths", fths);
    }

    [Fact]
    public void OpeningHoldsIntroTwoSecondsThenSnimThreeThenOpensTheTutorial()
    {
        Engine.Load("intro");
        // "wait 2" is 100 frames and leaves intro still playing, and the switch shows after one
        // more frame. Snim likewise holds through 150 frames.
        Run("wait 2");
        Assert.Equal("intro", Scene);
        Run("wait 0.02");
        Assert.Equal("snim", Scene);
        Run("wait 3");
        Assert.Equal("snim", Scene);
        Run("wait 0.02");
        Assert.Equal("tut", Scene);
    }

    [Fact]
    public void TutorialCountsThreeTapsDownThenOpensMain()
    {
        Open("tut");
        Assert.Equal("tutorial0", Sprite("tutorial"));
        Assert.Equal("Tap x3 to continue", Text("ContinueText"));
        // The tap runs its own frame and the wait one more before the text is read. The second of
        // the next two taps ends its frame with the switch to main, so no wait is needed.
        Run("tap", "wait 0.02");
        Assert.Equal("Tap x2 to continue", Text("ContinueText"));
        Run("tap", "tap");
        Assert.Equal("main", Scene);
    }

    [Fact]
    public void MainMenuShowsSavedHighScoresSpinsAndOpensEachScene()
    {
        PlayerPrefs.SetInt("tbhs", 7);
        Open("main");
        var texts = new[] { "crossbarHighText", "topBinsHighText", "freekickHighText", "freekickTopBinsHighText" };
        Assert.Equal(new[] { "0", "7", "0", "0" }, texts.Select(Text));
        var display = Find("display").transform;
        // 0.46 s is 23 frames, and the right axis's z is exactly 0 then and negative five frames
        // later.
        Run("wait 0.46");
        Assert.Equal(0f, display.right.z);
        Run("wait 0.1");
        Assert.True(display.right.z < 0);

        var buttons = new[] { ("LoadCrossbar", "cbc"), ("LoadTopBins", "tbc"), ("freekick", "fkc"), ("fktopbins", "fktbc"), ("locker", "locker"), ("LoadTutorial", "tut") };
        foreach (var (button, scene) in buttons)
        {
            // Main is reopened each time because every press leaves it, and the wait lets the
            // queued load happen at the frame's end.
            Open("main");
            Run("press " + button, "wait 0.02");
            Assert.Equal(scene, Scene);
        }
    }

    [Fact]
    public void ChallengeStartSelectsTheGameAndMovesGoalAndWallOnlyOnceTheRunHasAPoint()
    {
        var challenges = new[] { ("cbc", 1), ("tbc", 2), ("fkc", 3), ("fktbc", 4) };
        foreach (var (scene, game) in challenges)
        {
            Open(scene);
            // With a score of 0 the goal and wall stay where the builder put them, and a run with
            // points moves them within the ranges below.
            Assert.Equal(game, PlayerPrefs.GetInt("game"));
            Assert.Equal("0", Text("ScoreText"));
            Assert.Equal(0f, Find("goal").transform.position.x);
            Assert.Equal(-15f, Find("wall").transform.localPosition.x);
        }

        PlayerPrefs.SetInt("score", 4);
        Open("cbc");
        Assert.Equal("4", Text("ScoreText"));
        Assert.InRange(Find("goal").transform.position.x, -9.9f, 10f);
        Assert.InRange(Find("wall").transform.localPosition.x, -19.9f, -12f);
    }

    [Fact]
    public void AimingOrbitsAndLeansTheBootRoundTheBallAndColoursThePower()
    {
        Open("cbc");
        var shoe = Find("boot").transform;
        Run("slide OrbitSlider 0.5", "wait 1");
        Assert.Equal(-0.5, shoe.position.x, 2);
        Run("slide OrbitSlider 1.5", "wait 1");
        Assert.Equal(0, shoe.position.x, 2);
        Run("slide OrbitSlider 1", "slide lean 1.5", "wait 0.5");
        Assert.Equal(0.17, shoe.position.y, 2);
        Run("slide lean 0.5", "wait 0.5");
        Assert.Equal(0, shoe.position.y, 2);
        Run("slide lean 1", "wait 1");
        // With lean back at 1, the boot is back at its built depth of z = -1.
        Assert.Equal(-1, shoe.position.z, 2);

        var indicator = Find("PowerIndicator").GetComponent<Image>();
        foreach (var (power, colour) in new[] { (40, Color.red), (12, Color.white), (30, Color.yellow) })
        {
            Run("slide PowerSlider " + power, "wait 0.02");
            Assert.Equal(colour, indicator.color);
        }
    }

    [Fact]
    public void ShotFliesCurvesScoresAndReloadsWithTheScore()
    {
        Open("cbc");
        var ball = Find("ball").transform;
        Run("slide PowerSlider 20", "slide CurveSlider 3", "press shoot", "wait 0.1");
        // Power 20 over 0.1 s, which is five frames, gives 20 × 0.02 × 5 = 2 along z with no
        // sideways drift yet. The curve shows only after 0.2 s more.
        Assert.Equal(2, ball.position.z, 3);
        Assert.Equal(0, ball.position.x, 3);
        Assert.Equal(3000f, Find("main").transform.localPosition.x);
        Run("wait 0.2");
        Assert.True(ball.position.x > 0.1);

        // Hits run without a frame, so the result sprite, its position and the saved score change
        // at once.
        Run("hit win");
        Assert.Equal("score", Sprite("win"));
        Assert.Equal(0f, Find("win").transform.localPosition.x);
        Assert.Equal(1, PlayerPrefs.GetInt("score"));
        Run("wait 2", "wait 0.02");
        Assert.Equal("1", Text("ScoreText"));
    }

    [Fact]
    public void FirstHitDecidesTheShotAndLaterHitsCountNothing()
    {
        // Only the first hit counts: the goal and one give 1 point, two gives 2 and tree gives 3.
        // The following tree and wall hits add nothing.
        foreach (var (tag, points) in new[] { ("win", 1), ("one", 1), ("two", 2), ("tree", 3) })
        {
            PlayerPrefs.SetInt("score", 0);
            Open("fktbc");
            Run("hit " + tag, "hit tree", "hit wall");
            Assert.Equal(points, PlayerPrefs.GetInt("score"));
        }
    }

    [Fact]
    public void RunEndsOnAMissAfterASecondOnTheWallAtOnceAndFiveSecondsAfterAShotWithNoHit()
    {
        PlayerPrefs.SetInt("score", 2);
        Open("fkc");
        // A miss acts after 1 s. After 49 frames the score is still 2, and the 50th frame ends the
        // run, saving 2 as the freekick high score and resetting the score to 0.
        Run("hit miss", "wait 0.98");
        Assert.Equal(2, PlayerPrefs.GetInt("score"));
        Run("wait 0.02");
        Assert.Equal("miss", Sprite("win"));
        Assert.Equal(0, PlayerPrefs.GetInt("score"));
        Assert.Equal(2, PlayerPrefs.GetInt("fkhs"));
        // The miss sprite stays about 2 s more, and then the override is cleared.
        Run("wait 1.98");
        Assert.Equal("miss", Sprite("win"));
        Run("wait 0.04");
        Assert.Null(Find("win").GetComponent<Image>().overrideSprite);

        Run("hit wall");
        Assert.Equal("miss", Sprite("win"));

        Open("fkc");
        // A shot with no hit shows the miss after 5 s: nothing at 249 frames, and the miss at the
        // 250th.
        Run("press shoot", "wait 4.98");
        Assert.Null(Find("win").GetComponent<Image>().overrideSprite);
        Run("wait 0.02");
        Assert.Equal("miss", Sprite("win"));

        var camera = Find("camera").GetComponent<Camera>();
        Run("hit cam");
        Assert.False(camera.enabled);
        Run("hit cam");
        Assert.True(camera.enabled);
    }

    [Fact]
    public void MissIsCancelledByAScoreWithinTheSecond()
    {
        Open("cbc");
        // The score comes 0.5 s after the miss, and the waits add up to 1.1 s in all. The point is
        // kept, so the pending miss does not end the run.
        Run("hit miss", "wait 0.5", "hit one", "wait 0.6");
        Assert.Equal(1, PlayerPrefs.GetInt("score"));
        Assert.Equal("score", Sprite("win"));
    }

    [Fact]
    public void HighScoreIsSavedOnlyForTheSelectedGameAndOnlyWhenBeaten()
    {
        PlayerPrefs.SetInt("fkhs", 5);
        PlayerPrefs.SetInt("score", 3);
        // 3 does not beat the saved 5, so fkhs stays 5. 6 beats it below, and the other games'
        // high scores stay 0.
        Open("fkc");
        Run("hit wall");
        Assert.Equal(5, PlayerPrefs.GetInt("fkhs"));

        PlayerPrefs.SetInt("score", 6);
        Open("fkc");
        Run("hit wall");
        Assert.Equal(6, PlayerPrefs.GetInt("fkhs"));
        Assert.Equal(0, PlayerPrefs.GetInt("cbhs") + PlayerPrefs.GetInt("tbhs") + PlayerPrefs.GetInt("fths"));
    }

    [Fact]
    public void BackSavesABeatenHighScoreAndKeepsTheRunningScore()
    {
        PlayerPrefs.SetInt("score", 4);
        Open("tbc");
        Run("press back", "wait 0.02");
        Assert.Equal("main", Scene);
        Assert.Equal(4, PlayerPrefs.GetInt("tbhs"));
        Assert.Equal(4, PlayerPrefs.GetInt("score"));
    }

    [Fact]
    public void LockerResetsHighScoresToFiftyAndOpensTheBootRoom()
    {
        Open("locker");
        Run("press ResetHighScores", "press LoadBootRoom", "wait 0.02");
        Assert.Equal("bootroom", Scene);
        Assert.Equal(new[] { 50, 50, 50, 50 }, new[] { "cbhs", "tbhs", "fkhs", "fths" }.Select(PlayerPrefs.GetInt));
    }

    [Fact]
    public void BootRoomBrowsesWithWrapFromTheEquippedBootAndEquipsOnlyUnlockedOnes()
    {
        // These equal boot 2's thresholds in the table below, so boots 0 to 2 are unlocked and
        // boot 3, which needs 20, 10, 20 and 50, is not.
        HighScores(10, 5, 10, 25);
        PlayerPrefs.SetInt("bt", 2);
        Open("bootroom");
        Assert.Equal("boot2", Material("boot"));
        Assert.Equal("equipped", Sprite("buut"));

        // From boot 2, next shows boot 3, which is locked, so select leaves bt at 2.
        Run("press NextBoot", "press select", "wait 0.02");
        Assert.Equal("boot3", Material("boot"));
        Assert.Equal("locked", Sprite("buut"));
        Assert.Equal("score 20 pts in crossbar and freekick challenge", Text("PrimaryDescription"));
        Assert.Equal(2, PlayerPrefs.GetInt("bt"));

        Run("press NextBoot", "wait 0.02");
        Assert.Equal("boot0", Material("boot"));
        Assert.Equal("unlocked", Sprite("buut"));
        Assert.Equal("This Boot is free", Text("PrimaryDescription"));

        // Three steps back from boot 0 wrap through 3 and 2 to 1, which is unlocked and so gets
        // equipped.
        Run("press PreviousBoot", "press PreviousBoot", "press PreviousBoot", "press select", "wait 0.02");
        Assert.Equal("boot1", Material("boot"));
        Assert.Equal("equipped", Sprite("buut"));
        Assert.Equal(1, PlayerPrefs.GetInt("bt"));
    }

    [Fact]
    public void EachBootUnlocksOnlyWhenAllFourThresholdsAreMet()
    {
        var thresholds = new[] { new[] { 5, 2, 5, 10 }, new[] { 10, 5, 10, 25 }, new[] { 20, 10, 20, 50 } };
        for (var boot = 1; boot <= 3; boot++)
        {
            for (var shortOne = -1; shortOne < 4; shortOne++)
            {
                // A shortOne of -1 leaves every score exactly at its threshold, and 0 to 3 lowers
                // that one score by 1. For example, boot 2 with shortOne 3 saves 10, 5, 10 and 24
                // and must stay locked.
                var h = thresholds[boot - 1].Select((score, i) => i == shortOne ? score - 1 : score).ToArray();
                HighScores(h[0], h[1], h[2], h[3]);
                // Starting on the boot below means that one NextBoot shows the boot under test.
                PlayerPrefs.SetInt("bt", boot - 1);
                Open("bootroom");
                Run("press NextBoot", "wait 0.02");
                Assert.Equal(shortOne < 0 ? "unlocked" : "locked", Sprite("buut"));
                Run("press select", "wait 0.02");
                Assert.Equal(shortOne < 0 ? boot : boot - 1, PlayerPrefs.GetInt("bt"));
            }
        }
    }

    [Fact]
    public void EquippedBootIsWornInTheLockerAndTheChallenges()
    {
        PlayerPrefs.SetInt("bt", 3);
        Open("locker");
        Assert.Equal("boot3", Material("boot"));
        Open("tbc");
        Assert.Equal("boot3", Material("boot"));
    }

    [Fact]
    public void HighScoresAndEquippedBootSurviveARestart()
    {
        Open("locker");
        // The first of the two frames ends by loading the boot room, and the second runs its
        // Start. The reset scores of 50 meet boot 1's thresholds, so next and select equip boot 1.
        Run("press ResetHighScores", "press LoadBootRoom", "wait 0.04", "press NextBoot", "press select");

        // A restart reads the file afresh.
        PlayerPrefs.Path = prefs;
        Open("main");
        Assert.Equal("50", Text("freekickTopBinsHighText"));
        Open("locker");
        Assert.Equal("boot1", Material("boot"));
    }

    [Fact]
    public void HostSaysWhatItCannotDoAndShowsTheScene()
    {
        var output = new StringWriter();
        var original = Console.Out;
        Console.SetOut(output);
        try
        {
            Open("main");
            // Main has no slider or method named nothing and no trigger tagged win, so four
            // commands each print a message before show.
            Run("jump", "slide nothing 1", "press nothing", "hit win", "show");
        }
        finally
        {
            Console.SetOut(original);
        }
        var lines = output.ToString().Split(Environment.NewLine);
        Assert.Equal(new[] { "unknown command: jump", "no slider named nothing", "no button calls nothing", "no trigger tagged win", "playing main" }, lines.Take(5));
        // Positions and axes print with two decimals through Vector3.ToString.
        Assert.Contains("  crossbarHighText: position (0.00, 0.00, 0.00) right (1.00, 0.00, 0.00) text \"0\"", lines);
    }
}
