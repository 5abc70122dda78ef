using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test types its commands at the example, as a user would at the start command, and reads what it prints.
public class GameTests
{
    static GameTests()
    {
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:8766");
        // The first argument is the port and the rest are GameName=mix pairs. Wait returns once
        // the server listens, and nothing stops it, so it serves every test in the process.
        AdsConfig.Serve("8766", "Game=1", "A=0", "B=1", "C=2", "D=3", "E=4", "F=5", "G=6", "H=7").StartAsync().Wait();
    }

    // One run of the program; PlayerPrefs start as given, or as the last run left them when prefs is null.
    static string[] Run(string commands, string prefs = "")
    {
        // An empty string writes an empty file, which Load reads as no keys, so each test starts
        // with no prefs unless it passes some.
        if (prefs != null) File.WriteAllText("PlayerPrefs.txt", prefs);
        OBRETOAdsStatic.OBRETOAds = null; // as in a new process
        var output = new StringWriter();
        // Console.Out is not set back, so later prints from Program.Command or Engine.Frame still
        // go to this writer. The ads theory swaps in its own writer to count only its own lines.
        Console.SetOut(output);
        Program.Run(new StringReader(commands));
        return Lines(output);
    }

    /// <summary>
    /// TrimEntries strips a trailing '\r' from each line, so an exact match such as "Promotion"
    /// works with either line ending.
    /// </summary>
    static string[] Lines(StringWriter output) => output.ToString().Split('\n', StringSplitOptions.TrimEntries);

    /// <summary>
    /// Only one key is active at a time, and Program's enter command skips a target that is not
    /// active in the hierarchy. Entering all four therefore reaches exactly the active one.
    /// </summary>
    const string EnterActiveKey = "enter Player key1\nenter Player key2\nenter Player key3\nenter Player key4\n";

    [Fact]
    public void MenuLoadStartsAnalyticsAndShowsThePromotionOnEveryThirdLoadAcrossRuns()
    {
        string[] first = Run("show");
        Assert.Contains("Analytics: session start", first);
        Assert.Contains("Analytics: screen Ana menu", first);
        Assert.Contains("Promotion", first);
        // Prefs carry over from the first run. Play loads the game, and moving the chaser onto the
        // player brings the menu back within the second, so this run holds the second and third
        // menu loads. The promotion shows on loads 1 and 4 only.
        string[] secondAndThird = Run("click Play\nmove Chaser 0 0 0\nwait 1\nshow", null);
        Assert.Equal(2, secondAndThird.Count(l => l == "Analytics: screen Ana menu"));
        Assert.DoesNotContain("Promotion", secondAndThird);
        Assert.Contains("Promotion", Run("show", null));
    }

    [Fact]
    public void PromotionPanelClosesByItsXOrItsCloseButtonAndOpensTheStore()
    {
        string[] tapped = Run("tap x\nshow\nclick Store");
        Assert.DoesNotContain("Promotion", tapped);
        // This is the collection overload, so it checks for a line equal to "x". Such a line is
        // the show line of the close object, which must no longer be active.
        Assert.DoesNotContain("x", tapped);
        Assert.Contains("Application.OpenURL https://play.google.com/store/apps/details?id=com.examplestudio.HorrorCity", tapped);
        Assert.DoesNotContain("Promotion", Run("click Close\nshow"));
    }

    [Fact]
    public void LinkButtonsOpenTheirPageOnceATapOnATouchsFirstFrameOnly()
    {
        // The two Stationary touches land on the centres of Desert (100, 60) and Website (400,
        // 60). They must add no URL, so the list holds exactly the three taps and the Site click.
        string[] output = Run("tap Desert\ntap Facebook\ntap Website\ntouch Stationary 100 60\ntouch Stationary 400 60\nclick Site");
        Assert.Equal(new[] {
            "Application.OpenURL https://play.google.com/store/apps/details?id=com.examplestudio.horrordesert",
            "Application.OpenURL http://www.facebook.com/ExampleStudioPage",
            "Application.OpenURL http://www.examplestudio.example/",
            "Application.OpenURL http://www.examplestudio.example/games" }, output.Where(l => l.StartsWith("Application.OpenURL")));
    }

    [Theory]
    [InlineData("A", "interstitial interstitial interstitial")]
    [InlineData("B", "defaultZone defaultZone defaultZone")]
    [InlineData("C", "defaultZone interstitial defaultZone")]
    [InlineData("D", "interstitial defaultZone interstitial")]
    [InlineData("E", "rewardedVideoZone rewardedVideoZone rewardedVideoZone")]
    [InlineData("F", "rewardedVideoZone interstitial rewardedVideoZone")]
    [InlineData("G", "interstitial rewardedVideoZone interstitial")]
    [InlineData("H", "")]
    public void FullScreenAdsFollowTheMixTheServerRepliesForTheGame(string gameName, string shown)
    {
        // This leaves the menu scene loaded. The test then renames the game, asks for three
        // full-screen ads with one frame each, and keeps the last word of each "shows" line. For
        // example, "Unity Ads shows defaultZone" gives defaultZone and "AdMob shows interstitial"
        // gives interstitial.
        Run("wait 0.1");
        OBRETOAds ads = GameObject.Find("OBRETOAds").GetComponent<OBRETOAds>();
        ads.GameName = gameName;
        var output = new StringWriter();
        Console.SetOut(output);
        for (int i = 0; i < 3; i++)
        {
            ads.TamSayfaReklam();
            Engine.Frame();
        }
        Assert.Equal(shown, string.Join(" ", Lines(output).Where(l => l.Contains(" shows ")).Select(l => l.Split(' ').Last())));
    }

    [Fact]
    public void TheFirstAdsObjectOutlivesMenuReloadsAndLaterCopiesShowNoAd()
    {
        string[] output = Run("click Play\nmove Chaser 0 0 0\nwait 1\nshow");
        Assert.Equal(2, output.Count(l => l == "Analytics: screen Ana menu"));
        Assert.Single(output, "Unity Ads shows defaultZone");
        // Assert.Single with a value counts equal lines. After the second menu load, show must
        // list only one object named OBRETOAds.
        Assert.Single(output, "OBRETOAds");
        Assert.Same(GameObject.Find("OBRETOAds").GetComponent<OBRETOAds>(), OBRETOAdsStatic.OBRETOAds);
    }

    [Fact]
    public void RoundClockCountsWholeSecondsWithOneOfFourKeysActive()
    {
        // 2.5 s is 125 frames. The clock text shows whole seconds, "time : 2", and exactly one
        // show line starts with "key".
        string[] output = Run("click Play\nwait 2.5\nshow");
        Assert.Contains("Analytics: screen Oyun", output);
        Assert.Contains("Time \"time : 2\"", output);
        Assert.Contains("BestTime \"best time : 0\"", output);
        Assert.Single(output, l => l.StartsWith("key"));
    }

    [Fact]
    public void FinishKeepsTheLowerBestTimeStopsTheClockAndOffersTryAgainAndQuit()
    {
        // Trace: the first round waits 3.1 s, giving time 3 and best 3. The following "wait 2"
        // must not move the clock. The second round gives time 1 and best 1. The third gives time
        // 2, and best stays 1. The last show is never read, because Run stops reading once Quit
        // sets quitting. Save still runs after the loop, so the file holds yuksekskor=1.
        string[] output = Run("click Play\nwait 3.1\n" + EnterActiveKey + "wait 2\nshow\n"
            + "tap TryAgain\nwait 1.5\n" + EnterActiveKey + "show\n"
            + "tap TryAgain\nwait 2.5\n" + EnterActiveKey + "show\ntap Quit\nshow");
        Assert.Equal(new[] { "best time : 3", "best time : 1", "best time : 1" }, output.Where(l => l.StartsWith("BestTime")).Select(l => l.Split('"')[1]));
        Assert.Equal(new[] { "time : 3", "time : 1", "time : 2" }, output.Where(l => l.StartsWith("Time")).Select(l => l.Split('"')[1]));
        Assert.Equal(3, output.Count(l => l == "FinishMenu"));
        Assert.Contains("Application.Quit", output);
        Assert.Contains("yuksekskor=1", File.ReadAllLines("PlayerPrefs.txt"));
    }

    [Fact]
    public void FinishMenuTextsDoNothingWhileTheMenuIsHidden()
    {
        // The hidden texts must ignore the taps, so the clock keeps running. 55 frames, plus 4 tap
        // frames, plus 50 frames is about 2.18 s, shown as "time : 2".
        string[] output = Run("click Play\nwait 1.1\ntap TryAgain\ntap Quit\nwait 1\nshow");
        Assert.DoesNotContain("Application.Quit", output);
        Assert.Contains("Time \"time : 2\"", output);
    }

    [Fact]
    public void CaughtWithinOneUnitScreamsOnceAndLoadsTheMenuHalfASecondLater()
    {
        // At 1.5 units there is no scream within a second. At 0.5 units the scene is still 1 after
        // 0.4 s and back to 0 after 0.2 s more, so the menu loads between 0.4 and 0.6 s.
        Assert.DoesNotContain("AudioSource plays scream", Run("click Play\nmove Chaser 1.5 0 0\nwait 1"));
        string[] output = Run("click Play\nmove Chaser 0.5 0 0\nwait 0.4");
        Assert.Equal(1, Application.loadedLevel);
        Program.Command("wait 0.2");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Single(output, "AudioSource plays scream");
    }

    [Fact]
    public void SkillClickSlowsTheChaserForFourSecondsThenTheButtonGoes()
    {
        // The first click is at 0 s and the second at 2 s. At 3.9 s the slowdown is still on, and
        // at 4.1 s it is off and the button is gone. The second click therefore did not restart
        // the 4 s.
        Run("click Play\nclick Skill\nwait 2\nclick Skill\nwait 1.9"); // a second click in the 4 s is no use
        Assert.Equal(1, PlayerPrefs.GetFloat("zombihiziazal"));
        Program.Command("wait 0.2");
        Assert.Equal(0, PlayerPrefs.GetFloat("zombihiziazal"));
        Assert.Null(GameObject.Find("Skill"));
    }

    [Theory]
    [InlineData("zombiacik=1", true)]
    [InlineData("zombiacik=0", false)]
    public void SkillTapWorksOnlyWhileZombiacikIsOne(string prefs, bool used)
    {
        Run("click Play\ntouch Began 700 60", prefs);
        Assert.Equal(used ? 1 : 0, PlayerPrefs.GetFloat("zombihiziazal"));
        // 210 frames of 0.02 s are 4.2 s, longer than the 4 s effect. The held touch must still
        // count as one use.
        for (int frames = 0; frames < 210; frames++) Program.Command("touch Stationary 700 60"); // held past the 4 s: one use
        Program.Command("wait 0.1");
        Assert.Equal(0, PlayerPrefs.GetFloat("zombihiziazal"));
        Assert.Equal(used, GameObject.Find("Skill") == null);
    }

    [Theory]
    [InlineData(10, true)]
    [InlineData(340, true)]
    [InlineData(90, false)]
    [InlineData(300, false)]
    public void TouchpadMovesOnlyWhileThePlayerIsNearLevelAndGlidesToZeroAfterTheLift(float pitch, bool moves)
    {
        // Pitch 340 is near level the other way, and 90 and 300 are not. The Moved touch is 50 px
        // right of the Began touch. The pad is expected to give 0.45, then 0.405 (nine tenths of
        // that) in the frame of the lift, and exactly 0 a second later.
        Run($"click Play\ntilt Player {pitch}\ntouch Began 400 200\ntouch Moved 450 200");
        CNTouchpad pad = GameObject.Find("Touchpad").GetComponent<CNTouchpad>();
        Assert.Equal(moves ? 1 : 0, PlayerPrefs.GetFloat("izinvar"));
        Assert.Equal(moves ? 0.45 : 0, pad.CurrentAxisValues.x, 4);
        Program.Command("touch Ended 450 200");
        Assert.Equal(moves ? 0.405 : 0, pad.CurrentAxisValues.x, 4);
        Program.Command("wait 1");
        Assert.Equal(0, pad.CurrentAxisValues.x);
    }
}
