/*
 * Drives the game as a player would, with one test per job. Each test starts from the fresh save
 * folder that the base class sets up and presses the start button through Play. It then types
 * commands such as click, slide, toggle, wait, pause and resume. Results are checked through the
 * DataManager and AudioManager singletons, the on-screen Texts, the printed sound, ad and java
 * lines, and the save files. Coin figures chain from one another: 3000000 minus the 670820 unlock
 * of 平壤 gives 2329180.
 */
using System;
using System.IO;
using System.Linq;
using ByteDance.Union;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each job of the game.
/// </summary>
public class JobTests : GameTest
{
    [Fact]
    public void StartButtonLoadsTheGameScene()
    {
        // Clicked directly rather than through Play, so the test sees the switch itself: the start
        // panel gone, the game scene's capital present and the data singleton created.
        Run("click Canvas/StartPanel/开始游戏Button");

        Assert.False(Active("Canvas/StartPanel"));
        Assert.True(Active(Capital));
        Assert.NotNull(DataManager.Instance);
    }

    [Fact]
    public void VolumeSliderSetsEverySourceAndIsRestored()
    {
        Play();
        // A fresh save gives the slider its starting value of 0.1.
        Assert.Equal(0.1f, AudioManager.Instance.slider音量.value);

        Run("slide Canvas/音量Slider 0.4");
        AudioManager audio = AudioManager.Instance;
        // One slide sets all four audio sources to the same value and also stores it in
        // PlayerPrefs.
        Assert.All(new[] { audio.audio背景, audio.audio按键, audio.audio升级, audio.audio错误提示 }, source => Assert.Equal(0.4f, source.volume));
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("音量"));

        // After a quit and a start, the slider and the sources come back at 0.4 rather than at the
        // default 0.1.
        Restart();
        Assert.Equal(0.4f, AudioManager.Instance.slider音量.value);
        Assert.Equal(0.4f, AudioManager.Instance.audio错误提示.volume);
        // Empties the printed output so that the sound line checked below can only come from this
        // click.
        Printed();
        Run("click Canvas/插屏Button");
        Assert.Contains("[sound] 按键 (volume 0.4)", Printed());
    }

    [Fact]
    public void ProgressIsSeededThenSavedEncryptedOnPauseAndQuit()
    {
        Play();
        DataManager data = DataManager.Instance;
        Assert.Equal(3000000, Totals.Money);
        Assert.Equal(500, Totals.Star);
        // Flattens the five continents' route lists: 14 + 10 + 5 + 5 + 5 gives the 39 routes, and
        // none is unlocked on a new save.
        Data航线[] routes = new[] { data.list亚洲, data.list欧洲, data.list非洲, data.list北美, data.list南美 }.SelectMany(list => list).ToArray();
        Assert.Equal(39, routes.Length);
        Assert.DoesNotContain(routes, route => route.是否解锁);

        string[] files = { "基础", "亚洲", "欧洲", "非洲", "北美", "南美", "航线运行中" };
        // Unlocking and resuming writes no save; only the pause below writes all seven files.
        Run("click " + Row + "解锁Panel/金币解锁Button", "resume");
        Assert.False(File.Exists(Path.Combine(folder, "基础.txt")));
        Run("pause");
        Assert.All(files, name => Assert.True(File.Exists(Path.Combine(folder, name + ".txt"))));
        string totals = File.ReadAllText(Path.Combine(folder, "基础.txt"));
        // The totals file holds no plain field name, which is how the test checks that it is not
        // stored as readable text.
        Assert.DoesNotContain("Money", totals);

        // Quit must save again, since money set to 5 changes the totals file. The test then puts
        // back the copy taken at pause, so the reload shows the paused state: 2329180 coins, 平壤
        // unlocked and its one running route.
        Totals.Money = 5;
        Game.Quit();
        Assert.NotEqual(totals, File.ReadAllText(Path.Combine(folder, "基础.txt")));
        File.WriteAllText(Path.Combine(folder, "基础.txt"), totals);
        Game.Start();
        Run("click Canvas/StartPanel/开始游戏Button");

        Assert.Equal(2329180, Totals.Money);
        Assert.True(平壤.是否解锁);
        Assert.Equal("平壤", Assert.Single(DataManager.Instance.list航线运行中).Target);

        // A save cut short by a killed write is seeded again; the saves after it still load.
        Game.Quit();
        // An empty Asia file, as a killed write would leave, reseeds only that continent: 平壤 is
        // locked again, while the coins and the 5 South American routes still load.
        File.WriteAllText(Path.Combine(folder, "亚洲.txt"), "");
        Game.Start();
        Run("click Canvas/StartPanel/开始游戏Button");
        Assert.Equal(2329180, Totals.Money);
        Assert.False(平壤.是否解锁);
        Assert.Equal(5, DataManager.Instance.list南美.Count);
    }

    [Fact]
    public void TopBarShowsTotalsAndSavedRoutesGetTheirPlanesBack()
    {
        Play();
        Assert.Equal("3000000", Text("Canvas/金币Text"));
        Assert.Equal("500", Text("Canvas/星星Text"));

        // Unlocking 平壤 and restarting checks that a saved running route gets its plane back under
        // the capital.
        Run("click " + Row + "解锁Panel/金币解锁Button");
        Restart();

        Assert.Equal("2329180", Text("Canvas/金币Text"));
        Assert.True(Active(Capital + "/Plane(Clone)"));
        Assert.Single(GameManager.Instance.list航线运行中);
        // Seven seconds bring the plane to 平壤, which pays 6700 once: 2329180 + 6700 = 2335880.
        Run("wait 7");
        Assert.Equal("2335880", Text("Canvas/金币Text"));
    }

    [Fact]
    public void EachContinentPanelListsItsRoutes()
    {
        Play();

        // Counts the rows in each continent's grid, in the same order as the save lists: 14, 10,
        // 5, 5, 5.
        Assert.Equal(new[] { 14, 10, 5, 5, 5 }, new[] { "亚洲", "欧洲", "非洲", "北美", "南美" }.Select(continent => GameObject.Find("Canvas/" + continent + "Panel/Grid").transform.childCount));
        Assert.Equal("票价:67", Text(Row + "票价"));
        // Per-flight profit matches fare times seats: 67 × 100 = 6700.
        Assert.Equal("班次盈利:6700", Text(Row + "班次盈利"));
        Assert.Equal("总计盈利:0", Text(Row + "总计盈利"));
        Assert.Equal("航速:很慢", Text(Row + "航速Panel/航速"));
        Assert.Equal("座位:100", Text(Row + "座位Panel/座位"));
        Assert.Equal("装修:LV0", Text(Row + "装修Panel/装修"));
        // At cabin level 0, the coin upgrade asks for nothing.
        Assert.Equal("需:0", Text(Row + "装修Panel/金币升级Button/Text"));
        Assert.Equal("需:670820金币", Text(Row + "解锁Panel/金币解锁Button/Text"));
        Assert.Equal("需:335星星", Text(Row + "解锁Panel/星星解锁Button/Text"));
        Assert.Equal("票价:286", Text("Canvas/南美Panel/Grid/乌拉圭/票价"));
    }

    [Fact]
    public void CoinUpgradeTakesTheCostAndUpdatesRowAndPlane()
    {
        Play("click " + Row + "解锁Panel/金币解锁Button");
        Printed();
        // Two seat upgrades take 10000 coins between them and leave the next one asking 20000.
        // With 102 seats the profit becomes 67 × 102 = 6834, and the running plane earns that new
        // figure on its next arrival.
        Run("click " + Row + "座位Panel/金币升级Button", "click " + Row + "座位Panel/金币升级Button");

        Assert.Equal(2329180 - 10000, Totals.Money);
        Assert.Equal("2319180", Text("Canvas/金币Text"));
        Assert.Equal("座位:102", Text(Row + "座位Panel/座位"));
        Assert.Equal("需:20000", Text(Row + "座位Panel/金币升级Button/Text"));
        Assert.Equal("班次盈利:6834", Text(Row + "班次盈利"));
        Assert.Contains("[sound] 升级", Printed());
        Run("wait 7");
        Assert.Equal(2319180 + 6834, Totals.Money);
    }

    [Fact]
    public void StarUpgradeTakesTheLevelInStars()
    {
        // Two speed upgrades cost one star in all, and at level 2 the next one asks 2, so the star
        // price tracks the level; coins are untouched.
        Play("click " + Row + "航速Panel/星星升级Button", "click " + Row + "航速Panel/星星升级Button");

        Assert.Equal(499, Totals.Star);
        Assert.Equal("499", Text("Canvas/星星Text"));
        Assert.Equal(2, 平壤.Level航速);
        Assert.Equal("需:2", Text(Row + "航速Panel/星星升级Button/Text"));
        Assert.Equal(3000000, Totals.Money);
    }

    [Fact]
    public void CoinUnlockCostsTheDistanceInMillionsAndStartsAPlane()
    {
        Play("click " + Row + "解锁Panel/金币解锁Button");

        // 3000000 - 670820 leaves 2329180, the figure that the other tests build on.
        Assert.Equal(3000000 - 670820, Totals.Money);
        Assert.True(平壤.是否解锁);
        Assert.False(Active(Row + "解锁Panel"));
        Assert.True(Active(Capital + "/Plane(Clone)"));
        Data航线运行中 running = Assert.Single(DataManager.Instance.list航线运行中);
        // The running record holds the route's target, its speed as text, its profit and its
        // continent.
        Assert.Equal(("平壤", "0.1", 6700, "亚洲"), (running.Target, running.Speed, running.班次盈利, running.Type));
    }

    [Fact]
    public void StarUnlockCostsTheDistanceTimesFiveHundred()
    {
        Play("click Canvas/亚洲Panel/Grid/首尔/解锁Panel/星星解锁Button");

        // Seoul's star price is 364, so 500 - 364 = 136 stars remain, and no coins are spent.
        Assert.Equal(500 - 364, Totals.Star);
        Assert.Equal("136", Text("Canvas/星星Text"));
        Assert.False(Active("Canvas/亚洲Panel/Grid/首尔/解锁Panel"));
        Assert.Equal("首尔", Assert.Single(DataManager.Instance.list航线运行中).Target);
        Assert.Equal(3000000, Totals.Money);
    }

    [Fact]
    public void PlaneFliesThereAndBackAndEachArrivalPaysOnce()
    {
        // Six seconds after the unlock nothing is paid yet. The seventh second brings the plane to
        // 平壤, which pays 6700 and shows a floating +6700 under that city.
        Play("click " + Row + "解锁Panel/金币解锁Button", "wait 6");
        Assert.Equal(2329180, Totals.Money);

        Run("wait 1");
        Assert.Equal(2329180 + 6700, Totals.Money);
        Assert.Equal("总计盈利:6700", Text(Row + "总计盈利"));
        Assert.Equal("+6700", Text("Canvas/中部显示Panel/世界Panel/平壤/飘字(Clone)"));

        // Four more seconds pay nothing. By 19 seconds the plane is back at the capital, which
        // pays a second 6700 and shows its own floating text.
        Run("wait 4");
        Assert.Equal(2329180 + 6700, Totals.Money);
        Run("wait 8");
        Assert.Equal(2329180 + 13400, Totals.Money);
        Assert.Equal("总计盈利:13400", Text(Row + "总计盈利"));
        Assert.Equal("+6700", Text(Capital + "/飘字(Clone)"));
    }

    [Fact]
    public void RewardedAdLoadsThenPaysFiveHundredStars()
    {
        Play();
        // Called before any ad is loaded, the show pays no stars.
        广告Manager.广告.ShowRewardAd();
        Assert.Equal(500, Totals.Star);

        Run("click Canvas/激励视频Button");
        // The click asks the SDK for a reward video, printing the request's slot type, code id and
        // orientation.
        Assert.Contains("[ad] request: slot type 7, code id YOUR_REWARD_VIDEO_CODE_ID, orientation 2", Printed());

        Run("click Canvas/激励视频Panel/展示Button");
        Assert.Contains("[ad] show: reward video", Printed());
        Assert.Equal(1000, Totals.Star);
        Assert.Equal("1000", Text("Canvas/星星Text"));
        // Each paid reward adds one to the daily count kept under 广告次数.
        Assert.Equal(1, PlayerPrefs.GetInt("广告次数"));
    }

    [Fact]
    public void FullScreenAdAsksWithTheToggledDownloadTypeThenPaysOneHundredStars()
    {
        Play();
        广告Manager.广告.ShowFullScreenVideoAd();
        Assert.Equal(500, Totals.Star);

        // The toggle picks the download type of the next full-screen request: on asks with a
        // popup, off without one.
        Run("toggle Canvas/下载确认Toggle on", "click Canvas/插屏Button");
        Assert.Contains("download type DownloadTypePopup", Printed());
        Run("toggle Canvas/下载确认Toggle off", "click Canvas/插屏Button");
        Assert.Contains("download type DownloadTypeNoPopup", Printed());

        Run("click Canvas/插屏Panel/展示Button");
        Assert.Contains("[ad] show: full-screen video", Printed());
        // A full-screen ad pays 100 stars: 500 + 100 = 600.
        Assert.Equal(600, Totals.Star);
        Assert.Equal("600", Text("Canvas/星星Text"));
    }

    [Fact]
    public void AdButtonsShowAndHideTheirPanels()
    {
        Play();
        Assert.False(Active("Canvas/激励视频Panel"));
        Assert.False(Active("Canvas/插屏Panel"));

        // Each ad button opens its own panel, and each panel's show button closes it again.
        Run("click Canvas/激励视频Button", "click Canvas/插屏Button");
        Assert.True(Active("Canvas/激励视频Panel"));
        Assert.True(Active("Canvas/插屏Panel"));

        Run("click Canvas/激励视频Panel/展示Button", "click Canvas/插屏Panel/展示Button");
        Assert.False(Active("Canvas/激励视频Panel"));
        Assert.False(Active("Canvas/插屏Panel"));
    }

    [Fact]
    public void SdkPiecesGiveTheAndroidCodesAndCallTheJavaObject()
    {
        // Enum values map to their Android codes, and the slot-type codes skip 6.
        Assert.Equal(new[] { 1, 2 }, new[] { AdOrientation.Vertical, AdOrientation.Horizontal }.Select(orientation => orientation.ToAndroid()));
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 7, 8, 9 }, Enum.GetValues<AdSlotType>().Select(type => type.ToAndroid()));

        // The wrapper forwards each call to the java object, which prints the class, the method
        // and the argument types.
        AdDislike dislike = new AdDislike(new AndroidJavaObject("com.example.Dislike"));
        dislike.ShowDislikeDialog();
        dislike.SetDislikeInteractionCallback(null);
        string printed = Printed();
        Assert.Contains("[java] com.example.Dislike.showDislikeDialog()", printed);
        Assert.Contains("[java] com.example.Dislike.setDislikeInteractionCallback(ByteDance.Union.DislikeInteractionCallback)", printed);
    }
}
