using System.Linq;
using UnityEngine;
using Xunit;

// the engine's state is static, as in Unity: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// drives the game as the host's commands do, from a new start with no prefs
static class Play
{
	public static string Run(params string[] commands)
	{
		// Joins what each command gives back, in order.
		return string.Concat(commands.Select(Program.Command));
	}

	public static void Begin()
	{
		// Prefs, sign-in and this run's best are static, so each test resets them before a new
		// start.
		PlayerPrefs.DeleteAll();
		Social.localUser.authenticated = false;
		GameController.bestScoreThisTime = 0;
		Program.Start();
		// 4 s takes the splash (3.4 to 3.6 s) through to the menu.
		Run("wait 4");
	}

	// a game running, its help screen gone
	public static void Game()
	{
		Begin();
		Run("load Game", "look", "space");
	}

	public static string[] Heard()
	{
		return Application.scene.SelectMany(o => o.GetComponents<AudioSource>()).SelectMany(a => a.heard).Select(c => c.name).ToArray();
	}

	public static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	// the platforms stop, the next one dx from under the bird, and the bird jumps to it
	public static void Jump(float dx)
	{
		Transform bird = GameObject.Find("Player").transform;
		var platforms = Find<PlatformManager>("PlatformManager").listPlatforms;
		// Stopped platforms keep the position set below.
		platforms.ForEach(p => p.GetComponent<PlatformController>().hVelocity = 0);
		// The lowest platform above the bird. There must be one.
		Transform next = platforms.Select(p => p.transform).Where(p => p.position.y > bird.position.y).OrderBy(p => p.position.y).First();
		next.position = new Vector3(bird.position.x + dx, next.position.y);
		// 1.2 s (72 frames) is enough for the jump to land.
		Run("space", "wait 1.2");
	}

	public static void Until(System.Func<bool> done)
	{
		// At most 600 frames, 10 s at 60 per second, so a condition never met cannot hang the
		// test.
		for (int i = 0; i < 600 && !done(); i++) Run("wait 0");
	}

	public static void GameOver()
	{
		// 2 is off any platform, so the bird falls.
		Jump(2);
		Until(() => GameController.Paused);
		Run("look");
	}
}
