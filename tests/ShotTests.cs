/*
 * Drives whole rounds through the shot phase and checks what follows: enemies broken, vital lost
 * and regained, the boss fight, result bookkeeping, shop upgrades and store purchases. Each test
 * loads a save, often changed first by a lambda. It then plays to the shot through Shoot, which
 * writes Param.Energy before the status reaches Shot, and reads game state, UI texts and printed
 * log lines. Enemy and HasChild find scene objects by name, so both depend on the names the game
 * gives its objects.
 */
using System.Linq;
using UnityEngine;
using Soomla.Store;
using Xunit;

public class ShotTests : GameTest
{
    /// <summary>
    /// Looks up the object named "Enemy" followed by the id, such as "Enemy1100" for 1100, and
    /// returns its EnemyBase component.
    /// </summary>
    private static EnemyBase Enemy(int id) { return GameObject.Find("Enemy" + id).GetComponent<EnemyBase>(); }

    // Plays a round and shoots the ball with the given energy.
    private static void Shoot(int energy)
    {
        PlayToShot();
        // Energy is written after PlayToShot returns and before the status turns Shot. The vital
        // checks in the tests follow from this value: 1000 leads to 995.
        Param.Energy = energy;
        Until(() => Game.StatusGame == GameManager.Status.Shot);
    }

    private static bool HasChild(string effect)
    {
        // A child counts only when it is active and named as an instantiated copy, the effect name
        // with "(Clone)" appended. An inactive leftover of the same effect does not count.
        return Enumerable.Range(0, Game.BallObject.transform.childCount).Any(i => Game.BallObject.transform.GetChild(i).gameObject.activeSelf && Game.BallObject.transform.GetChild(i).name == effect + "(Clone)");
    }

    [Fact]
    public void TheShotBreaksTheEnemiesItsVitalCoversTapsAddVitalAndItsDeathOpensTheResult()
    {
        LoadGame();
        var boss = Enemy(1100);
        Shoot(1000);
        Until(() => !Active("Enemy1") && !Active("Enemy2"));
        Assert.True(Active("Enemy1000"));
        // Starting from 1000 energy, the ball has 995 vital once both first enemies are gone, a
        // loss of 5. By then two enemies are broken and 13 points are gained.
        Assert.Equal(995, Ball.Vital);
        Assert.Equal(2, Param.BrokeNum);
        Assert.Equal(13, Param.GetPoint);
        Frames(1);
        Assert.True(Body.velocity.y < 220f);

        Tap();
        // One tap adds 9 to vital, taking 995 to 1004, and 9 to energy, taking 1000 to 1009. It
        // also puts a bullet effect on the ball.
        Assert.Equal(1004, Ball.Vital);
        Assert.Equal(1009, Param.Energy);
        Assert.True(HasChild(Define.EFT_BULLET));
        Frames(20, Engine.Tap);
        Assert.True(HasChild(Define.EFT_TAP_END));

        Until(() => Game.StatusGame == GameManager.Status.Result);
        Assert.True(Active("ResultUI"));
        // The round ends with the ball at 0 vital and playing its dead animation and sound. Five
        // enemies are broken and the boss's vital is below 1720.
        Assert.Equal(0, Ball.Vital);
        Assert.True(Ball.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("DeadEnd"));
        Assert.True(SoundManager.Instance.PlayingSe(SoundManager.Se.Dead));
        Assert.Equal(5, Param.BrokeNum);
        Assert.True(boss.Vital < 1720);
    }

    [Fact]
    public void ABossFightsTheBallAndBreaksOnlyWhenItsVitalIsCovered()
    {
        // 160 and 120 fall on either side of the boss's 150 vital, since the ball arrives 5 lower.
        // 155 breaks the boss, while 115 leaves it 150 - 115 = 35.
        foreach (var energy in new[] { 160, 120 })
        {
            // With StageProgress 0 the test treats Enemy1000 as the boss. The first test, with the
            // save left as loaded, treats Enemy1100 as the boss.
            LoadGame(save => save.Param.StageProgress = 0);
            var boss = Enemy(1000);
            Shoot(energy);
            // Once the body turns kinematic, the ball is held below the boss. The camera has no
            // parent and rises over the next 30 frames.
            Until(() => Body.isKinematic);
            Assert.Equal(energy - 5, Ball.Vital);
            Assert.True(Game.BallObject.transform.position.y < boss.transform.position.y);
            Assert.Null(Camera.main.transform.parent);
            float cameraY = Camera.main.transform.position.y;
            Frames(30);
            Assert.True(Camera.main.transform.position.y > cameraY);

            if (energy == 160)
            {
                // Breaking the boss raises StageProgress to 1 at once and starts the boss story.
                // By the result the crash effect wait has ended, and the progress is both saved
                // and reported.
                Until(() => !boss.gameObject.activeSelf);
                Assert.True(Ball.IsWaitCrashEffect);
                Assert.Equal(1, Param.StageProgress);
                Until(() => TextOf("Message") == TutorialMessage.TextBoss[0][0]);
                Until(() => Game.StatusGame == GameManager.Status.Result);
                Assert.False(Ball.IsWaitCrashEffect);
                Assert.Contains("Analytics: Game Progress 1", Printed);
                Assert.Equal(1, SaveManager.Instance.Param.StageProgress);
            }
            else
            {
                Until(() => Game.StatusGame == GameManager.Status.Result);
                Assert.True(boss.gameObject.activeSelf);
                Assert.Equal(150 - 115, boss.Vital);
                Assert.Equal(0, Param.StageProgress);
            }
        }
    }

    [Fact]
    public void TheResultCountsThePlaySavesThePointsAndReportsTheScore()
    {
        // The starting values make each sum visible: one more play gives 5, and 13 points give 23
        // and 1000013.
        LoadGame(save => { save.Param.PlayNum = 4; save.Param.Point = "10"; save.Param.TotalPoint = "1000000"; });
        // The round runs from the init scene's startup, and the test waits for Manager before
        // shooting.
        UnityEngine.SceneManagement.SceneManager.LoadScene("init");
        Frames(1);
        Until(() => Active("Manager"));
        Frames(1);
        Shoot(100);
        Until(() => Game.StatusGame == GameManager.Status.Result);

        Assert.Equal("5", TextOf("PlayNum"));
        Assert.Equal("2", TextOf("Broke"));
        Assert.Equal("1", TextOf("Ranking"));
        Assert.Equal("23", TextOf("TotalPoint"));
        var saved = SaveManager.Instance.Param;
        Assert.Equal(new[] { "5", "23", "1000013" }, new[] { saved.PlayNum.ToString(), saved.Point, saved.TotalPoint });
        RankingUtility.ShowLeaderboardUI();
        // The leaderboard output holds 1000013, the saved TotalPoint, not the round's 13.
        Assert.Contains("1000013", Printed);
    }

    [Fact]
    public void TheShopUpgradesWhatThePointsCoverAndRetryPlaysWithTheNewLevels()
    {
        LoadGame(save => save.Param.Point = "30");
        Shoot(1);
        Until(() => Game.StatusGame == GameManager.Status.Result);

        Assert.True(Engine.Click("Shop"));
        Assert.False(Active("ResultUI"));
        // With 30 points, only Size at 20 is affordable; Power, Speed and Growth cost 33, 26 and
        // 38. Buying Size leaves 10 and raises its next price to 26, which keeps Speed out of
        // reach.
        Assert.Equal(new[] { "30", "LV.1", "20", "33", "26", "38" }, new[] { "ShopPoint", "SizeLevel", "SizePoint", "PowerPoint", "SpeedPoint", "GrowthPoint" }.Select(TextOf));
        // Click returns false when the button does nothing, as with Power at 33 against 30 points.
        Assert.False(Engine.Click("Power"));
        Assert.True(Engine.Click("Size"));
        Assert.Equal(new[] { "10", "LV.2", "26" }, new[] { "ShopPoint", "SizeLevel", "SizePoint" }.Select(TextOf));
        Assert.False(Engine.Click("Speed"));
        Assert.Equal(2, SaveManager.Instance.Param.BallSize);
        Assert.Equal("10", SaveManager.Instance.Param.Point);

        Assert.True(Engine.Click("Back"));
        Assert.False(Active("ShopUI"));
        Assert.True(Active("ResultUI"));
        Assert.True(Engine.Click("Retry"));
        Frames(2);
        Assert.Equal(GameManager.Status.PreGame, Game.StatusGame);
        // After Retry, size level 2 shows as a ball scale of 1.08, checked to three decimals.
        Assert.Equal(1.08f, Game.BallObject.transform.localScale.x, 3);
    }

    [Fact]
    public void AStorePurchaseIsNotPaidAndOnlyAPurchaseEventAddsTenLevels()
    {
        LoadGame(save => save.Param.Point = "30");
        Shoot(1);
        Until(() => Game.StatusGame == GameManager.Status.Result);
        Engine.Click("Shop");

        // Both buttons respond, but the purchase is logged as not paid, and neither the level nor
        // the points change.
        Assert.True(Engine.Click("BuySize"));
        Assert.True(Engine.Click("BuyAll"));
        Assert.Contains(PurchaseItem.ID_SIZE_UP + " not paid", Printed);
        Assert.Equal(1, Param.BallSize);
        Assert.Equal(30, Param.Point);

        // Only the purchase event raises levels, by ten each, without spending points. Size goes
        // from 1 to 11, then the all-up event gives 21 for size and 11 for the other three.
        StoreEvents.OnMarketPurchase(PurchaseItem.ItemSizeUp, "size", null);
        Frames(1);
        Assert.Equal("LV.11", TextOf("SizeLevel"));
        StoreEvents.OnMarketPurchase(PurchaseItem.ItemAllUp, "all", null);
        var saved = SaveManager.Instance.Param;
        Assert.Equal(new[] { 21, 11, 11, 11 }, new[] { saved.BallSize, saved.BallPower, saved.BallSpeed, saved.BallGrowth });
        Assert.Equal(30, Param.Point);
    }
}
