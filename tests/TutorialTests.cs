/*
 * Plays the tutorial through every step from a freshly loaded game scene, and also checks its
 * typewriter text panel and the boss story. Read waits until a line is being revealed and taps
 * through it. Upgrade buys an item until its button stops responding. The main test follows the
 * tutorial's order of tap, shot, result, shop and Result2, so each wait relies on the previous
 * step having finished.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class TutorialTests : GameTest
{
    private static TutorialManager Tutorial { get { return TutorialManager.Instance; } }

    // A tap completes the line being revealed, the next tap goes on.
    private static void Read(string line)
    {
        // Waits until the panel shows a non-empty prefix of this line and is still revealing it.
        // This keeps text left from the previous line from passing as this one, and makes the
        // first tap land mid-reveal.
        Until(() => Active("Message") && TextOf("Message").Length > 0 && line.StartsWith(TextOf("Message")) && !Tutorial.TextPanel.IsFinishMessage);
        Assert.False(Active("TapToStart"));
        Tap();
        // The first tap completes the line; only the second moves on.
        Assert.Equal(line, TextOf("Message"));
        Tap();
    }

    private static void Upgrade(string item)
    {
        while (Engine.Click(item)) Frames(1);
    }

    [Fact]
    public void TheTutorialRunsFromTheFirstStartToItsEnd()
    {
        SceneManager.LoadScene("game");
        Frames(2);
        Assert.True(Tutorial.IsTutorial);
        Assert.True(Active("Splash"));
        foreach (var line in TutorialMessage.Text0) Read(line);
        Until(() => !Active("Splash"));
        foreach (var line in TutorialMessage.Text1.Take(3)) Read(line);
        Assert.Equal(GameManager.Status.PreGame, Game.StatusGame);

        // Tap table: the ball is held on its way down while the hint shows.
        Until(() => Active("TapToStart"));
        Tap();
        Assert.Equal(GameManager.Status.Game, Game.StatusGame);
        Until(() => Game.IsPause);
        // While paused, the ball sits at TutorialPauseBallPosY, and the timer does not advance
        // during the message.
        Assert.Equal(Define.TutorialPauseBallPosY, Game.BallObject.transform.position.y);
        float timer = Game.Timer;
        Read(TutorialMessage.Text2[0]);
        // The floor is off while the message shows and comes back on after the tap that ends the
        // pause.
        Assert.False(Floor.enabled);
        Assert.Equal(timer, Game.Timer);
        Frames(2);
        Tap();
        Frames(1);
        Assert.False(Game.IsPause);
        Assert.False(Body.isKinematic);
        Assert.True(Floor.enabled);

        // Shot table: held at the top while the hint shows, then the flight goes on.
        Until(() => Game.StatusGame == GameManager.Status.PrepareShot, bounce: true);
        Until(() => Body.isKinematic && Tutorial.CurrentCmd == TutorialCommand.Cmd.TextTap);
        Assert.Equal(Define.TutorialShotBallPosY, Game.BallObject.transform.position.y);
        Read(TutorialMessage.Text3[0]);

        // Result table.
        Until(() => Game.StatusGame == GameManager.Status.Result);
        Frames(2);
        // TutorialNo is 2 at the result. The point is read here so that the later check measures
        // only the 1000 the result step adds, both in Param and in the save.
        Assert.Equal(2, SaveManager.Instance.Config.TutorialNo);
        var point = Param.Point;
        // During a fade the ShowAd step's view stays visible.
        FadeManager.Instance.IsTransition = true;
        foreach (var line in TutorialMessage.Text4.Take(3)) Read(line);
        Until(() => Tutorial.CurrentCmd == TutorialCommand.Cmd.TapButton);
        var views = (WebViewObject[])typeof(AdRectangle).GetField("_WebView", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
        Assert.True(views[(int)AdRectangle.AdType.Result].IsVisible);
        Assert.Equal(point + 1000, Param.Point);
        Assert.Equal((point + 1000).ToString(), SaveManager.Instance.Param.Point);
        Assert.True(Engine.Click("Shop"));
        Read(TutorialMessage.Text4[3]);
        Until(() => Tutorial.CurrentCmd == TutorialCommand.Cmd.PowerUp);
        foreach (var item in new[] { "Size", "Power", "Speed" }) Upgrade(item);
        Engine.Click("Growth");
        Frames(1);
        // Back is refused after a single Growth purchase. It works once Growth also reaches level
        // 5 and the tutorial has moved on to TapButton.
        Assert.False(Engine.Click("Back"));
        Upgrade("Growth");
        Assert.Equal(new[] { 5, 5, 5, 5 }, new[] { Param.BallSize, Param.BallPower, Param.BallSpeed, Param.BallGrowth });
        Until(() => Tutorial.CurrentCmd == TutorialCommand.Cmd.TapButton);
        Assert.True(Engine.Click("Back"));
        Frames(2);
        Assert.True(Engine.Click("Retry"));
        Frames(2);

        // Result2 after the reload.
        Assert.Equal(TutorialCommand.Type.Result2, Tutorial.Type);
        Until(() => Active("TapToStart"));
        PlayToShot();
        Until(() => Game.StatusGame == GameManager.Status.Result);
        Read(TutorialMessage.Text5[0]);
        // After the last message TutorialNo is TUTORIAL_LAST_NO, and the next Retry plays without
        // the tutorial.
        Assert.Equal(Define.TUTORIAL_LAST_NO, SaveManager.Instance.Config.TutorialNo);
        Assert.True(Engine.Click("Retry"));
        Frames(2);
        Assert.False(Tutorial.IsTutorial);
    }

    [Fact]
    public void TheTypewriterNeverShowsHalfARichTextTag()
    {
        LoadGame();
        var panel = Tutorial.TextPanel;
        panel.gameObject.SetActive(true);
        panel.Show("ab<color=red>cd</color>ef");
        var seen = new List<string>();
        // Records the panel text every frame for 40 frames. The colored segment must appear whole
        // at some point, and no frame may show a "<" without the closing tag.
        Frames(40, () => seen.Add(panel.Text.text));
        Assert.Contains("ab<color=red>cd</color>", seen);
        Assert.DoesNotContain(seen, text => text.Contains("<") && !text.Contains("</color>"));
        Assert.Equal("ab<color=red>cd</color>ef", panel.Text.text);
    }

    [Fact]
    public void TheBossStoryStepsThroughEveryLine()
    {
        // On the result screen, where taps steer nothing else.
        LoadGame();
        PlayToShot();
        Param.Energy = 1;
        Until(() => Game.StatusGame == GameManager.Status.Result);
        // RunBoss(1) plays the story at index 1 of TextBoss, and each line is tapped once it shows
        // in full. Two frames after the last line, Root is inactive.
        Tutorial.RunBoss(1);
        foreach (var line in TutorialMessage.TextBoss[1])
        {
            Until(() => Active("Message") && TextOf("Message") == line);
            Tap();
        }
        Frames(2);
        Assert.False(Active("Root"));
    }
}
