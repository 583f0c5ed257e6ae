using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test loads the scene with the example's loader and drives it as a user does, with taps and
/// frames. What reaches the Android activity is read from the log on standard output.
/// </summary>
public class GameTests
{
    private readonly StringWriter log = new StringWriter();
    private readonly Scan scan;

    public GameTests()
    {
        // Output is redirected before the scene loads, so every log line from this test's scene,
        // including the Java calls, lands in this test's own writer.
        Console.SetOut(log);
        scan = Scene.Load();
        // 1/30 s rounds to exactly one frame, which delivers the queued native messages and calls
        // each active behaviour's Start and Update once before any tap.
        Player.Run(1f / 30);
    }

    private static void Send(string objectName, string methodName, string value = null)
    {
        // Find skips inactive objects, so sending to a hidden object throws a
        // NullReferenceException instead of reaching it.
        GameObject.Find(objectName).SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
    }

    private static bool Shown(string objectName)
    {
        // Reads false both for an inactive object and for a destroyed one, since Destroy removes
        // it from the list Find searches.
        return GameObject.Find(objectName) != null;
    }

    private bool AskedActivityFor(string method)
    {
        // The trailing newline makes the whole logged method name match, so a name that is only a
        // prefix of a logged one does not count.
        return log.ToString().Contains("currentActivity." + method + "\n");
    }

    [Fact]
    public void StartHidesThePanelAndAsksForAnAd()
    {
        Send("Scan", "StartButtonOnClick");

        Assert.False(Shown("StartPanel"));
        Assert.True(AskedActivityFor("Ad2Func"));
    }

    [Fact]
    public void ScanShowsTheFieldAndEndsOnAnEvenPassWithTheRescanButton()
    {
        int gamesBefore = PlayerPrefs.GetInt("GameNumber");
        Send("Scan", "scanNow");
        // Runs one second at a time until the rescan button shows; the cap of 300 passes stops a
        // scan that never ends.
        for (int second = 0; second < 300 && !Shown("scanAgain"); second++)
        {
            Player.Run(1);
        }

        Assert.True(Shown("scanAgain"));
        // The readout is split around the unit and field heading; a strength below 1 expects the
        // first label and 1 up to 2.5 the second, so 1.7 expects the middle one.
        string[] emf = scan.emfText.text.Split("毫高斯\n磁场: ");
        float strength = float.Parse(emf[0].Substring("磁场强度: ".Length));
        Assert.Equal(strength < 1 ? "虚弱" : strength < 2.5f ? "中等" : "强壮", emf[1]);
        int games = PlayerPrefs.GetInt("GameNumber");
        Assert.True(games > gamesBefore && games % 2 == 0);
        Assert.All(scan.ghost, ghost => Assert.False(ghost.activeSelf));
        Assert.Equal("点击再次扫描", scan.scanningText.text);
        Assert.Equal(1.85f, Time.timeScale);
        Assert.True(AskedActivityFor("Ad2Func"));

        Send("Scan", "scanAgainButton");
        Assert.False(Shown("scanAgain"));
        Assert.Equal("扫描中...", scan.scanningText.text);
    }

    [Fact]
    public void TappedGhostKeepsOneConsistentPickUntilCleared()
    {
        GhostClick ghost = scan.ghost[0].GetComponent<GhostClick>();
        // Ghost1 is made inactive, and Send finds only active objects, so it is switched on first.
        scan.ghost[0].SetActive(true);
        int closes = GhostClick.countClicks;

        Send("Ghost1", "OnMouseDown");
        string[] first = PanelTexts(ghost);
        AssertOnePick(ghost, first);
        Assert.True(Shown("ghostClickPanel"));
        Assert.Equal(0f, Time.timeScale);

        // A second tap with nothing cleared must show the same three texts.
        Send("Ghost1", "OnMouseDown");
        Assert.Equal(first, PanelTexts(ghost));

        Send("Ghost1", "closePanel");
        Assert.False(Shown("ghostClickPanel"));
        Assert.Equal(1.85f, Time.timeScale);
        Assert.Equal(closes + 1, GhostClick.countClicks);

        HashSet<string> names = new HashSet<string>();
        // Each round clears the pick and taps again; more than one name over 200 rounds shows the
        // pick varies.
        for (int pick = 0; pick < 200; pick++)
        {
            Send("Ghost1", "clearValues");
            Send("Ghost1", "OnMouseDown");
            AssertOnePick(ghost, PanelTexts(ghost));
            names.Add(ghost.ghostNameText.text);
        }
        Assert.True(names.Count > 1);
    }

    private static string[] PanelTexts(GhostClick ghost)
    {
        return new[] { ghost.ghostNameText.text, ghost.descriptionText.text, ghost.dangerText.text };
    }

    // Name, description and danger come from one index of one list, or are the unknown ghost's.
    private static void AssertOnePick(GhostClick ghost, string[] texts)
    {
        // The name is looked up in both lists, and the index found decides which description and
        // danger value must go with it.
        int common = Array.IndexOf(ghost.commonGhostNames, texts[0]);
        int rare = Array.IndexOf(ghost.rareGhostNames, texts[0]);
        if (common >= 0)
        {
            Assert.Equal(new[] { texts[0], ghost.commonGhostDescription[common], "危险: " + ghost.commonGhostDanger[common] + "/10" }, texts);
        }
        else if (rare >= 0)
        {
            Assert.Equal(new[] { texts[0], ghost.rareGhostDescription[rare], "危险: " + ghost.rareGhostDanger[rare] + "/10" }, texts);
        }
        else
        {
            Assert.Equal(new[] { "未知", "??? - 未知\n无法解析.\n\n一些鬼魂尚未确定", "?/10" }, texts);
        }
    }

    [Fact]
    public void ReadoutsShowFiveRowsOfSymbolsAndFourCoordinates()
    {
        // Three seconds are 90 frames, so the repeating readouts have been written by now.
        Player.Run(3);

        string[] rows = scan.ghostTextText.text.Split('\n');
        // Six pieces, of which only the first five are checked for 18 characters, so the piece
        // after the last newline may hold anything.
        Assert.Equal(6, rows.Length);
        Assert.All(rows.Take(5), row => Assert.Equal(18, row.Length));
        Assert.Equal(4, scan.randomNumbers.text.Split('\n').Length);
    }

    [Fact]
    public void RatingStoresNeverAskAgainExceptForLater()
    {
        foreach (string answer in new[] { "Later", "RateUs", "Never" })
        {
            // Rate is reset to 1 before each answer, so each answer starts from the same stored
            // value.
            PlayerPrefs.SetInt("Rate", 1);
            Send("Scan", "showRating");
            Send("ratingPanel", answer);

            Assert.False(Shown("ratingPanel"));
            Assert.Equal(answer == "Later" ? 1 : -1, PlayerPrefs.GetInt("Rate"));
        }
        Assert.Contains("OpenURL market://details?id=com.example.ghostapp", log.ToString());
    }

    [Fact]
    public void FullscreenIsPreloadedAndAPendingRequestIsServedOnce()
    {
        AdMainScreen.isFullScreenLoaded = false;
        Player.Run(0.2f);
        Assert.True(AdMainScreen.isFullScreenLoaded);

        AdMainScreen.canShowFullscreenAd = true;
        Send("AdMainScreen", "loadNewFullScreen");
        Player.Run(0.2f);
        Assert.False(AdMainScreen.canShowFullscreenAd);
        Assert.False(AdMainScreen.isFullScreenLoaded);
        Send("AdMainScreen", "loadNewFullScreen");
        Player.Run(0.2f);
        Assert.True(AdMainScreen.isFullScreenLoaded);
        // The load was asked for twice, but the pending request is shown only once.
        Assert.Single(log.ToString().Split('\n'), line => line == ">>> AdDisplayed: Fullscreen");

        AdMainScreen first = UnityEngine.Object.FindObjectsOfType<AdMainScreen>().Single();
        // Adding a second AdMainScreen must leave only the first one findable, or Single would
        // throw.
        new GameObject("AdMainScreen").AddComponent<AdMainScreen>();
        Assert.Same(first, UnityEngine.Object.FindObjectsOfType<AdMainScreen>().Single());
    }

    [Fact]
    public void AndroidAnswerShowsMoreGamesAndButtonsReachTheActivity()
    {
        // The answer is broadcast as Qudao_CallBack to active objects, and Scan's handler shows
        // the more-games button.
        Send("AndroidTool", "CallBack", "Qudao");
        Assert.True(Shown("MoreGameButton"));

        Send("Scan", "MoreGameOnClick");
        Send("Scan", "YinIsOnClick");
        Send("Scan", "KeFuOnClick");
        Assert.True(AskedActivityFor("MoreGame"));
        Assert.True(AskedActivityFor("YinSi"));
        Assert.True(AskedActivityFor("KeFu"));
    }
}
