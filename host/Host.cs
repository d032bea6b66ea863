// Stand-in for the Unity host: loads the game's scenes and runs their frames, driven by commands
// typed one a line on standard input. The program ends at the end of input.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static class Host {
	const string usage = "usage: wait SECONDS | press NAME | axis NAME VALUE | touch NAME | show";

	static Host () {
		Scenes.Register();
	}

	static void Main () {
		Engine.SceneLoaded += name => Console.WriteLine("scene " + name);
		Start();
		string line;
		while ((line = Console.ReadLine()) != null) {
			Execute(line, Console.Out);
		}
	}

	/// <summary>
	/// Starts the game afresh at its first scene.
	/// </summary>
	public static void Start () {
		Engine.Start();
	}

	public static void Execute (string line, TextWriter output) {
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words[0] : "";
		float value;
		GameObject player = GameObject.Find("Player"), trigger = command == "touch" && words.Length == 2 ? GameObject.Find(words[1]) : null;
		if (command == "wait" && words.Length == 2 && Number(words[1], out value)) {
			Engine.Run(value);
		}
		else if (command == "press" && words.Length == 2) {
			if (Enum.IsDefined(typeof(KeyCode), words[1])) {
				Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
			}
			else {
				Input.Press(words[1]);
			}
			Engine.Frame();
		}
		else if (command == "axis" && words.Length == 3 && Number(words[2], out value)) {
			Input.SetAxis(words[1], value);
		}
		else if (trigger != null && player != null) {
			// The contact the physics engine would report to the player.
			player.SendMessage("OnTriggerEnter2D", trigger.GetComponent<Collider2D>());
		}
		else if (command == "show" && words.Length == 1) {
			Show(output);
		}
		else {
			output.WriteLine(usage);
		}
	}

	static bool Number (string word, out float value) {
		return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	/// <summary>
	/// Prints every live object: name, position, rotation z and what its components show.
	/// </summary>
	static void Show (TextWriter output) {
		foreach (Transform transform in Resources.FindObjectsOfTypeAll<Transform>()) {
			GameObject o = transform.gameObject;
			string line = string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.###}, {2:0.###}) rot {3:0.#}", o.name, transform.position.x, transform.position.y, transform.rotation.eulerAngles.z);
			Text text = o.GetComponent<Text>();
			SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
			Animator animator = o.GetComponent<Animator>();
			AudioSource audio = o.GetComponent<AudioSource>();
			Rigidbody2D body = o.GetComponent<Rigidbody2D>();
			if (text != null) line += " text \"" + text.text.Replace("\n", "\\n") + "\" " + Hex(text.color);
			if (sprite != null) line += " sprite " + Hex(sprite.color);
			if (animator != null) line += " animator " + (animator.state ?? "-");
			if (audio != null) line += " audio " + (audio.clip == null ? "-" : audio.clip.name) + (audio.isPlaying ? " playing" : " stopped");
			if (body != null) line += string.Format(CultureInfo.InvariantCulture, " velocity ({0:0.###}, {1:0.###})", body.velocity.x, body.velocity.y);
			output.WriteLine(line);
		}
	}

	/// <summary>
	/// The colour as RRGGBB.
	/// </summary>
	public static string Hex (Color color) {
		return string.Format("{0:X2}{1:X2}{2:X2}", (int)Math.Round(color.r * 255), (int)Math.Round(color.g * 255), (int)Math.Round(color.b * 255));
	}
}
