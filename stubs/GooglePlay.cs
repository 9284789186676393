// Stand-ins for the Google Play Games and Google Mobile Ads plug-ins and Unity's social API: the
// scripts only name these namespaces in `using` lines, so they are empty.
namespace GooglePlayGames.BasicApi { }
namespace GoogleMobileAds.Api { }
namespace UnityEngine.SocialPlatforms { }
