// Stand-in for the Pangle ad SDK, not the SDK's code: the listener types that the game's code
// implements or hands on. Only the two load callbacks and the callbacks of a shown ad are called
// here.
namespace ByteDance.Union
{
    public interface IRewardVideoAdListener
    {
        void OnRewardVideoAdLoad(RewardVideoAd ad);
    }

    public interface IFullScreenVideoAdListener
    {
        void OnFullScreenVideoAdLoad(FullScreenVideoAd ad);
    }

    public interface IRewardAdInteractionListener
    {
        void OnAdShow();
        void OnVideoComplete();
        void OnAdClose();
    }

    public interface IFullScreenVideoAdInteractionListener
    {
        void OnAdShow();
        void OnVideoComplete();
        void OnAdClose();
    }

    public interface IAppDownloadListener
    {
    }

    public interface ISplashAdInteractionListener
    {
    }

    public interface IDislikeInteractionListener
    {
    }

    /// <summary>
    /// What AdDislike hands to its Java object; there is no Java side here to call it back.
    /// </summary>
    public sealed class DislikeInteractionCallback
    {
        public DislikeInteractionCallback(IDislikeInteractionListener listener)
        {
        }
    }
}
