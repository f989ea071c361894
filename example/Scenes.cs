// The scenes that Unity loads from the game's files, built here from the game's scripts. The art is blank:
// each picture has the name and size of the one it stands for.
using UnityEngine;

/// <summary>
/// Each builder creates its level's objects in Application.scene and wires their fields; the names
/// of objects, pictures and clips are what the host prints.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// These keys are the names that LoadLevel and the host's load command accept.
		Application.levels["Splash"] = Splash;
		Application.levels["Menu"] = Menu;
		Application.levels["Game"] = Game;
		Application.levels["VALVOTEC"] = ValvotecDemo.Scene;
	}

	static void Splash()
	{
		MainCamera();
		Make("SplashScreen", 0, 0).AddComponent<SplashScreen>().loadingTexture = Art("loading", 480, 800);
	}

	static void Menu()
	{
		MainCamera();
		Falls(true, null);
		HomeController home = Make("HomeController", 0, 0).AddComponent<HomeController>();
		home.fadeTexture = Art("fade", 480, 800);
		home.androidSkin = new GUISkin();
		GameObject ground = Make("Ground", 0, -3);
		ground.tag = "Platform";
		ground.AddComponent<Collider2D>().size = new Vector2(6, 1);
		// The bird starts on the ground. Its box is 1 high at y -2, so its bottom is at -2.5, and
		// the ground's top is -3 + 1/2 = -2.5. The first physics step lands it there and sends
		// OnCollisionEnter2D to both.
		GameObject bird = Bird();
		bird.AddComponent<Collider2D>().size = new Vector2(0.6f, 1);
		PlayerFakeMenu fake = bird.AddComponent<PlayerFakeMenu>();
		fake.gravityScale = 2;
		fake.force = 400;
		GameObject button = Make("SoundButton", 2.2f, 4.2f);
		button.AddComponent<Collider2D>();
		// Looping, so once played it stays heard past its 60 s length.
		Sound(button, "music", 60).loop = true;
		SoundButton sound = button.AddComponent<SoundButton>();
		sound.spriteRenderer = Show(button, "sound_on", 100, 100);
		sound.spriteON = sound.spriteRenderer.sprite;
		sound.spriteOFF = Picture("sound_off", 100, 100);
		// Bird adds a single AudioSource, the jump sound, so this is that one.
		sound.playerAudioSrc = bird.GetComponent<AudioSource>();
	}

	static void Game()
	{
		GameObject cam = MainCamera();
		cam.AddComponent<CameraController>();
		// Parented to the camera, so the waterfall and rocks move up with it.
		Falls(false, cam.transform);
		GameObject platform = Make("Platform", 0, 0);
		// As a template, neither it nor its sprite child is active or findable; Copy leaves the
		// flag off, so only Instantiate's copies run.
		platform.prefab = true;
		platform.AddComponent<PlatformController>().hVelocity = 1;
		Show(Make("PlatformSprite", 0, 0, platform.transform), "platform", 200, 40);
		PlatformManager manager = Make("PlatformManager", 0, 0).AddComponent<PlatformManager>();
		manager.platformPrefab = platform;
		manager.platformDistance = 2.5f;
		manager.platformCreatePosition = new Vector3(0, -20);
		PlayerController player = Bird().AddComponent<PlayerController>();
		player.force = 560;
		player.gravityScale = 2;
		player.fallingSound = Clip("falling", 1);
		// Made at (0, 4) while the camera is at 0, so it stays 4 above the camera as it climbs.
		Make("ScoreGUI", 0, 4, cam.transform).AddComponent<TextMesh>().text = "0";
		GameObject tourist = Make("Tourist", 0, -4);
		Show(tourist, "tourist", 120, 160);
		Sound(tourist, "cheer", 2);
		tourist.AddComponent<Tourist>();
		GameObject control = Make("GameController", 0, 0);
		Sound(control, "score", 1);
		GameController game = control.AddComponent<GameController>();
		game.startScreen = Make("StartScreen", 0, 0);
		game.startScreen.prefab = true;
		game.startScreen.AddComponent<StartScreenController>();
		game.startScreen.AddComponent<TextMesh>().text = "Tap to jump";
		game.endScreen = Make("EndScreen", 0, 0);
		game.endScreen.prefab = true;
		// Made at y 1 and then parented, so it sits 1 above wherever a copy of the end screen is
		// placed.
		GameObject panel = Make("GameOver", 0, 1, game.endScreen.transform);
		panel.AddComponent<TextMesh>().text = "Game over";
		ShowAnimation slide = panel.AddComponent<ShowAnimation>();
		slide.timeToShow = 0.5f;
		slide.delayToShow = 0.5f;
	}

	/// <summary>
	/// x and y are world coordinates: the parent setter keeps the world place that was set just
	/// before.
	/// </summary>
	static GameObject Make(string name, float x, float y, Transform parent = null)
	{
		var o = new GameObject(name);
		o.transform.position = new Vector3(x, y);
		o.transform.parent = parent;
		return o;
	}

	static GameObject MainCamera()
	{
		GameObject o = Make("Main Camera", 0, 0);
		o.tag = "MainCamera";
		o.AddComponent<Camera>();
		return o;
	}

	static GameObject Bird()
	{
		GameObject bird = Make("Player", 0, -2);
		Show(bird, "woodpecker", 60, 80);
		bird.AddComponent<Rigidbody2D>();
		bird.AddComponent<Animator>();
		Sound(bird, "jump", 1.5f);
		return bird;
	}

	// the waterfall behind the bird, with its rocks
	static void Falls(bool isMenu, Transform parent)
	{
		GameObject o = Make("Waterfall", 0, 0, parent);
		// A plain Renderer, not a sprite, so the host prints its texture and offset.
		o.AddComponent<Renderer>().material.mainTexture = Art("waterfall", 256, 512);
		if (!isMenu) {
			AudioSource s = Sound(o, "waterfall", 10);
			// playOnAwake makes the source play when it gets OnEnable, and loop keeps it heard
			// past its 10 s length.
			s.loop = s.playOnAwake = true;
		}
		Waterfall w = o.AddComponent<Waterfall>();
		w.isMenu = isMenu;
		w.velocity = 0.05f;
		w.offset = -0.02f;
		w.offsetRocks = -0.0005f;
		w.darkRange = 0.6f;
		// Waterfall and RocksRandomSelector hold the same two rock renderers.
		w.leftRockRenderer = Make("LeftRock", -2.7f, 0, parent).AddComponent<Renderer>();
		w.rightRockRenderer = Make("RightRock", 2.7f, 0, parent).AddComponent<Renderer>();
		RocksRandomSelector rocks = o.AddComponent<RocksRandomSelector>();
		rocks.leftRock = w.leftRockRenderer;
		rocks.rightRock = w.rightRockRenderer;
		rocks.textures = new Texture[] { Art("rocks_a", 64, 512), Art("rocks_b", 64, 512), Art("rocks_c", 64, 512) };
	}

	static Texture2D Art(string name, int width, int height)
	{
		return new Texture2D(width, height) { name = name };
	}

	static Sprite Picture(string name, int width, int height)
	{
		// The rect covers the whole texture, so SpriteRenderer.bounds follows the size: 200 by 40
		// gives extents (1, 0.2).
		Sprite s = Sprite.Create(Art(name, width, height), new Rect(0, 0, width, height));
		s.name = name;
		return s;
	}

	static SpriteRenderer Show(GameObject o, string name, int width, int height)
	{
		SpriteRenderer r = o.AddComponent<SpriteRenderer>();
		r.sprite = Picture(name, width, height);
		return r;
	}

	static AudioClip Clip(string name, float length)
	{
		// The length, in seconds, bounds how long AudioSource reports the clip as playing or
		// heard.
		return new AudioClip { name = name, length = length };
	}

	static AudioSource Sound(GameObject o, string clip, float length)
	{
		AudioSource s = o.AddComponent<AudioSource>();
		s.clip = Clip(clip, length);
		return s;
	}
}
