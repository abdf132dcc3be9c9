/*
 * Clicking this object switches Manager into exit mode, restoring the main menu.
 */
using UnityEngine;

[System.Serializable]
public class quit : MonoBehaviour {

	void OnMouseDown() {
		
			Manager.game_mode = "exit";

	}
}
