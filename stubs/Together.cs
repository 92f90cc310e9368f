// Stand-in for the Together ad SDK (TGSDK), which can't be had here: there is no ad network, so no
// ad is ever ready and none is shown.
namespace Together
{
    public static class TGSDK
    {
        /// <summary>The placement that CouldShowAd was last asked about.</summary>
        public static string askedPlacement;

        public static void Initialize()
        {
        }

        public static void PreloadAd()
        {
        }

        public static bool CouldShowAd(string placement)
        {
            askedPlacement = placement;
            return false;
        }

        public static void ShowAd(string placement)
        {
        }
    }
}
