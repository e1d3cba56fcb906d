/*
 * Checks work done before and around play: the init scene's startup, the review prompt, saving and
 * loading, and the formatting and arithmetic of big numbers. Most tests load a save through
 * LoadGame, some changing it first. They then compare state, texts and printed log lines with
 * expected values.
 */
using System.IO;
using System.Numerics;
using UnityEngine;
using UnityEngine.SceneManagement;
using Soomla.Store;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void StartUpRunsTheSdksSignsInAndLoadsTheGame()
    {
        // Resetting to -1 first means the later >= 0 check passes only if startup sets the
        // ranking.
        ParameterManager.RankingStatic = -1;
        SceneManager.LoadScene("init");
        Frames(2);

        Assert.Contains("Partytrack: start", Printed);
        Assert.Contains("Igaworks: start session", Printed);
        Assert.IsType<PurchaseItem>(SoomlaStore.Assets);
        Assert.True(ParameterManager.RankingStatic >= 0);
        Assert.Equal(30, Application.targetFrameRate);
        // Two frames in, Manager is still inactive; sixty frames later it is active. On the frame
        // after that it shows zero energy, zero bounds and a 15.00 timer.
        Assert.False(Active("Manager"));

        Frames(60);
        Assert.True(Active("Manager"));
        Frames(1);
        Assert.Equal("0", TextOf("Energy"));
        Assert.Equal("0", TextOf("Bound"));
        Assert.Equal("15.00", TextOf("Time"));
    }

    [Fact]
    public void ReviewIsAskedOnceTheIntervalRunsOutWithABigEnoughBall()
    {
        // Sizes 9 and 10 lie on either side of the threshold. At 10 the dialog is printed and the
        // interval goes back to REVIEW_INTERVAL; at 9 no dialog is printed and the interval stays
        // 1.
        foreach (var size in new[] { 9, 10 })
        {
            LoadGame(save => { save.Param.BallSize = size; save.Config.ReviewInterval = 1; });
            SceneManager.LoadScene("init");
            Frames(3);
            Assert.Equal(size >= 10, Printed.Contains("Plugins: review dialog"));
            Assert.Equal(size >= 10 ? Define.REVIEW_INTERVAL : 1, SaveManager.Instance.Config.ReviewInterval);
        }
    }

    [Fact]
    public void SaveKeepsParamAndConfigAcrossALoadAndDefaultsWithoutAFile()
    {
        LoadGame(save => save.Config.TutorialNo = 10);
        var defaults = SaveManager.Instance;
        Assert.Equal(new object[] { 0, "0", "0", 1, 1, 1, 1, 0, 0 }, new object[] { defaults.Param.PlayNum, defaults.Param.Point, defaults.Param.TotalPoint,
            defaults.Param.BallSize, defaults.Param.BallPower, defaults.Param.BallSpeed, defaults.Param.BallGrowth, defaults.Param.StageLevel, defaults.Param.StageProgress });
        Assert.False(defaults.Config.IsReview);
        Assert.Equal(Define.REVIEW_INTERVAL, defaults.Config.ReviewInterval);

        // A 30-digit point is kept as a string and comes back unchanged after Save and LoadGame.
        // Param.Point then parses it into a BigInteger.
        defaults.Param.Point = "123456789012345678901234567890";
        defaults.Param.BallPower = 7;
        defaults.Config.IsReview = true;
        defaults.Save();
        LoadGame();
        Assert.NotSame(defaults, SaveManager.Instance);
        Assert.Equal("123456789012345678901234567890", SaveManager.Instance.Param.Point);
        Assert.Equal(7, SaveManager.Instance.Param.BallPower);
        Assert.True(SaveManager.Instance.Config.IsReview);
        Assert.Equal(BigInteger.Parse("123456789012345678901234567890"), Param.Point);

        // Without a save file, loading the game scene starts from defaults, so TutorialNo is 0
        // even though 10 was set earlier.
        File.Delete(Define.SAVE_FILE);
        SceneManager.LoadScene("game");
        Frames(1);
        Assert.Equal(0, SaveManager.Instance.Config.TutorialNo);
    }

    [Fact]
    public void LargeNumbersAreShownWithUnitsAndPricedExactly()
    {
        Assert.Equal("9999", Utility.GetTextBigValue("{0}{1}", 9999));
        // From ten thousand upward the value is cut to a unit: 123456 shows as 12 with the
        // ten-thousand unit, and its remainder is dropped.
        Assert.Equal("12万", Utility.GetTextBigValue("{0}{1}", 123456));
        Assert.Equal("1億", Utility.GetTextBigValue("{0}{1}", 100000000));
        Assert.Equal("5無限大", Utility.GetTextBigValue("{0}{1}", BigInteger.Pow(10, 72) * 5));
        // 33 matches 20 × 1.3 squared, which is 33.8 with the fraction dropped. The same 33 is
        // expected below as the size price at level 3.
        Assert.Equal(33, BigInteger.Pow("1.3f", 2, 20));
        Assert.Equal(0.25f, BigInteger.Rate(50, 200));
        // Both values are beyond the double range, yet their ratio still comes out as 0.5.
        Assert.Equal(0.5f, BigInteger.Rate(BigInteger.Pow(10, 400), BigInteger.Pow(10, 400) * 2));

        LoadGame(save => { save.Param.BallSize = 3; save.Param.BallGrowth = 151; });
        Assert.Equal(33, Param.BallSizePrice);

        Param.BoundNum = 10;
        Param.CalcEnergy();
        // gro = 0.5 × 1.28^150 in tenths; energy = gro × 10 × 1.3 + 1 × 3 + floor(1.2) × 100
        var gro = 5 * BigInteger.Pow(128, 150) / BigInteger.Pow(100, 150) / 10;
        Assert.Equal(gro * 13 + 103, Param.Energy);
    }
}
