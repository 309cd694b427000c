/*
 * Checks the edges that the jobs depend on by forcing values straight into the saved data and then
 * clicking. Covered are the speed bands and the level cap, the cabin's effect on fares, purchases
 * that fall short, the daily reward cap and rejected SDK values. Each test starts from the fresh
 * save that the base class makes.
 */
using System;
using ByteDance.Union;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on: speed bands, prices, too few coins or stars, the reward cap
/// and the SDK's unknown values.
/// </summary>
public class RuleTests : GameTest
{
    [Fact]
    public void SpeedBandsSetTextAndPlaneSpeedAndLevelHundredHidesTheButtons()
    {
        Play("click " + Row + "解锁Panel/金币解锁Button");
        Totals.Money = 9000000;
        // Each pass sets the speed level just below a band edge and clicks once, which refreshes
        // the row text and the running plane's speed. The last click reaches level 100, which
        // removes both upgrade buttons.
        foreach ((int from, string text, string speed) in new[] { (19, "很慢", "0.1"), (20, "一般", "0.2"), (98, "超快", "0.45"), (99, "极速", "0.5") })
        {
            平壤.Level航速 = from;
            Run("click " + Row + "航速Panel/金币升级Button");
            Assert.Equal("航速:" + text, Text(Row + "航速Panel/航速"));
            Assert.Equal(speed, DataManager.Instance.list航线运行中[0].Speed);
        }
        Assert.False(Active(Row + "航速Panel/金币升级Button"));
        Assert.False(Active(Row + "航速Panel/星星升级Button"));

        Transform plane = GameObject.Find(Capital + "/Plane(Clone)").transform;
        Vector3 capital = plane.parent.position;
        float before = Vector2.Distance(plane.position, capital);
        Run("wait 1");
        // At speed 0.5 the plane moves about 0.5 further from the capital in one second of frames.
        Assert.InRange(Vector2.Distance(plane.position, capital) - before, 0.49f, 0.51f);

        // The reached level survives a restart: the top band stays and the speed buttons stay
        // hidden, while the seat upgrade remains available.
        Restart();
        Assert.Equal("航速:极速", Text(Row + "航速Panel/航速"));
        Assert.False(Active(Row + "航速Panel/金币升级Button"));
        Assert.True(Active(Row + "座位Panel/金币升级Button"));
    }

    [Fact]
    public void CabinRaisesThePriceSeatsTheProfitAndTheRunningPlaneEarnsBoth()
    {
        Play("click " + Row + "解锁Panel/金币解锁Button");
        // One coin and one star cabin upgrade raise the fare from 67 to 73, so the profit is 73 ×
        // 100 = 7300. One more seat then gives 73 × 101 = 7373, which the running plane picks up
        // without a new unlock.
        Run("click " + Row + "装修Panel/金币升级Button", "click " + Row + "装修Panel/星星升级Button");
        Assert.Equal("票价:73", Text(Row + "票价"));
        Assert.Equal("班次盈利:7300", Text(Row + "班次盈利"));

        Run("click " + Row + "座位Panel/金币升级Button");
        Assert.Equal("班次盈利:7373", Text(Row + "班次盈利"));
        Assert.Equal(7373, DataManager.Instance.list航线运行中[0].班次盈利);
        int money = Totals.Money;
        Run("wait 7");
        Assert.Equal(money + 7373, Totals.Money);

        Restart();
        Assert.Equal("票价:73", Text(Row + "票价"));
        Assert.Equal("班次盈利:7373", Text(Row + "班次盈利"));
    }

    [Fact]
    public void TooFewCoinsOrStarsPlaysTheErrorSoundAndChangesNothing()
    {
        Play();
        // Coins and stars are set straight on the data, and the top bar keeps showing 3000000.
        // Each of the four purchases below must fail.
        Totals.Money = 9999;
        Totals.Star = 0;
        平壤.Level座位 = 1;
        Printed();

        Run("click " + Row + "座位Panel/金币升级Button", "click " + Row + "座位Panel/星星升级Button",
            "click " + Row + "解锁Panel/金币解锁Button", "click " + Row + "解锁Panel/星星解锁Button");

        string printed = Printed();
        // Splitting on the sound name gives one more piece than there are matches, so 4 means one
        // error sound per click.
        Assert.Equal(4, printed.Split("[sound] 错误提示").Length - 1);
        Assert.DoesNotContain("[sound] 升级", printed);
        Assert.Equal((9999, 0, 1), (Totals.Money, Totals.Star, 平壤.Level座位));
        Assert.False(平壤.是否解锁);
        Assert.True(Active(Row + "解锁Panel"));
        Assert.Empty(DataManager.Instance.list航线运行中);
        Assert.Equal("3000000", Text("Canvas/金币Text"));
    }

    [Fact]
    public void TenthRewardHidesTheButtonForTheDayAndAnotherDayResetsIt()
    {
        Play();
        for (int view = 1; view <= 10; view++)
        {
            Assert.True(Active("Canvas/激励视频Button"));
            Run("click Canvas/激励视频Button", "click Canvas/激励视频Panel/展示Button");
        }
        Assert.False(Active("Canvas/激励视频Button"));
        Assert.Equal(10, PlayerPrefs.GetInt("广告次数"));

        Restart();
        Assert.False(Active("Canvas/激励视频Button"));

        // Stamps the saved day as yesterday in yyyyMMdd form, so the next start treats it as a new
        // day and clears the count.
        PlayerPrefs.SetInt("day", int.Parse(DateTime.Now.AddDays(-1).ToString("yyyyMMdd")));
        PlayerPrefs.Save();
        Restart();
        Assert.True(Active("Canvas/激励视频Button"));
        Assert.Equal(0, PlayerPrefs.GetInt("广告次数"));
    }

    [Fact]
    public void UnknownSdkValuesThrow()
    {
        // Casting numbers that lie outside the enums checks that the conversions refuse them
        // instead of passing them on.
        Assert.Throws<NotSupportedException>(() => ((AdOrientation)7).ToAndroid());
        Assert.Throws<NotSupportedException>(() => ((AdSlotType)42).ToAndroid());
    }
}
