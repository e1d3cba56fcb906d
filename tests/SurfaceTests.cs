/*
 * Covers platform-facing pieces whose platform side is answered through test hooks: native alerts,
 * rectangle ads sized per screen, push delivery, leaderboard sign-in and two small UI helpers.
 * Private static fields are reached through reflection, to read the ad views or reset sign-in.
 * These tests therefore depend on those field names.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Parse;
using Xunit;

public class SurfaceTests : GameTest
{
    [Fact]
    public void AnAlertAnswerRunsDecideOrCancelAndAnyOtherOnlyClosesIt()
    {
        LoadGame();
        var ui = UIManager.Instance;
        // Answer "0" runs decide, "1" runs cancel and "2" runs neither; in all three cases the
        // alert closes.
        foreach (var answer in new[] { "0", "1", "2" })
        {
            string ran = null;
            ui.ShowAlert("msg", "yes", "no", () => ran = "decide", () => ran = "cancel");
            Assert.True(ui.IsShowAlert);
            Plugins.AnswerAlert(answer);
            Assert.False(ui.IsShowAlert);
            Assert.Equal(answer == "0" ? "decide" : answer == "1" ? "cancel" : null, ran);
        }
        Assert.Contains("Plugins: alert: msg [yes] [no]", Printed);
    }

    [Fact]
    public void RectangleAdsTakeTheMarginsOfTheirScreenAndShowOnlyDuringAFade()
    {
        // The Result view sits at index 1 of this private array, as the later lookup by
        // AdType.Result also shows.
        var views = (WebViewObject[])typeof(AdRectangle).GetField("_WebView", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        // Each entry holds width, height, dpi and the expected margins of view 0 and view 1. The
        // 640 by 960 screen expects neither view to be created.
        var screens = new[]
        {
            Tuple.Create(1080, 1920, 480f, new[] { 90, 785, 90, 385 }, new[] { 90, 990, 90, 180 }),
            Tuple.Create(1080, 1920, 320f, new[] { 90, 785, 90, 635 }, new[] { 240, 1240, 240, 180 }),
            Tuple.Create(640, 960, 320f, (int[])null, (int[])null),
        };
        foreach (var screen in screens)
        {
            // Clearing the array before each load keeps views made for an earlier screen from
            // being checked against this one.
            Array.Clear(views);
            Screen.width = screen.Item1;
            Screen.height = screen.Item2;
            Screen.dpi = screen.Item3;
            LoadGame();
            Assert.Equal(screen.Item4, views[0] == null ? null : views[0].Margins);
            Assert.Equal(screen.Item5, views[1] == null ? null : views[1].Margins);
        }
        Screen.width = 1080;
        Screen.height = 1920;
        Screen.dpi = 480f;
        Array.Clear(views);
        LoadGame();

        // Outside a fade, the Result view shows and is hidden again one frame later. With
        // IsTransition set it stays visible until Hide.
        AdRectangle.Show(AdRectangle.AdType.Result);
        Assert.True(views[1].IsVisible);
        Frames(1);
        Assert.False(views[1].IsVisible);
        FadeManager.Instance.IsTransition = true;
        AdRectangle.Show(AdRectangle.AdType.Result);
        Frames(1);
        Assert.True(views[1].IsVisible);
        AdRectangle.Hide(AdRectangle.AdType.Result);
        Assert.False(views[1].IsVisible);
        Assert.Contains("WebView: reload " + Define.URL_AD_RECTANGLE, Printed);
    }

    [Fact]
    public void APushReachesTheAndroidHelper()
    {
        SceneManager.LoadScene("init");
        Frames(1);
        // The push payload is passed unchanged as the last argument of the printed Android helper
        // call.
        ParsePush.Deliver("{\"alert\":\"hello\"}");
        Assert.Contains("com.parse.ParsePushUnityHelper.handleParsePushNotificationReceived(com.unity3d.player.UnityPlayer.currentActivity, {\"alert\":\"hello\"})", Printed);
    }

    [Fact]
    public void TheLeaderboardWaitsForSignIn()
    {
        // Setting the private flag to false puts RankingUtility back to signed out, so neither
        // call below prints any leaderboard output.
        typeof(RankingUtility).GetField("_IsSucceed", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        RankingUtility.ShowLeaderboardUI();
        RankingUtility.ReportScore(987654321987);
        Assert.DoesNotContain("Leaderboard:", Printed);

        RankingUtility.Auth();
        RankingUtility.ShowLeaderboardUI();
        Assert.Contains("Leaderboard:", Printed);
        // After Auth the board shows, but the score reported before sign-in is not in the output.
        Assert.DoesNotContain("987654321987", Printed);

        // Signed out on the platform's side: the report and the load fail, and no rank is given.
        var user = typeof(Social).GetField("_LocalUser", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        user.GetType().GetField("authenticated").SetValue(user, false);
        var ranks = 0;
        Action<int> count = rank => ranks++;
        RankingUtility.CallbackRanking += count;
        RankingUtility.ReportScore(5);
        // With the platform user signed out, the report gives no rank, and the next Auth gives
        // exactly one.
        Assert.Equal(0, ranks);
        RankingUtility.Auth();
        RankingUtility.CallbackRanking -= count;
        Assert.Equal(1, ranks);
    }

    [Fact]
    public void TestUIMovesTheStartValueToTheEndAThirtiethAFrame()
    {
        LoadGame();
        var ui = new GameObject("TestUI").AddComponent<TestUI>();
        ui.StartValue = "100";
        ui.EndValue = "9950";
        ui.TextStart = new GameObject("Start").AddComponent<Text>();
        ui.TextEnd = new GameObject("End").AddComponent<Text>();
        Frames(1);
        // One frame after creation, start and end show their values followed by a space.
        Assert.Equal("100 ", ui.TextStart.text);
        Assert.Equal("9950 ", ui.TextEnd.text);

        ui.OnTapStart();
        Frames(1);
        // One frame after OnTapStart, start shows 97, about a thirtieth of 100 moved. Forty frames
        // on, start is 0 and the end, 9950 plus 100, shows as "1 万".
        Assert.Equal("97 ", ui.TextStart.text);
        Frames(40);
        Assert.Equal("0 ", ui.TextStart.text);
        Assert.Equal("1 万", ui.TextEnd.text);

        ui.StartValue = "29";
        ui.EndValue = "0";
        ui.OnTapSet();
        ui.OnTapStart();
        // After OnTapSet with 29 and 0 and another OnTapStart, both texts still show the set
        // values five frames later.
        Frames(5);
        Assert.Equal("29 ", ui.TextStart.text);
        Assert.Equal("0 ", ui.TextEnd.text);
    }

    [Fact]
    public void LaserAnimationWritesItsTypeOnce()
    {
        LoadGame();
        var laser = new GameObject("Laser");
        var animator = laser.AddComponent<Animator>();
        laser.AddComponent<LaserAnimation>().Type = 4;
        Frames(2);
        Assert.Equal(4, animator.GetInteger("Type"));
        // The value set here is still 1 three frames later, so the component does not write Type
        // again after its first write.
        animator.SetInteger("Type", 1);
        Frames(3);
        Assert.Equal(1, animator.GetInteger("Type"));
    }
}
