using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class, so that its tests run one after another: the scripts keep static state.
public class GameTests {
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// Scene.Load clears only the player loop's lists, so Manager's static fields are set back here
	/// by hand before the scene is rebuilt.
	/// </summary>
	public GameTests() {
		Manager.game_mode = null;
		Manager.answer = null;
		Manager.timeToDisplay = Manager.max_timeToDisplay;
		Console.SetOut(output);
		Scene.Load();
		PlayerLoop.Frame(Scene.dt);
	}

	static GameObject Find(string tag) => GameObject.FindGameObjectWithTag(tag);
	static string Label(string tag) => Find(tag).GetComponent<Text>().text;
	/// <summary>
	/// Scene.Load gives both answer markers a zero scale, so a nonzero x scale means the marker is
	/// visible.
	/// </summary>
	static bool Shown(string tag) => Find(tag).transform.localScale.x != 0;
	static string[] Answers => new[] { Label("result1"), Label("result2"), Label("result3") };
	/// <summary>
	/// Searches only objects in the scene, so the prefab that Resources.Register removes from the
	/// scene is not counted.
	/// </summary>
	static List<GameObject> Items => PlayerLoop.objects.FindAll(item => item.GetComponent<FallingItem>() != null);

	static void Answer(bool right) {
		// Picks the first button whose label matches the correct result exactly when right is
		// true; with answers 3, 5, 7, a correct result of 5 and right true, the index is 1 and
		// result2 is clicked. When no label fits, the index is -1 and no object named result0
		// exists, so Click plays no frame.
		Scene.Click("result" + (Array.FindIndex(Answers, answer => (answer == Manager.correct_result) == right) + 1));
	}

	[Fact]
	public void StartLaysOutTheMainMenuAndDropsFiveItems() {
		Assert.Equal(6, Manager.bounds_x);
		Assert.Equal(new Vector3(3, 5, -20), Camera.main.transform.position);
		Assert.Equal(Manager.bounds_x / 2, Find("main_menu").transform.position.x);
		Assert.Equal(-1000, Find("game_interfaces").transform.position.x);
		Assert.Equal(-1000, Find("user_menu").transform.position.x);
		Assert.Equal(5, Items.Count);
	}

	[Fact]
	public void FallingItemsFallByTheirSpeedAndComeBackAtTheTop() {
		List<GameObject> items = Items;
		float[] before = items.Select(item => item.transform.position.y).ToArray();
		PlayerLoop.Frame(Scene.dt);
		for (int i = 0; i < items.Count; i++)
			Assert.Equal(before[i] - items[i].GetComponent<FallingItem>().speed, items[i].transform.position.y);
		items[0].transform.position = new Vector3(1, -1.5f, 0);
		PlayerLoop.Frame(Scene.dt);
		// After one frame from y -1.5, the item must be back higher up and within the playing
		// width.
		Assert.InRange(items[0].transform.position.y, 9.9f, 20);
		Assert.InRange(items[0].transform.position.x, 0, Manager.bounds_x);
	}

	[Fact]
	public void NewGameResetsAndAsksTheFirstQuestion() {
		Scene.Click("NewGame");
		Assert.Contains("sound: sound1", output.ToString());
		Assert.True(Scene.OnScreen("game_interfaces"));
		Assert.False(Scene.OnScreen("main_menu"));
		// Click plays one frame after the press, so the timer has already lost one dt.
		Assert.Equal(Manager.max_timeToDisplay - Scene.dt, Manager.timeToDisplay);
		Assert.Equal("QUESTION # 1", Label("quest_num"));
		Assert.Equal("YOUR SCORE: 0", Label("user_score"));
		Assert.Matches(@"^\S+ [-+:*] \S+ =\?$", Label("quest_text"));
		Assert.Contains(Manager.correct_result, Answers);
	}

	[Fact]
	public void RightAnswerScoresAndShowsTheCorrectMarkForASecond() {
		Scene.Click("NewGame");
		Answer(true);
		Assert.Contains("sound: sound2", output.ToString());
		Assert.Equal("YOUR SCORE: 1", Label("user_score"));
		Assert.Equal("QUESTION # 2", Label("quest_num"));
		Assert.True(Shown("correct_event"));
		Assert.False(Shown("fail_event"));
		// Play(0.5) is 16 frames, so the mark is still on halfway and gone after about a second in
		// all.
		Scene.Play(0.5);
		Assert.True(Shown("correct_event"));
		Scene.Play(0.5);
		Assert.False(Shown("correct_event"));
	}

	[Fact]
	public void WrongAnswerTakesAPointButNeverBelowZero() {
		Scene.Click("NewGame");
		// A question whose three answers are all right, such as 0 : b, can come.
		while (Answers.All(answer => answer == Manager.correct_result))
			Scene.Click("NewGame");
		Answer(false);
		Assert.Contains("sound: sound3", output.ToString());
		Assert.Equal("YOUR SCORE: 0", Label("user_score"));
		Assert.True(Shown("fail_event"));
		Assert.False(Shown("correct_event"));
		// Raises the score above zero first, so the next wrong answer can be seen to take off one
		// point.
		do
			Answer(true);
		while (Answers.All(answer => answer == Manager.correct_result));
		int score = Manager.game_score;
		Answer(false);
		Assert.Equal("YOUR SCORE: " + (score - 1), Label("user_score"));
	}

	[Fact]
	public void EachRightAnswerIsItsQuestionRoundedToTwoPlaces() {
		Scene.Click("NewGame");
		HashSet<string> operators = new HashSet<string>();
		for (int i = 0; i < 200; i++) {
			Match quest = Regex.Match(Label("quest_text"), @"^(\S+) ([-+:*]) (\S+) =\?$");
			double a = double.Parse(quest.Groups[1].Value), b = double.Parse(quest.Groups[3].Value);
			double result = quest.Groups[2].Value switch { "-" => a - b, "+" => a + b, ":" => a / b, _ => a * b };
			// Compares to two decimal places, the precision the answer is rounded to.
			Assert.Equal(Math.Round(result, 2), double.Parse(Manager.correct_result), 2);
			Assert.Contains(Manager.correct_result, Answers);
			operators.Add(quest.Groups[2].Value);
			Answer(true);
		}
		Assert.Equal(4, operators.Count);
	}

	[Fact]
	public void TimeOutShowsTheScoreWithTheRatingAndColourOfItsBand() {
		Color32 green = new Color32(0, 158, 40, 255);
		var bands = new (int score, string rating, Color32 colour)[] {
			(5, "Slowly. Maybe need practice?", new Color32(156, 0, 0, 255)),
			(15, "Not bad. But you can better!", new Color32(255, 90, 0, 255)),
			(25, "Good! Keep brain tonus!", new Color32(32, 201, 0, 255)),
			(30, "Excellent! You are biorobot?", green),
			(40, "Really, you are genius!", green),
			(50, "Incredible! Fantastic thinking speed!", green),
			(60, "Best of the best!", green),
			(61, "God!?", green),
		};
		foreach (var band in bands) {
			Scene.Click("NewGame");
			// The score is set directly, so that the end screen shows this band.
			Manager.game_score = band.score;
			// 59.9 s is 1916.8 dt, rounded to 1917 frames, and 0.2 s is 6 more frames, so the game
			// must end between them, about 60 s after NewGame.
			Scene.Play(59.9);
			Assert.True(Scene.OnScreen("game_interfaces"));
			Scene.Play(0.2);
			Assert.False(Scene.OnScreen("game_interfaces"));
			Assert.True(Scene.OnScreen("user_menu"));
			Assert.Equal(band.score.ToString(), Label("game_score"));
			Assert.Equal(band.rating, Label("game_score_title"));
			foreach (string tag in new[] { "game_score", "game_score_title", "game_over_title", "game_over_title2" })
				Assert.Equal(band.colour, Find(tag).GetComponent<Text>().color);
		}
	}

	[Fact]
	public void QuitBringsTheMainMenuBackAndResetsTheGame() {
		Scene.Click("NewGame");
		Answer(true);
		// Running out the clock brings up the user menu, where the quit button is.
		Scene.Play(61);
		Scene.Click("quit");
		Assert.True(Scene.OnScreen("main_menu"));
		Assert.False(Scene.OnScreen("user_menu"));
		Assert.False(Scene.OnScreen("game_interfaces"));
		Assert.Equal(0, Manager.game_score);
		Assert.Equal(0, Manager.total_questions);
		Assert.Equal(Manager.max_timeToDisplay, Manager.timeToDisplay);
	}

	[Fact]
	public void ExitQuitsTheApplication() {
		Scene.Click("Exit");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void ReviewOpensTheStorePage() {
		Scene.Click("game_reviews");
		Assert.Contains("open: http://play.google.com/store/apps/details?id=com.example.quizapp", output.ToString());
	}
}
