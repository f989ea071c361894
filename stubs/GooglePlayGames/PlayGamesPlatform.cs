// Google Play Games plug-in stand-in: sign-in is not here; activating it is only kept.
namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static bool activated;

		public static void Activate()
		{
			activated = true;
		}
	}
}
