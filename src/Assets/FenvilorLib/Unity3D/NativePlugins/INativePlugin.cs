/*
 * Declares the platform services the game calls: vibration, store and other-app actions,
 * installed-app checks, country and language lookups, and subscription status.
 */
using System.Collections.Generic;

namespace Assets.FenvilorLib.Unity3D.NativePlugins
{
    public interface INativePlugin
    {
        void Vibrate(long milliseconds);

        void RateThisApp();

        void RunOtherApp(string appId);

        void ShowOtherApp(string appId);

        uint CountInstalledApps(IEnumerable<string> appIds);

        bool IsAppInstalled(string appId);

        string Country();

        string Language();

        void CheckSubscriptionStatus();
    }
}
