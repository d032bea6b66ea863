// Stand-in for the game's Unity scene files: each method builds one scene's objects and wires its
// scripts, as the scene would. Art and sound are blank placeholders.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	/// <summary>
	/// Registers every scene in build order, under the names the scripts load.
	/// </summary>
	public static void Register () {
		Engine.Register("Splash", Splash);
		Engine.Register("TitleScreen", Title);
		Engine.Register("StageSelectionScreen", StageSelection);
		Engine.Register("OptionsScreen", Options);
		Engine.Register("Credits", Credits);
		for (int i = 0; i < 5; i++) {
			int stage = i;
			Engine.Register("Byte" + stage + "Bit0", () => Stage(stage));
		}
	}

	static void Splash () {
		RectTransform text = Label("SplashText", "Splash", 0f, 0f);
		SplashScreen splash = text.gameObject.AddComponent<SplashScreen>();
		splash.text = text.GetComponent<Text>();
		splash.fadeInOutAnimator = text.gameObject.AddComponent<Animator>();
		// exceptionScene 0: only a new Splash would end the music.
		GameObject music = new GameObject("Music", typeof(AudioSource), typeof(DontDestroyOnLoad));
		music.AddComponent<MusicManager>().tracks = new[] { Clip("Track0"), Clip("Track1"), Clip("Track2") };
	}

	static void Title () {
		TitleScreen title = new GameObject("TitleScreen").AddComponent<TitleScreen>();
		title.Title = Label("Title", "Title", 0f, 350f);
		title.PlayGameButton = Label("PlayGameButton", "Play", 0f, -300f);
		title.OptionsButton = Label("OptionsButton", "Options", 0f, -350f);
		title.CreditsButton = Label("CreditsButton", "Credits", 0f, -400f);
	}

	static void StageSelection () {
		BitSelectionScreen selection = new GameObject("StageSelection").AddComponent<BitSelectionScreen>();
		selection.title = Label("StageTitle", "Stages", 0f, 300f);
		selection.bits = new RectTransform[5];
		for (int i = 0; i < 5; i++) {
			selection.bits[i] = Label("Bit" + i, "Bit " + i, 720 + i * 40, -50 * i);
		}
	}

	static void Options () {
		OptionsScreen options = new GameObject("Options").AddComponent<OptionsScreen>();
		options.backText = Label("BackText", "Back", 0f, -160f).GetComponent<Text>();
		options.colorText = Label("ColorText", "Colour", 0f, 0f).GetComponent<Text>();
		options.sprites = new SpriteRenderer[2];
		for (int i = 0; i < 2; i++) {
			options.sprites[i] = new GameObject("Arrow" + i, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
		}
	}

	static void Credits () {
		RectTransform text = Label("CreditsText", "", 0f, 0f);
		CreditsScreen credits = text.gameObject.AddComponent<CreditsScreen>();
		credits.text = text.GetComponent<Text>();
		// Short lines: the script types a letter each 100 ms and holds a line 3 s.
		credits.lines = new[] { "By+us", "Bye" };
	}

	/// <summary>
	/// The player stands on the floor, between it and the ceiling, each 0.05 from the checks, within
	/// the ground rays' reach (0.2 down, 0.1 up); the triggers lie ahead, out of the rays' way.
	/// </summary>
	static void Stage (int stage) {
		Box("Floor", "LevelCollider", 0f, -1.1f, 40f);
		Box("Ceiling", "LevelCollider", 0f, 1.1f, 40f);
		Box("GravitySwapperUp", "GravitySwapperUp", 4f, 0f, 1f);
		Box("GravitySwapperDown", "GravitySwapperDown", 8f, 0f, 1f);
		Box("Finish", "Finish", 12f, 0f, 1f);
		GameObject player = Box("Player", "Player", 0f, 0f, 1f);
		player.AddComponent<Rigidbody2D>();
		RescuebitCharacterController controller = player.AddComponent<RescuebitCharacterController>();
		controller.audio = player.AddComponent<AudioSource>();
		Child(player, "TopLeftCheck", -0.4f, 0.55f);
		Child(player, "TopRightCheck", 0.4f, 0.55f);
		Child(player, "BottomLeftCheck", -0.4f, -0.55f);
		Child(player, "BottomRightCheck", 0.4f, -0.55f);
		controller.sprite = Child(player, "Sprite", 0f, 0f);
		controller.sprite.gameObject.AddComponent<SpriteRenderer>();
		controller.jumpClip = Clip("Jump");
		controller.gravitySwapClip = Clip("GravitySwap");
		controller.maxSpeed = 5f;
		controller.jumpForce = 300f;
		LevelManager levelManager = new GameObject("LevelManager").AddComponent<LevelManager>();
		levelManager.player = controller;
		levelManager.stage = stage;
		controller.levelManager = levelManager;
	}

	static RectTransform Label (string name, string text, float x, float y) {
		GameObject label = new GameObject(name, typeof(RectTransform), typeof(Text));
		label.transform.localPosition = new Vector3(x, y, 0f);
		label.GetComponent<Text>().text = text;
		return (RectTransform)label.transform;
	}

	// A square box, or a long one for the floor and ceiling, 1 high.
	static GameObject Box (string name, string tag, float x, float y, float width) {
		GameObject box = new GameObject(name, typeof(BoxCollider2D)) { tag = tag };
		box.transform.localPosition = new Vector3(x, y, 0f);
		box.GetComponent<BoxCollider2D>().size = new Vector2(width, 1f);
		return box;
	}

	static Transform Child (GameObject parent, string name, float x, float y) {
		Transform child = new GameObject(name).transform;
		child.parent = parent.transform;
		child.localPosition = new Vector3(x, y, 0f);
		return child;
	}

	static AudioClip Clip (string name) {
		return new AudioClip { name = name };
	}
}
