/*
 * Plays rounds of the game scene through the shared test base and checks what the player sees.
 * Each test starts from a deleted save, drives the scene with taps, counted frames and button
 * clicks, and asserts on the ball's body, the parameter counters, the on-screen texts and the
 * popups. Together the tests walk the round's states in order: waiting for the first tap, play
 * with bounces, a drop-out and retry, the time-up shot, and pause followed by its resume
 * countdown.
 */
using System;
using UnityEngine;
using Xunit;

public class RoundTests : GameTest
{
    /// <summary>
    /// Lowest point of the ball, taking its height as its y scale: at y 3 with scale 1.2 this is 3
    /// - 0.6 = 2.4. The timing tests below use it to place taps before a landing.
    /// </summary>
    private static float Bottom { get { return Game.BallObject.transform.position.y - 0.5f * Game.BallObject.transform.localScale.y; } }

    [Fact]
    public void PlayStartsOnATapAndEachBounceRaisesCountEnergyAndSpeed()
    {
        LoadGame();
        Frames(10);
        Assert.True(Active("TapToStart"));
        Assert.Equal(0f, Body.velocity.magnitude);

        Tap();
        Frames(1);
        Assert.Equal(GameManager.Status.Game, Game.StatusGame);
        Assert.False(Active("TapToStart"));
        Assert.True(Body.velocity.y > 0f);
        float speed = Body.velocity.magnitude;
        Assert.Equal(Param.GetBallFirstSpeed(), speed, 3);

        Until(() => Param.BoundNum == 3, bounce: true);
        Assert.Equal("3", TextOf("Bound"));
        Assert.True(Param.Energy > 0);
        Assert.Equal(Param.Energy.ToString(), TextOf("Energy"));
        // Three bounces at 2% each give 1.02^3 ≈ 1.0612 times the start speed, so 1.06 less a
        // small margin is the least this check allows.
        Assert.True(Body.velocity.magnitude > speed * 1.06f - 0.01f);
        Assert.True(float.Parse(TextOf("Time")) < 15f);
    }

    [Fact]
    public void ABounceWithinJustShotSecOfTheTapCountsAsJust()
    {
        LoadGame();
        Tap();
        // An early tap: an ordinary bounce.
        Until(() => Body.velocity.y < 0f && Bottom < 4f);
        Tap();
        float before = Body.velocity.magnitude;
        Until(() => Param.BoundNum == 1);
        Assert.Equal(0, Param.JustBoundNum);
        // An ordinary bounce multiplies the speed by 1.02 only, checked to two decimals.
        Assert.Equal(before * 1.02f, Body.velocity.magnitude, 2);

        // A tap one frame before the bounce.
        Until(() => Body.velocity.y < 0f && Bottom + 2f * Body.velocity.y / 30f <= 1f);
        before = Body.velocity.magnitude;
        Tap();
        Frames(1);
        Assert.Equal(2, Param.BoundNum);
        Assert.Equal(1, Param.JustBoundNum);
        // A just bounce applies the JustShotRate factor on top of the ordinary 1.02.
        Assert.Equal(before * 1.02f * Define.JustShotRate, Body.velocity.magnitude, 2);
    }

    [Fact]
    public void WithoutATapTheBallDropsOutAndATapRetriesWithTheSavedLevels()
    {
        // The saved BallSize of 5 has to survive into the retry's new round, where the final check
        // expects a scale of 1.08^4 ≈ 1.360.
        LoadGame(save => save.Param.BallSize = 5);
        Tap();
        Until(() => Game.StatusGame == GameManager.Status.Retry);
        Assert.True(Active("FailurePopup"));
        Assert.True(Active("PopupBg"));
        Assert.Equal(1, UIManager.Instance.StackPopup);
        Assert.True(SoundManager.Instance.PlayingSe(SoundManager.Se.Failure));
        Frames(1);
        Assert.True(Active("TapToStart"));

        var old = Game;
        Tap();
        Frames(1);
        // A retry replaces the GameManager, so Game now returns a different instance.
        Assert.NotSame(old, Game);
        Assert.Equal(GameManager.Status.PreGame, Game.StatusGame);
        Assert.False(Active("FailurePopup"));
        Assert.Equal((float)Math.Pow(1.08, 4), Game.BallObject.transform.localScale.x, 3);
    }

    [Fact]
    public void AtTimeUpTheBallIsShotUpwardWithItsEnergy()
    {
        LoadGame();
        PlayToShot();
        Assert.Equal(0f, Game.Timer);
        Assert.True(Body.isKinematic);

        Until(() => Game.StatusGame == GameManager.Status.Shot);
        var energy = Param.Energy;
        Assert.Equal(new Vector3(10, 10), Game.BallObject.transform.position);
        // The upward speed is 20 plus the energy capped at 200: energy 35 gives 55, and energy 300
        // gives 220.
        Assert.Equal(20f + Math.Min((float)energy, 200f), Body.velocity.y);
        Assert.Equal(energy, Ball.Vital);
        Assert.True(Game.BallObject.GetComponent<Collider2D>().isTrigger);
    }

    [Fact]
    public void PauseStopsTheRoundAndResumeCountsDownBeforePlayGoesOn()
    {
        LoadGame();
        // Before the first tap, the Pause click finds nothing to press.
        Assert.False(Engine.Click("Pause"));
        Tap();
        Frames(5);
        Assert.True(Engine.Click("Pause"));
        Assert.Equal(0f, Time.timeScale);
        float timer = Game.Timer;
        var position = Game.BallObject.transform.position;
        Frames(30);
        Assert.Equal(timer, Game.Timer);
        Assert.Equal(position, Game.BallObject.transform.position);

        Assert.True(Engine.Click("Resume"));
        Assert.False(Active("PausePopup"));
        Assert.True(Active("ResumePopup"));
        Frames(30);
        Assert.Equal(timer, Game.Timer);
        // Together with the 30 frames above, this shows the countdown holds the timer still for at
        // least 30 frames and ends within 95.
        Frames(65);
        Assert.False(Active("ResumePopup"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0, UIManager.Instance.StackPopup);
        Frames(5);
        Assert.True(Game.Timer < timer);
    }
}
