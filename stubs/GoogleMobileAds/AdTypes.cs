// Stand-in for the Google Mobile Ads types that src/GoogleMobileAds/Common names: empty, as the
// interfaces there only pass them on.
using System;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
    }

    public class AdRequest
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
