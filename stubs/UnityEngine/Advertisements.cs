// Stand-in for Unity Ads: an ad is always ready and reports it was watched to the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        /// <summary>
        /// Always true here, unlike Unity Ads.
        /// </summary>
        public static bool IsReady() { return true; }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Console.WriteLine("ad " + placementId + " watched");
            showOptions.resultCallback(ShowResult.Finished);
        }
    }
}
