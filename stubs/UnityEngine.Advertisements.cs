// Stand-in for Unity Ads (UnityEngine.Advertisements): there is no ad network here, so an ad is
// always ready and Show prints that one would play.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady() => true;
        public static void Show() => Debug.Log("Advertisement.Show: an ad plays");
    }
}
