/*
 * Clicking this object sets Manager's shared mode to start a new game.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class NewGame : MonoBehaviour {

	void OnMouseDown() {
		
		Manager.game_mode = "new_game";
		 
	}
}
