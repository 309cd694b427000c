/*
 * Extension methods turn the C# AdOrientation and AdSlotType enums into the integer codes passed
 * to the Android side. A value with no matching case throws NotSupportedException instead of
 * falling back to a default.
 */
using System;
namespace ByteDance.Union
{
    internal static class AdOrientationAndroid
    {
        public static int ToAndroid(this AdOrientation orientation)
        {
            switch (orientation)
            {
                case AdOrientation.Vertical:
                    return 1; //BUAdOrientationVertical;
                case AdOrientation.Horizontal:
                    return 2; //BUAdOrientationHorizontal;
            }

            throw new NotSupportedException(string.Format("Unknown AdOrientation:{0}", orientation));
        }
    }

    internal static class AdSlotTypeAndroid
    {
        public static int ToAndroid(this AdSlotType type)
        {
            switch (type)
            {
                case AdSlotType.Banner:
                    return 1; //BU_AD_SLOT_TYPE_BANNER;
                case AdSlotType.InteractionAd:
                    return 2; //BU_AD_SLOT_TYPE_INTERACTION;
                case AdSlotType.Splash:
                    return 3; //BU_AD_SLOT_TYPE_SPLASH;
                case AdSlotType.CachedSplash:
                    return 4;  //BU_AD_SLOT_TYPE_SPLASH_CACHE;
                case AdSlotType.Feed:
                    return 5; //BU_AD_SLOT_TYPE_FEED;
                case AdSlotType.RewardVideo:
                    // No slot type maps to 6, so the codes jump from Feed's 5 to RewardVideo's 7.
                    return 7; //BU_AD_SLOT_TYPE_RECARD_VIDEO;
                case AdSlotType.FullScreenVideo:
                    return 8; //BU_AD_SLOT_TYPE_FULLSCREEN_VIDEO;
                case AdSlotType.DrawFeed:
                    return 9; // BU_AD_SLOT_TYPE_DRAW;

            }
            // Reached for any value outside the listed cases, such as an integer cast to
            // AdSlotType; the message includes that value.
            throw new NotSupportedException(string.Format("Unknown AdSlotType: {0}", type));
        }
    }
}
