// Does Unity's part for the game: loads the scene's objects, plays frames, hands clicks on
// and prints the screen as text.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scene {
	/// <summary>
	/// 1/32 is exact in binary, so frames add up without drift: one second is exactly 32 frames.
	/// </summary>
	public const float dt = 1 / 32f;

	// Each screen with its texts and the buttons on it.
	static readonly (string tag, string[] texts, string buttons)[] screens = {
		("main_menu", new string[0], "NewGame Exit game_reviews"),
		("game_interfaces", new[] { "quest_num", "user_score", "game_timer", "quest_text", "result1", "result2", "result3" }, "result1 result2 result3"),
		("user_menu", new[] { "game_over_title", "game_over_title2", "game_score", "game_score_title" }, "quit"),
	};

	// The scene of a 480 x 800 portrait phone, the camera with Manager first.
	public static void Load() {
		// Clearing first lets Load run again on a fresh scene, as each test does.
		PlayerLoop.Clear();
		Screen.width = 480;
		Screen.height = 800;
		GameObject camera = Add("MainCamera");
		camera.AddComponent<Camera>().orthographicSize = 5;
		camera.AddComponent<Manager>();
		GameObject mainMenu = Add("main_menu");
		// MainMenu.Start divides by this object's renderer width, so the Renderer added below is
		// needed.
		mainMenu.AddComponent<MainMenu>();
		// A blank placeholder for the menu's missing art.
		mainMenu.AddComponent<Renderer>().bounds.size = new Vector3(5.88f, 5.88f, 0);
		Add("game_interfaces").AddComponent<GameInterfaces>();
		Add("user_menu").AddComponent<UserMenu>();
		foreach (string tag in new[] { "quest_num", "quest_text", "user_score", "game_timer", "game_score", "game_score_title" })
			Add(tag).AddComponent<Text>();
		Add("game_over_title").AddComponent<Text>().text = "GAME OVER";
		Add("game_over_title2").AddComponent<Text>().text = "YOUR SCORE";
		for (int i = 1; i <= 3; i++) {
			GameObject result = Add("result" + i);
			result.AddComponent<Text>();
			result.AddComponent<choose>();
			Add("sound" + i).AddComponent<AudioSource>();
		}
		// A zero scale hides a mark; Print and the tests read localScale.x != 0 as shown.
		Add("correct_event").transform.localScale = new Vector3();
		Add("fail_event").transform.localScale = new Vector3();
		Add("NewGame").AddComponent<NewGame>();
		Add("quit").AddComponent<quit>();
		Add("Exit").AddComponent<Exit>();
		Add("game_reviews").AddComponent<game_reviews>();
		// The prefab is kept out of the scene, so only its copies run Start and Update.
		GameObject item = new GameObject("1");
		item.AddComponent<FallingItem>();
		item.AddComponent<Animator>();
		Resources.Register("1", item);
	}

	static GameObject Add(string tag) {
		GameObject item = new GameObject(tag);
		// Tag and name are the same, so both Click and FindGameObjectWithTag reach the object.
		item.tag = tag;
		return item;
	}

	public static void Play(double seconds) {
		// The time becomes whole frames: 0.5 s is 16 frames, and 59.9 s is 1916.8, rounded to
		// 1917.
		for (int i = 0; i < Math.Round(seconds / dt); i++)
			PlayerLoop.Frame(dt);
	}

	// Clicks the object of that name, then plays one frame; false when there is none.
	public static bool Click(string name) {
		// With duplicate names, the first object made is clicked.
		GameObject target = PlayerLoop.objects.Find(item => item.name == name);
		if (target == null)
			return false;
		PlayerLoop.Click(target);
		PlayerLoop.Frame(dt);
		return true;
	}

	// Whether the object stands on screen: its x between 0 and Manager.bounds_x.
	public static bool OnScreen(string tag) {
		// A tag with no object gives null here, and reading its transform throws.
		float x = GameObject.FindGameObjectWithTag(tag).transform.position.x;
		// Hidden screens are parked at x = -1000, which this excludes.
		return x >= 0 && x <= Manager.bounds_x;
	}

	public static void Print() {
		foreach (var screen in screens) {
			if (!OnScreen(screen.tag))
				continue;
			Console.WriteLine("[" + screen.tag + "] buttons: " + screen.buttons);
			foreach (string tag in screen.texts) {
				Text text = GameObject.FindGameObjectWithTag(tag).GetComponent<Text>();
				// A zero alpha, the default, means no colour was set, so none is printed.
				string color = text.color.a == 0 ? "" : "  (colour " + text.color.r + "," + text.color.g + "," + text.color.b + ")";
				Console.WriteLine("  " + tag + ": " + text.text + color);
			}
		}
		foreach (string mark in new[] { "correct_event", "fail_event" })
			if (GameObject.FindGameObjectWithTag(mark).transform.localScale.x != 0)
				Console.WriteLine("  " + mark + " shown");
	}
}
