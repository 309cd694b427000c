/*
 * Exposes splash-ad listener setters and Dispose, but every body is empty, so none of these calls
 * has any effect.
 */
namespace ByteDance.Union
{
    public sealed class BUExpressSplashAd
    {
        public void SetSplashInteractionListener(ISplashAdInteractionListener listener)
        {

        }

        public void SetDownloadListener(IAppDownloadListener listener)
        {

        }

        public void Dispose()
        {

        }

    }
}
