// Stand-in for the Pangle ad SDK, not the SDK's code: only the members that the game's code calls.
// There is no ad network here. Initialising reports success; each ad request prints one line with
// what it asked for and hands its listener a loaded ad at once. Showing an ad prints one line and
// plays it through at once: its listener hears that it was shown, completed and closed.
using System.Collections.Generic;
using UnityEngine;

public sealed class Pangle : PangleBase
{
    public static new void InitializeSDK(PangleInitializeCallBack callback) => callback(true, "initialised (stand-in, no ad network)");
}

namespace ByteDance.Union
{
    public enum AdOrientation { Vertical, Horizontal }

    public enum AdSlotType { Banner, InteractionAd, Splash, CachedSplash, Feed, RewardVideo, FullScreenVideo, DrawFeed }

    public enum DownloadType { DownloadTypeNoPopup, DownloadTypePopup }

    public static class SDK
    {
        public static AdNative CreateAdNative() => new AdNative();

        /// <summary>
        /// There is nothing to ask for here.
        /// </summary>
        public static void RequestPermissionIfNecessary()
        {
        }
    }

    public sealed class AdNative
    {
        public void LoadRewardVideoAd(AdSlot adSlot, IRewardVideoAdListener listener)
        {
            Debug.Log($"[ad] request: slot type {AdSlotType.RewardVideo.ToAndroid()}, code id {adSlot.codeId}, orientation {adSlot.orientation.ToAndroid()}");
            listener.OnRewardVideoAdLoad(new RewardVideoAd());
        }

        public void LoadFullScreenVideoAd(AdSlot adSlot, IFullScreenVideoAdListener listener)
        {
            Debug.Log($"[ad] request: slot type {AdSlotType.FullScreenVideo.ToAndroid()}, code id {adSlot.codeId}, orientation {adSlot.orientation.ToAndroid()}, download type {adSlot.downloadType}");
            listener.OnFullScreenVideoAdLoad(new FullScreenVideoAd());
        }
    }

    /// <summary>
    /// Keeps what a request prints; the other settings have no use without an ad network.
    /// </summary>
    public sealed class AdSlot
    {
        internal string codeId;
        internal AdOrientation orientation;
        internal DownloadType downloadType;

        public sealed class Builder
        {
            readonly AdSlot slot = new AdSlot();

            public Builder SetCodeId(string codeId)
            {
                slot.codeId = codeId;
                return this;
            }

            public Builder SetOrientation(AdOrientation orientation)
            {
                slot.orientation = orientation;
                return this;
            }

            public Builder SetDownloadType(DownloadType downloadType)
            {
                slot.downloadType = downloadType;
                return this;
            }

            public Builder SetSupportDeepLink(bool support) => this;
            public Builder SetImageAcceptedSize(int width, int height) => this;
            public Builder SetUserID(string userId) => this;
            public Builder SetMediaExtra(string mediaExtra) => this;
            public AdSlot Build() => slot;
        }
    }

    public sealed class RewardVideoAd
    {
        IRewardAdInteractionListener listener;

        public void SetRewardAdInteractionListener(IRewardAdInteractionListener listener) => this.listener = listener;

        public void ShowRewardVideoAd()
        {
            Debug.Log("[ad] show: reward video, played through");
            listener.OnAdShow();
            listener.OnVideoComplete();
            listener.OnAdClose();
        }

        public void SetDownloadListener(IAppDownloadListener listener)
        {
        }

        public void Dispose()
        {
        }
    }

    public sealed class FullScreenVideoAd
    {
        /// <summary>
        /// An ad here carries no extra information.
        /// </summary>
        public IDictionary<string, object> GetMediaExtraInfo() => new Dictionary<string, object>();

        IFullScreenVideoAdInteractionListener listener;

        public void SetFullScreenVideoAdInteractionListener(IFullScreenVideoAdInteractionListener listener) => this.listener = listener;

        public void ShowFullScreenVideoAd()
        {
            Debug.Log("[ad] show: full-screen video, played through");
            listener.OnAdShow();
            listener.OnVideoComplete();
            listener.OnAdClose();
        }

        public void SetDownloadListener(IAppDownloadListener listener)
        {
        }

        public void Dispose()
        {
        }
    }

    public sealed class ExpressRewardVideoAd
    {
    }

    public sealed class ExpressFullScreenVideoAd
    {
    }
}
