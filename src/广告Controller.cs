/*
 * Connects four buttons to the static 广告Manager.广告 object. Each Load button requests a reward or
 * full-screen ad and shows its panel. Each Show button plays that ad and hides the panel again.
 */
using UnityEngine;
using UnityEngine.UI;
public class 广告Controller : MonoBehaviour
{
    /// <summary>
    /// All four buttons must be assigned in the inspector; an empty field makes the matching
    /// AddListener call in Start throw.
    /// </summary>
    [Header("激励视频")]
    public GameObject rewardPanel;
    public Button rewardLoad;
    public Button rewardShow;
    [Header("新插屏")]
    public GameObject fullPanel;
    public Button fullLoad;
    public Button fullShow;


    private void Start()
    {
        rewardLoad.onClick.AddListener(OnClickRewardLoad);
        rewardShow.onClick.AddListener(OnClickRewardShow);
        fullLoad.onClick.AddListener(OnClickFullLoad);
        fullShow.onClick.AddListener(OnClickFullShow);
    }
    void OnClickRewardLoad()
    {
        广告Manager.广告.LoadRewardAd();
        rewardPanel.SetActive(true);
        Debug.Log("RewardLoad");
    }
    void OnClickRewardShow()
    {
        广告Manager.广告.ShowRewardAd();
        rewardPanel.SetActive(false);
        Debug.Log("RewardShow");
    }
    void OnClickFullLoad()
    {
        广告Manager.广告.LoadFullScreenVideoAd();
        fullPanel.SetActive(true);
        Debug.Log("FullLoad");
    }
    void OnClickFullShow()
    {
        广告Manager.广告.ShowFullScreenVideoAd();
        fullPanel.SetActive(false);
        Debug.Log("FullShow");
    }
}
