// The start: does the host's part. It registers the menu and seven levels built from one placeholder
// layout, runs frames, turns typed commands into the player's mouse, keys and touches, and prints
// what is on screen.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Program {

	public static void Main() {
		Start();
		string line;
		// Engine.quit is tested before each read, so once a command sets it, as clicking Exit
		// does, no further line is read and only "quit" follows.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Console.Write(Command(line));
		Console.WriteLine("quit");
	}

	/// <summary>Registers the scenes, loads the menu and runs one frame.</summary>
	public static void Start() {
		// The menu has to be scene 0 and level n scene n, so that Application.loadedLevel and the
		// "level 1 1_level" header printed by Show agree.
		Engine.scenes = new() { ("menu", () => new GameObject("menu").AddComponent<MainMenu>()) };
		for (int i = 1; i <= 7; i++) {
			// Each lambda needs its own copy, because capturing i would build every level as
			// number 8, the value i holds after the loop.
			int level = i;
			Engine.scenes.Add((i + "_level", () => Level(level)));
		}
		Engine.Load(0);
		// This first frame starts the menu's scripts and fills GUI.drawn, so the first "show" or
		// "click" already sees the menu's buttons.
		Engine.Frame();
	}

	/// <summary>The one layout of every level. The stick comes first, so it is read before the ball is steered.</summary>
	static void Level(int number) {
		Joystick stick = Texture("TP", 794, 10, 220).AddComponent<Joystick>();
		Texture("jCamLeft", 10, 10, 100);
		Texture("jCamRight", 120, 10, 100);
		// At 914,658 with side 100 the pad ends at 1014,758, near the top-right corner of the 1024
		// by 768 screen, as pixelInset counts from the bottom-left.
		Texture("jReset", 914, 658, 100);

		GameObject player = Make("Player", 0, 0, 0, 1, true);
		player.renderer.material = new Material("ballDefault");
		player.AddComponent<Rigidbody>();
		player.AddComponent<AudioSource>();
		GameController game = player.AddComponent<GameController>();
		game.ScoreClip = new AudioClip("ScoreClip");
		game.JumpClip = new AudioClip("JumpClip");
		player.AddComponent<PlayerController>().TP = stick;

		Make("CameraPivot", 0, 0, 0).AddComponent<CameraController>();
		Make("Camera", 0, 4, 6);
		Make("frontObj", 0, 4, 6);
		Make("bottomObj", 0, 4, -6);
		Make("leftObj", -6, 4, 0);
		Make("rightObj", 6, 4, 0);
		Make("EndGameObj", 0, 6, -34);
		foreach (string arrow in new[] { "arrowXn", "arrowXp", "arrowYn", "arrowYp" })
			Make(arrow, 0, 0, 0, 0, true).renderer.enabled = false;

		Make("coin1", 0, 0, -4, 2, true).tag = "scores";
		Glow("coin1glow");
		Make("Paper_mat", 0, 0, -8, 2, true);
		Glow("glow_paper");
		Make("Default_mat", 0, 0, -12, 2, true);
		Glow("glow_default");
		Make("jmpZnegative", 0, 0, -16, 2);
		Make("jmp", 6, 0, 0, 2);
		Make("DeathPlane", -6, 0, 0, 2);
		Make("Finish", 0, 0, -40, 4).AddComponent<EndOfLevel>();
		// With box 0 the rocket has no collider, so Engine.Physics never pairs it with the ball.
		Make("Rocket", 0, 0, -44, 0, true).AddComponent<Rigidbody>();
		Glow("RocketFire").enableEmission = false;
		Make("Pause", 0, 0, 0).AddComponent<GamePause>();

		Text("ScoreText", "0", true);
		Text("LevelNumber", "Level " + number, true);
		// Total and TotalScore start disabled, so Show lists them only once a script enables them.
		Text("Total", "Total", false);
		Text("TotalScore", "0", false);
	}

	/// <summary>
	/// A positive box adds a trigger box with that edge, and seen adds a visible renderer with the
	/// material "default"; with neither, the object is only a named position.
	/// </summary>
	static GameObject Make(string name, float x, float y, float z, float box = 0, bool seen = false) {
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		if (box > 0)
			o.AddComponent<Collider>().size = box;
		if (seen)
			o.AddComponent<Renderer>();
		return o;
	}

	static ParticleSystem Glow(string name) => new GameObject(name).AddComponent<ParticleSystem>();

	static GameObject Texture(string name, float x, float y, float size) {
		GameObject o = new GameObject(name);
		o.AddComponent<GUITexture>().pixelInset = new Rect(x, y, size, size);
		return o;
	}

	static void Text(string name, string text, bool enabled) {
		GUIText t = new GameObject(name).AddComponent<GUIText>();
		t.text = text;
		t.enabled = enabled;
	}

	/// <summary>Carries out one typed command and gives what it prints.</summary>
	public static string Command(string line) {
		// Runs of spaces collapse, so "click  Main   Menu" gives the name "Main Menu".
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return "";
		string name = string.Join(" ", words.Skip(1));
		// The object is looked up for every command, though only show uses it; when several
		// objects share a name, the one created first is found.
		GameObject target = GameObject.Find(name);
		switch (words[0]) {
		case "show":
			return name == "" ? Show() : target == null ? "no " + name + "\n" : Describe(target);
		case "click":
			// With no match, FirstOrDefault yields the default tuple, whose text is null. Only
			// buttons drawn in the last frame's OnGUI can match, since each frame clears
			// GUI.drawn.
			var button = GUI.drawn.FirstOrDefault(d => d.kind == "button" && d.text == name);
			if (button.text != null)
				Input.Click(new Vector2(button.rect.center.x, Screen.height - button.rect.center.y));
			else if (TextureRect(name) is Rect pad)
				Input.Click(pad.center);
			else
				return "no " + name + "\n";
			break;
		case "key":
			Input.Press(name);
			break;
		case "axis":
			Input.SetAxis(words[1], Number(words[2]));
			break;
		case "touch":
			if (!(TextureRect(words[1]) is Rect r))
				return "no " + words[1] + "\n";
			// Offsets count in half-widths from the centre and are read only when both are given.
			// On TP (794, 10, 220), "touch TP 0.8 0" presses at x 904 + 0.8 * 110 = 992, which
			// Joystick reads back as 0.8.
			float x = words.Length > 3 ? Number(words[2]) : 0, y = words.Length > 3 ? Number(words[3]) : 0;
			Input.Down(new Vector2(r.center.x + x * r.width / 2, r.center.y + y * r.height / 2));
			break;
		case "release":
			Input.Lift();
			break;
		// Runs exactly N frames and, unlike the other input commands, no extra one; "frames 0"
		// runs none.
		case "frames":
			for (int i = int.Parse(words[1]); i > 0; i--)
				Engine.Frame();
			return "";
		default:
			// Unknown commands run no frame and echo the whole trimmed line.
			return "no " + line.Trim() + "\n";
		}
		// One frame follows each input, so scripts see a click or key in the frame it was set;
		// Input.EndFrame then clears it.
		Engine.Frame();
		return "";
	}

	/// <summary>
	/// Null when no object has that name or the object has no GUITexture.
	/// </summary>
	static Rect? TextureRect(string name) => GameObject.Find(name)?.guiTexture?.pixelInset;

	/// <summary>
	/// Invariant culture, so "0.8" parses the same under any locale.
	/// </summary>
	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	static string Show() {
		// Prints the scene, then the GUI entries in draw order, then the enabled GUITexts in
		// creation order.
		var o = new StringBuilder($"level {Application.loadedLevel} {Application.loadedLevelName}\n");
		foreach (var d in GUI.drawn)
			o.Append($"{d.kind} {d.text}\n");
		foreach (GameObject g in Engine.objects.Where(g => g.guiText != null && g.guiText.enabled))
			o.Append($"text {g.name}: {g.guiText.text}\n");
		return o.ToString();
	}

	/// <summary>
	/// Each line after the first appears only when the object has that part, always in the order
	/// renderer, collider, body, particles, sound.
	/// </summary>
	static string Describe(GameObject g) {
		Quaternion q = g.transform.rotation;
		var o = new StringBuilder($"{g.name} at {V(g.transform.position)} rotation ({N(q.x)}, {N(q.y)}, {N(q.z)}, {N(q.w)})\n");
		if (g.renderer != null)
			o.Append((g.renderer.enabled ? "visible " : "hidden ") + g.renderer.material.name + "\n");
		if (g.collider != null)
			o.Append("collider " + (g.collider.enabled ? "on" : "off") + "\n");
		Rigidbody b = g.rigidbody;
		if (b != null)
			o.Append($"velocity {V(b.velocity)} mass {N(b.mass)} drag {N(b.drag)} angularDrag {N(b.angularDrag)}\n");
		if (g.particleSystem?.isPlaying == true)
			o.Append("playing\n");
		if (g.particleSystem?.enableEmission == true)
			o.Append("emitting\n");
		if (g.audio?.lastSound != null)
			o.Append("sound " + g.audio.lastSound.name + "\n");
		return o.ToString();
	}

	static string V(Vector3 v) => $"({N(v.x)}, {N(v.y)}, {N(v.z)})";

	/// <summary>Two decimals, with no minus sign on a value that rounds to zero.</summary>
	static string N(float f) => (Math.Round(f, 2) + 0).ToString("F2", CultureInfo.InvariantCulture);
}
