// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ad is fetched or drawn;
// it prints and keeps how many ads were shown.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static int shownCount;

        public static void Show(string placementId, object showOptions)
        {
            shownCount++;
            Debug.Log("ads: Unity ad shown");
        }
    }
}
