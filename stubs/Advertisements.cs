// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ad network here. An ad is
// ready (a test may say that none is), and showing one ends at once.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        /// <summary>Whether an ad is ready; a test may set it to false.</summary>
        public static bool ready = true;

        // An ad ends at once.
        public static bool isShowing => false;

        public static bool IsReady() => ready;

        public static void Show() => Console.WriteLine("ad shown");
    }
}
