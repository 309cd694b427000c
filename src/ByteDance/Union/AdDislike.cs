/*
 * Wraps an Android Java ad object and forwards two calls to Java methods by name: showing the
 * dislike dialog and registering a listener, which is first wrapped in a
 * DislikeInteractionCallback.
 */
using UnityEngine;

namespace ByteDance.Union
{
    public sealed class AdDislike
    {
        readonly AndroidJavaObject ad;

        internal AdDislike(AndroidJavaObject ad)
        {
            this.ad = ad;
        }

        public void ShowDislikeDialog()
        {
            this.ad.Call("showDislikeDialog");
        }

        public void SetDislikeInteractionCallback(IDislikeInteractionListener listener)
        {
            var callback = new DislikeInteractionCallback(listener);
            this.ad.Call("setDislikeInteractionCallback", callback);
        }
    }
}
