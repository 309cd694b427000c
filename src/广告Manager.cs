/*
 * Loads and shows two kinds of Pangle video ads, rewarded and full-screen, pays stars when they
 * end, and caps rewarded views per day. Start initializes the SDK and applies the daily cap.
 * Loading is asynchronous: a Load method builds an AdSlot and passes it to the ad loader along
 * with a listener. The listener then stores the loaded ad in this manager's field, where the
 * matching Show method finds it. Closing an ad disposes it and clears the field, so another Load
 * is needed before the next Show. The rewarded-view count and the day it belongs to persist in
 * PlayerPrefs.
 */
using ByteDance.Union;
using UnityEngine;
using UnityEngine.UI;

public class 广告Manager : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake, so other scripts can reach the manager through this
    /// field.
    /// </summary>
    public static 广告Manager 广告;
    /// <summary>
    /// Daily cap on rewarded views. It is checked against 激励视频次数 at start-up and after each reward.
    /// </summary>
    int 激励视频上限次数 = 10;
    [Header("激励视频")]
    private AdNative adNative;
    /// <summary>
    /// Set by RewardVideoAdListener when a load succeeds and cleared when the ad closes; null means
    /// there is nothing ready to show.
    /// </summary>
    private RewardVideoAd rewardAd; //激励视频
    [Header("新插屏")]
    private FullScreenVideoAd fullScreenVideoAd;
    /// <summary>
    /// Set from a UI toggle. It is read only when the next full-screen slot is built.
    /// </summary>
    private bool showDownloadConfirmDialog;
    [Header("激励视频限制")]
    public Button rewardButton;
    /// <summary>
    /// Count of today's rewarded views. It is loaded from PlayerPrefs only when the stored day
    /// matches today; otherwise it starts at 0.
    /// </summary>
    private int 激励视频次数 = 0;


    private void Awake()
    {
        //单例
        if (广告 == null)
        {
            广告 = this;
        }
        else
        {
            // Destroys the duplicate's whole GameObject, not just this component.
            Destroy(this.gameObject);

        }

    }
    // Start is called before the first frame update
    void Start()
    {
        // The callback is empty, so the initialization result is ignored and nothing in this class
        // waits for it to succeed.
        Pangle.InitializeSDK(OnPangleInitialized);
        // Hides rewardButton at start-up if today's cap has already been reached.
        激励视频限制();
    }
    private static void OnPangleInitialized(bool success, string message)
    {
        //回调函数
    }
    private AdNative AdNative   //广告加载器
    {
        get
        {
            if (this.adNative == null)
            {
                this.adNative = SDK.CreateAdNative();
            }
            // Runs on every access, not only the first, so each load asks the SDK to request
            // permissions again if needed.
            SDK.RequestPermissionIfNecessary();
            return this.adNative;
        }
    }
    #region 激励视频
    //加载激励视频
    public void LoadRewardAd()//激励视频广告请求
    {
        // Any previous ad is disposed and cleared first, so a Show between this call and the load
        // callback finds nothing.
        if (this.rewardAd != null)
        {
            this.rewardAd.Dispose();
            this.rewardAd = null;
        }
        string codeId = "YOUR_REWARD_VIDEO_CODE_ID";
        AdSlot adSlot = new AdSlot.Builder()
            .SetCodeId(codeId)
            .SetSupportDeepLink(true)
            .SetImageAcceptedSize(1080, 1920)
            .SetUserID("user123") 
            .SetMediaExtra("media_extra")
            .SetOrientation(AdOrientation.Horizontal)
            .Build();
        // Returns before the ad arrives; RewardVideoAdListener.OnRewardVideoAdLoad stores the ad
        // in rewardAd.
        this.AdNative.LoadRewardVideoAd(adSlot, new RewardVideoAdListener(this));
    }
    //展示激励视频
    public void ShowRewardAd()//激励视频展示
    {
        // The ad's listener pays the reward when the video ends; with no ad loaded nothing is shown
        // or paid.
        if (this.rewardAd != null)
        {
            this.rewardAd.ShowRewardVideoAd();
        }
    }

    #endregion

    #region 新插屏
    public void LoadFullScreenVideoAd()//新插屏广告请求
    {
        if (this.fullScreenVideoAd != null)
        {
            this.fullScreenVideoAd.Dispose();
            this.fullScreenVideoAd = null;
        }
        string codeId = "YOUR_FULL_SCREEN_VIDEO_CODE_ID";
        // The download type is taken from showDownloadConfirmDialog when the slot is built, so
        // changing the toggle later only affects the next load.
        AdSlot adSlot = new AdSlot.Builder()
            .SetCodeId(codeId)
            .SetSupportDeepLink(true)
            .SetImageAcceptedSize(1080, 1920)
            .SetOrientation(AdOrientation.Horizontal)
            .SetDownloadType(this.showDownloadConfirmDialog
                ? DownloadType.DownloadTypePopup
                : DownloadType.DownloadTypeNoPopup)
            .Build();
        // FullScreenVideoAdListener.OnFullScreenVideoAdLoad stores the loaded ad in
        // fullScreenVideoAd.
        this.AdNative.LoadFullScreenVideoAd(adSlot, new FullScreenVideoAdListener(this));
    }

    //展示广告
    public void ShowFullScreenVideoAd()
    {
        // The ad's listener pays the 100 stars when the video ends; with no ad loaded nothing is
        // shown or paid.
        if (this.fullScreenVideoAd != null)
        {
            this.fullScreenVideoAd.ShowFullScreenVideoAd();
        }
    }
    public void OnConfirmDialogValueChanged(Toggle value)
    {
        // Receives the Toggle itself and copies its current isOn state.
        this.showDownloadConfirmDialog = value.isOn;
    }

    #endregion
    #region 激励视频限制

    /// <summary>
    /// The date (yyyyMMdd) stored under "day" is compared with today's. A different number resets
    /// the count to 0 and shows the button again.
    /// </summary>
    private void 激励视频限制()
    {
        if (PlayerPrefs.HasKey("day"))//如果存储了日期
        {
            int savedDay = PlayerPrefs.GetInt("day");
            // The yyyyMMdd format turns the date into one eight-digit integer, so days can be
            // compared with ==.
            int today = int.Parse(System.DateTime.Now.ToString("yyyyMMdd"));
            // Read before the day check; a missing key reads as 0.
            int viewsToday = PlayerPrefs.GetInt("广告次数");
            if (savedDay == today)//是否是同一天
            {
                激励视频次数 = viewsToday;
                // With the cap at 10, a stored count of 10 or more hides the button for the rest
                // of the day.
                if (viewsToday >= 激励视频上限次数)//是否达到上限
                {
                    rewardButton.gameObject.SetActive(false);
                }
            }
            else
            {
                //刷新上限
                viewsToday = 0;
                PlayerPrefs.SetInt("广告次数", viewsToday);
                PlayerPrefs.SetInt("day", today);
                PlayerPrefs.Save();//保存数据
                // On a new day the count and stored day are reset together, and the button is
                // shown again.
                rewardButton.gameObject.SetActive(true);
            }
        }
        else//缺少字段则创建
        {
            // First run: only the day is stored. The count key stays absent and reads as 0 later,
            // and 激励视频次数 keeps its initial 0.
            int today = int.Parse(System.DateTime.Now.ToString("yyyyMMdd"));
            PlayerPrefs.SetInt("day", today);
            PlayerPrefs.Save();//保存数据


        }
    }
    private void 激励视频奖励()
    {

        //数据存储
        激励视频次数++;
        // The count rises before the check, so the tenth reward hides the button: 9 becomes 10,
        // and 10 >= 10.
        if (激励视频次数 >= 激励视频上限次数)
        {
            rewardButton.gameObject.SetActive(false);
        }
        // Saved after each reward so the count survives a restart on the same day.
        PlayerPrefs.SetInt("广告次数", 激励视频次数);
        PlayerPrefs.Save();//保存数据
        //数据奖励
        DataManager.Instance.list基础[0].Star += 500;//增加500钻石

        // The star text shows the new total converted to a string.
        GameManager.Instance.starText.text = DataManager.Instance.list基础[0].Star + "";//更新UI



    }
    /// <summary>
    /// Pays 100 stars per full-screen ad, with no daily count or cap.
    /// </summary>
    private void 新插屏奖励()
    {
        DataManager.Instance.list基础[0].Star += 100;//增加100钻石
        GameManager.Instance.starText.text = DataManager.Instance.list基础[0].Star + "";//更新UI
    }
    #endregion

    /// <summary>
    /// Receives load results for rewarded ads. Only a successful load does anything: it attaches
    /// interaction and download listeners, then publishes the ad to the manager.
    /// </summary>
    private sealed class RewardVideoAdListener : IRewardVideoAdListener
    {
        private readonly 广告Manager manager;
        public RewardVideoAdListener(广告Manager manager)
        {
            this.manager = manager;
        }
        /// <summary>
        /// Load errors are ignored; rewardAd stays null, so ShowRewardAd does nothing.
        /// </summary>
        public void OnError(int code, string message)
        {
        }

        public void OnRewardVideoAdLoad(RewardVideoAd ad)
        {
            ad.SetRewardAdInteractionListener(new RewardAdInteractionListener(this.manager));
            ad.SetDownloadListener(new AppDownloadListener(this.manager));
            // Stored after its listeners are attached, so the ad is fully wired before
            // ShowRewardAd can see it.
            this.manager.rewardAd = ad;
        }

        public void OnExpressRewardVideoAdLoad(ExpressRewardVideoAd ad)
        {

        }

        public void OnRewardVideoCached()
        {

        }

        public void OnRewardVideoCached(RewardVideoAd ad)
        {
        }
    }
    /// <summary>
    /// Handles playback events of a shown rewarded ad. Both skip and completion pay the reward.
    /// </summary>
    private sealed class RewardAdInteractionListener : IRewardAdInteractionListener
    {
        private readonly 广告Manager manager;

        public RewardAdInteractionListener(广告Manager manager)
        {
            this.manager = manager;
        }

        public void OnAdShow()
        {

        }

        public void OnAdVideoBarClick()
        {

        }

        public void OnAdClose()
        {
            // Disposes and clears the ad so it cannot be shown again; LoadRewardAd must run before
            // the next show.
            if (this.manager.rewardAd != null)
            {
                this.manager.rewardAd.Dispose();
                this.manager.rewardAd = null;
            }
        }

        public void OnVideoSkip()
        {
            // Skipping pays the same reward, and adds to the same daily count, as completing.
            this.manager.激励视频奖励();
        }

        public void OnVideoComplete()
        {
            this.manager.激励视频奖励();
        }

        public void OnVideoError()
        {

        }

        /// <summary>
        /// The SDK's verification result is not used; the reward depends only on skip or
        /// completion.
        /// </summary>
        public void OnRewardVerify(bool rewardVerify, int rewardAmount, string rewardName)
        {

        }
    }

    /// <summary>
    /// Receives load results for full-screen ads and, on success, wires up the listeners before
    /// storing the ad in the manager.
    /// </summary>
    private sealed class FullScreenVideoAdListener : IFullScreenVideoAdListener
    {
        private readonly 广告Manager manager;

        public FullScreenVideoAdListener(广告Manager manager)
        {
            this.manager = manager;
        }

        public void OnError(int code, string message)
        {
        }

        public void OnFullScreenVideoAdLoad(FullScreenVideoAd ad)
        {
            ad.GetMediaExtraInfo();
            ad.SetFullScreenVideoAdInteractionListener(
                new FullScreenAdInteractionListener(this.manager));
            ad.SetDownloadListener(new AppDownloadListener(this.manager));
            // Stored last, after its listeners are attached.
            this.manager.fullScreenVideoAd = ad;
        }

        public void OnExpressFullScreenVideoAdLoad(ExpressFullScreenVideoAd ad)
        {

        }

        public void OnFullScreenVideoCached()
        {

        }
        public void OnFullScreenVideoCached(FullScreenVideoAd ad)
        {
        }
    }

    /// <summary>
    /// Handles playback events of a shown full-screen ad. Skip and completion both pay 100 stars.
    /// </summary>
    private sealed class FullScreenAdInteractionListener : IFullScreenVideoAdInteractionListener
    {
        private readonly 广告Manager manager;

        public FullScreenAdInteractionListener(广告Manager manager)
        {
            this.manager = manager;
        }

        public void OnAdShow()
        {
            
        }

        public void OnAdVideoBarClick()
        {
            

        }

        public void OnAdClose()
        {
            // Disposes and clears the ad; LoadFullScreenVideoAd must run again before the next
            // show.
            if (this.manager.fullScreenVideoAd != null)
            {
                this.manager.fullScreenVideoAd.Dispose();
                this.manager.fullScreenVideoAd = null;
            }

        }

        public void OnVideoComplete()
        {
            this.manager.新插屏奖励();
        }

        public void OnVideoError()
        {
            
        }

        public void OnSkippedVideo()
        {
            // A skipped video pays the same 100 stars as a completed one.
            this.manager.新插屏奖励();
        }
    }

    /// <summary>
    /// Download listener shared by both ad kinds. Every callback is empty, so download progress and
    /// installs are ignored.
    /// </summary>
    private sealed class AppDownloadListener : IAppDownloadListener
    {
        private readonly 广告Manager manager;

        public AppDownloadListener(广告Manager manager)
        {
            this.manager = manager;
        }

        public void OnIdle()
        {
            
        }

        public void OnDownloadActive(long totalBytes, long currBytes, string fileName, string appName)
        {
            
        }

        public void OnDownloadPaused(long totalBytes, long currBytes, string fileName, string appName)
        {
            
        }

        public void OnDownloadFailed(long totalBytes, long currBytes, string fileName, string appName)
        {
           
        }

        public void OnDownloadFinished(long totalBytes, string fileName, string appName)
        {
            
        }

        public void OnInstalled(string fileName, string appName)
        {
            
        }

    }
}
