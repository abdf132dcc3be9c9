/*
 * Runs a timed arithmetic quiz as a per-frame state machine driven by the static string game_mode.
 * Click scripts set that mode to "new_game" or "exit", and Update advances it through
 * "game_started", "game_playing" and "game_paused". Panels found by tag are shown by setting their
 * x to bounds_x/2, the horizontal screen centre in world units, and hidden by shifting x by -1000.
 * new_quest writes a question and three choices and stores correct_result as text. A clicked
 * choice writes answer, which Update compares as a string, scores, and follows with the next
 * question; these statics are shared with the click scripts.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


[System.Serializable]
public class Manager : MonoBehaviour {
	public static float CameraPixelWidth;
	public static float CameraPixelHeight;
	/// <summary>
	/// World-space width of the visible screen, computed in Start and reused to centre panels and
	/// to spread the spawned objects.
	/// </summary>
	public static float bounds_x;
	
	/// <summary>
	/// Seconds left in the round; the initial 6 is replaced by max_timeToDisplay whenever a game
	/// starts or exits.
	/// </summary>
	public static float timeToDisplay=6; 
	public static float max_timeToDisplay=60;
	
	public static string game_mode;
	public static int game_score;
	/// <summary>
	/// Text of the last clicked choice, or empty when no answer is pending; Update clears it after
	/// scoring, so each click is counted once.
	/// </summary>
	public static string answer;
	/// <summary>
	/// Text of the right answer, produced by the same float ToString as the correct choice label so
	/// that string equality can match.
	/// </summary>
	public static string correct_result;
	public GameObject g_object1;
	/// <summary>
	/// Set to 1 after an answer is scored; the end of Update consumes it to queue the next
	/// question.
	/// </summary>
	public int displayed;
	
	public static int displayed_fail_time;
	
	public static int total_questions;

	public Animator clock_animator; 
	public int ItemIndex;
	public void Start () {
		// Pixels per world unit are Screen.height/2/orthographicSize, where the /2 is integer
		// division. For 1080x1920 with size 5 that is 192, so the camera sits at x 2.8125, y 5,
		// putting world (0,0) at the bottom-left corner.
		Camera.main.transform.position = new Vector3(Screen.width / (Screen.height/2 / Camera.main.orthographicSize) / 2, 
		Camera.main.orthographicSize, -20);
		// camera here is the Camera component on this same GameObject, not necessarily
		// Camera.main.
		CameraPixelWidth = camera.pixelWidth;
		CameraPixelHeight = camera.pixelHeight;
		
		// Same ratio as above: 1080/192 gives 5.625 world units across.
		bounds_x = Screen.width / (Screen.height/2 / Camera.main.orthographicSize);
		
		// Spawns five copies of the resource "1" at random points with x inside the screen width
		// and y from 0 to 10; g_object1 keeps only the last one.
		for (int i = 0; i < 5; i++)
		g_object1 = (GameObject)Instantiate(Resources.Load("1"), new Vector3(UnityEngine.Random.Range(0, bounds_x), UnityEngine.Random.Range(0, 10), 0), 
		Quaternion.identity);
	}
	
	public void Update () {
		Vector3 position;
		Vector3 scale;
	
		// The mode blocks are separate ifs run in order, so "new_game" falls through to
		// "game_started" and "game_playing" in the same frame, drawing the first question and
		// starting the countdown at once.
		if (game_mode == "new_game") {
		
			GameObject.FindGameObjectWithTag("sound1").audio.Play();
		
			g_object1 = GameObject.FindGameObjectWithTag("user_menu");
			position = g_object1.transform.position;
			position.x = (position.x - 1000);
			g_object1.transform.position = position;
			
			g_object1 = GameObject.FindGameObjectWithTag("main_menu");
			position = g_object1.transform.position;
			position.x = (position.x - 1000);
			g_object1.transform.position = position;
		
			// Resetting the timer here also keeps the timeout check at the end of Update from
			// pausing again in this frame.
			timeToDisplay = max_timeToDisplay;
			game_score = 0;
			total_questions = 0;
			GameObject.FindGameObjectWithTag("quest_num").GetComponent<Text>().text = "QUESTION # " + total_questions;
			GameObject.FindGameObjectWithTag("user_score").GetComponent<Text>().text = "YOUR SCORE: " + game_score;
			
			g_object1 = GameObject.FindGameObjectWithTag("game_interfaces");
			position = g_object1.transform.position;
			// Centres the game panel while both menus above were pushed 1000 units left.
			position.x = bounds_x/2;
			g_object1.transform.position = position;
			
			game_mode = "game_started";
		}
		
		
		// Entered when the timer runs out. The mode is set back to itself, so this block,
		// including its -1000 shifts, repeats every frame until a click script changes the mode.
		if (game_mode == "game_paused") {
		
			GameObject.FindGameObjectWithTag("game_score").GetComponent<Text>().text = game_score.ToString();
			// Score bands pick the message and colour: up to 5 red, 6–15 orange, 16–25 light
			// green, and above 25 a darker green with a message per band. The score cannot be
			// negative, because a wrong answer only subtracts while it is positive.
			if (game_score <= 5) {
				GameObject.FindGameObjectWithTag("game_score_title").GetComponent<Text>().text = "Slowly. Maybe need practice?";
				GameObject.FindGameObjectWithTag("game_score").GetComponent<Text>().color = new Color32(156,0,0,255);
				GameObject.FindGameObjectWithTag("game_score_title").GetComponent<Text>().color = new Color32(156,0,0,255);
				GameObject.FindGameObjectWithTag("game_over_title").GetComponent<Text>().color = new Color32(156,0,0,255);
				GameObject.FindGameObjectWithTag("game_over_title2").GetComponent<Text>().color = new Color32(156,0,0,255);
			}
			if (game_score <= 15 && game_score > 5) {
				GameObject.FindGameObjectWithTag("game_score_title").GetComponent<Text>().text = "Not bad. But you can better!";
				GameObject.FindGameObjectWithTag("game_score").GetComponent<Text>().color = new Color32(255,90,0,255);
				GameObject.FindGameObjectWithTag("game_score_title").GetComponent<Text>().color = new Color32(255,90,0,255);
				GameObject.FindGameObjectWithTag("game_over_title").GetComponent<Text>().color = new Color32(255,90,0,255);
				GameObject.FindGameObjectWithTag("game_over_title2").GetComponent<Text>().color = new Color32(255,90,0,255);
			}
			if (game_score <= 25 && game_score > 15) {
				GameObject.FindGameObjectWithTag("game_score_title").GetComponent<Text>().text = "Good! Keep brain tonus!";
				GameObject.FindGameObjectWithTag("game_score").GetComponent<Text>().color = new Color32(32,201,0,255);
				GameObject.FindGameObjectWithTag("game_score_title").GetComponent<Text>().color = new Color32(32,201,0,255);
				GameObject.FindGameObjectWithTag("game_over_title").GetComponent<Text>().color = new Color32(32,201,0,255);
				GameObject.FindGameObjectWithTag("game_over_title2").GetComponent<Text>().color = new Color32(32,201,0,255);
			}
			if (game_score <= 30 && game_score > 25) {
				GameObject.FindGameObjectWithTag("game_score_title").GetComponent<Text>().text = "Excellent! You are biorobot?";
				GameObject.FindGameObjectWithTag("game_score").GetComponent<Text>().color = new Color32(0,158,40,255);
				GameObject.FindGameObjectWithTag("game_score_title").GetComponent<Text>().color = new Color32(0,158,40,255);
				GameObject.FindGameObjectWithTag("game_over_title").GetComponent<Text>().color = new Color32(0,158,40,255);
				GameObject.FindGameObjectWithTag("game_over_title2").GetComponent<Text>().color = new Color32(0,158,40,255);
			}
			if (game_score <= 40 && game_score > 30) {
				GameObject.FindGameObjectWithTag("game_score_title").GetComponent<Text>().text = "Really, you are genius!";
				GameObject.FindGameObjectWithTag("game_score").GetComponent<Text>().color = new Color32(0,158,40,255);
				GameObject.FindGameObjectWithTag("game_score_title").GetComponent<Text>().color = new Color32(0,158,40,255);
				GameObject.FindGameObjectWithTag("game_over_title").GetComponent<Text>().color = new Color32(0,158,40,255);
				GameObject.FindGameObjectWithTag("game_over_title2").GetComponent<Text>().color = new Color32(0,158,40,255);
			}
			if (game_score <= 50 && game_score > 40) {
				GameObject.FindGameObjectWithTag("game_score_title").GetComponent<Text>().text = "Incredible! Fantastic thinking speed!";
				GameObject.FindGameObjectWithTag("game_score").GetComponent<Text>().color = new Color32(0,158,40,255);
				GameObject.FindGameObjectWithTag("game_score_title").GetComponent<Text>().color = new Color32(0,158,40,255);
				GameObject.FindGameObjectWithTag("game_over_title").GetComponent<Text>().color = new Color32(0,158,40,255);
				GameObject.FindGameObjectWithTag("game_over_title2").GetComponent<Text>().color = new Color32(0,158,40,255);
			}
			if (game_score <= 60 && game_score > 50) {
				GameObject.FindGameObjectWithTag("game_score_title").GetComponent<Text>().text = "Best of the best!";
				GameObject.FindGameObjectWithTag("game_score").GetComponent<Text>().color = new Color32(0,158,40,255);
				GameObject.FindGameObjectWithTag("game_score_title").GetComponent<Text>().color = new Color32(0,158,40,255);
				GameObject.FindGameObjectWithTag("game_over_title").GetComponent<Text>().color = new Color32(0,158,40,255);
				GameObject.FindGameObjectWithTag("game_over_title2").GetComponent<Text>().color = new Color32(0,158,40,255);
			}
			if (game_score > 60) {
				GameObject.FindGameObjectWithTag("game_score_title").GetComponent<Text>().text = "God!?";
				GameObject.FindGameObjectWithTag("game_score").GetComponent<Text>().color = new Color32(0,158,40,255);
				GameObject.FindGameObjectWithTag("game_score_title").GetComponent<Text>().color = new Color32(0,158,40,255);
				GameObject.FindGameObjectWithTag("game_over_title").GetComponent<Text>().color = new Color32(0,158,40,255);
				GameObject.FindGameObjectWithTag("game_over_title2").GetComponent<Text>().color = new Color32(0,158,40,255);
			}
			
			g_object1 = GameObject.FindGameObjectWithTag("main_menu");
			position = g_object1.transform.position;
			position.x = (position.x - 1000);
			g_object1.transform.position = position;
			
			g_object1 = GameObject.FindGameObjectWithTag("user_menu");
			position = g_object1.transform.position;
			position.x = bounds_x/2;
			g_object1.transform.position = position;
			
			g_object1 = GameObject.FindGameObjectWithTag("game_interfaces");
			position = g_object1.transform.position;
			position.x = (position.x - 1000);
			g_object1.transform.position = position;
							
			game_mode = "game_paused";
		}
		
		// Like the paused block, this reassigns its own mode and reruns every frame; resetting
		// timeToDisplay keeps the timeout check below from switching to "game_paused".
		if (game_mode == "exit") {
			g_object1 = GameObject.FindGameObjectWithTag("main_menu");
			position = g_object1.transform.position;
			position.x = bounds_x/2;
			g_object1.transform.position = position;
			
			
			timeToDisplay = max_timeToDisplay;
			game_score = 0;
			total_questions = 0;
			
			g_object1 = GameObject.FindGameObjectWithTag("user_menu");
			position = g_object1.transform.position;
			position.x = (position.x - 1000);
			g_object1.transform.position = position;
			
			g_object1 = GameObject.FindGameObjectWithTag("game_interfaces");
			position = g_object1.transform.position;
			position.x = (position.x - 1000);
			g_object1.transform.position = position;
			
			game_mode = "exit";
		}
		
		if (game_mode == "game_started") {
			timeToDisplay = max_timeToDisplay;
		
			new_quest();
			game_mode = "game_playing";
		}
		
		// A pending answer is scored before the timer is decremented, so a click still counts in
		// the frame the timer reaches zero.
		if (game_mode == "game_playing" && game_mode != "game_paused") {
			
			if (!String.IsNullOrEmpty(answer)) {
				if (answer == correct_result) {
					GameObject.FindGameObjectWithTag("sound2").audio.Play();
					
					// Feedback marks are shown by scaling them to 0.055 by 0.01 and hidden by
					// scaling to zero; each branch shows one and hides the other.
					scale = GameObject.FindGameObjectWithTag("correct_event").transform.localScale;
					scale.x = 0.055f;
					scale.y = 0.01f;
					GameObject.FindGameObjectWithTag("correct_event").transform.localScale = scale;
					
					scale = GameObject.FindGameObjectWithTag("fail_event").transform.localScale;
					scale.x = 0;
					scale.y = 0;
					GameObject.FindGameObjectWithTag("fail_event").transform.localScale = scale;
					
					game_score += 1;
				} else {
					
					GameObject.FindGameObjectWithTag("sound3").audio.Play();
					
					
					scale = GameObject.FindGameObjectWithTag("fail_event").transform.localScale;
					scale.x = 0.055f;
					scale.y = 0.01f;
					GameObject.FindGameObjectWithTag("fail_event").transform.localScale = scale;
					
					scale = GameObject.FindGameObjectWithTag("correct_event").transform.localScale;
					scale.x = 0;
					scale.y = 0;
					GameObject.FindGameObjectWithTag("correct_event").transform.localScale = scale;
					
					// Wrong answers cost one point but never push the score below zero.
					if (game_score > 0)
					game_score -= 1;
				}
				displayed = 1;
				answer = string.Empty;
				GameObject.FindGameObjectWithTag("user_score").GetComponent<Text>().text = "YOUR SCORE: " + game_score;
				
			}
			
			// Counts down in real seconds using the frame time; the timer label shows the raw
			// float.
			timeToDisplay -= 1 * Time.deltaTime;
			GameObject.FindGameObjectWithTag("game_timer").GetComponent<Text>().text = timeToDisplay.ToString();
		}
		
		// Checked in every mode; once paused, the timer is no longer decremented, so it stays at
		// or below zero until a new game or exit resets it.
		if (timeToDisplay <= 0) 
		game_mode = "game_paused";
		

		// After each scored answer the coroutine clears the marks one second later, while the next
		// question appears right away.
		if (displayed != 0) {
			StartCoroutine(hide_results());
			new_quest();
			displayed = 0;
		}
	}
	
	/// <summary>
	/// Waits one second, then scales both feedback marks to zero.
	/// </summary>
	public IEnumerator hide_results(){ 
		yield return new WaitForSeconds(1f);
		Vector3 scale = GameObject.FindGameObjectWithTag("correct_event").transform.localScale;
		scale.x = 0;
		scale.y = 0;
		GameObject.FindGameObjectWithTag("correct_event").transform.localScale = scale;
		
		scale = GameObject.FindGameObjectWithTag("fail_event").transform.localScale;
		scale.x = 0;
		scale.y = 0;
		GameObject.FindGameObjectWithTag("fail_event").transform.localScale = scale;
     }
	 
	 
	 
	 
	 
	/// <summary>
	/// Advances the question counter, picks one of four operators, and fills the three choice
	/// labels and the question text; correct_result is written here for Update to compare against.
	/// </summary>
	public void new_quest() {
		total_questions++;
		GameObject.FindGameObjectWithTag("quest_num").GetComponent<Text>().text = "QUESTION # " + total_questions;
		
		string quest = null;
		int i;
		float total_res = 0;
		 string[] results = {"", "", ""};
		
		
		float a = 0;
		float b = 0;
		// The integer overload of Range excludes its maximum, so the operator is 0 to 3.
		int random_operator = UnityEngine.Random.Range(0, 4); 
		
		if (random_operator == 0) {
			// a is at least 9.99 and b at most a, so the difference is never negative.
			a = (float)Math.Round(UnityEngine.Random.Range(9.99f, 100), 2);
			b = (float)Math.Round(UnityEngine.Random.Range(0.01f, a), 2);
			
			total_res = (float)Math.Round(a - b,2);
			quest = a + " - " + b;
		}
		
		if (random_operator == 1) {
			a = (float)Math.Round(UnityEngine.Random.Range(0.01f, 100), 2);
			b = (float)Math.Round(UnityEngine.Random.Range(0.01f, 100), 2);
			
			total_res = (float)Math.Round(a + b,2);
			quest = a + " + " + b;
		}
		
		if (random_operator == 2) {
			// Integer ranges give a from 0 to 99 and b from 2 to 10; the quotient is rounded to
			// two places, e.g. 10 : 3 shows 3.33.
			a = (float)(Math.Round((double)UnityEngine.Random.Range(0, 100), 2));
			b = (float)(Math.Round((double)UnityEngine.Random.Range(2, 11), 2));
			
			total_res = (float)Math.Round(a / b,2);
			quest = a + " : " + b;
		}
		
		if (random_operator == 3) {
			// a runs from 1 to 49 and b from 2 to 10, so products lie between 2 and 490.
			a = (float)(Math.Round((double)UnityEngine.Random.Range(1, 50), 2));
			b = (float)(Math.Round((double)UnityEngine.Random.Range(2, 11), 2));
			
			total_res = (float)Math.Round(a * b,2);
			quest = a + " * " + b;
		}
		for (i = 0; i < 3; i++)
		{
			// Each wrong choice either lies below the answer, as total_res minus a value between
			// total_res/1.95 and total_res (for 20 that leaves 0 to about 9.74), or lies above it
			// by 0.01 to 9.99.
			if (UnityEngine.Random.Range(0, 2) == 0)
				results[i] = Math.Round(total_res - UnityEngine.Random.Range(total_res/1.95f, total_res),2).ToString();
			else
				results[i] = Math.Round(total_res + UnityEngine.Random.Range(0.01f, 9.99f),2).ToString();
		} 
		// One of the three slots is then overwritten with the answer itself, using the same
		// ToString as correct_result.
		results[UnityEngine.Random.Range(0, 3)] = total_res.ToString(); 
		
		correct_result = total_res.ToString();
		
		// Choice labels are found by the tags result1, result2 and result3.
		for (i = 0; i < 3; i++) GameObject.FindGameObjectWithTag("result" + (i+1)).GetComponent<Text>().text = results[i];
		GameObject.FindGameObjectWithTag("quest_text").GetComponent<Text>().text = quest + " =?";
	}
}
