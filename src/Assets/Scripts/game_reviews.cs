/*
 * Clicking this object opens a store page in the external browser.
 */
using UnityEngine;

[System.Serializable]
public class game_reviews : MonoBehaviour {

	void OnMouseDown() {
		
		Application.OpenURL("http://play.google.com/store/apps/details?id=com.example.quizapp");
		 
	}
}
