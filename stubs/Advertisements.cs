// Stand-in for the Unity Ads package (UnityEngine.Advertisements): no video is shown; it ends on
// the next frame, when the callback gets the result.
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
        /// <summary>Stand-in only: whether a video is ready, and how the next one ends; tests may set them.</summary>
        public static bool ready = true;
        public static ShowResult result = ShowResult.Finished;

        public static bool IsReady(string placementId) { return ready; }

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("Unity Ads video " + placementId);
            ShowResult ending = result;
            Engine.nextFrame.Add(() => options.resultCallback(ending));
        }
    }
}
