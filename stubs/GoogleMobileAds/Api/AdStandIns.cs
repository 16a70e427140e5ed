// Empty stand-ins for the three ad SDK types that src/GoogleMobileAds names; nothing in the game
// calls the ad code, it only has to compile.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }

    public class CustomNativeEventArgs : EventArgs { }

    public class AdFailedToLoadEventArgs : EventArgs { }
}
