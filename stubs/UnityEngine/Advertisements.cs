// Unity Ads stand-in: the game names this namespace and calls nothing in it.
namespace UnityEngine.Advertisements
{
}
