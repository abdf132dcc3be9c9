/*
 * In portrait, scales the menu by (Manager.bounds_x + 3) divided by its current rendered width,
 * then moves it to x = bounds_x / 2.
 */
using UnityEngine;

[System.Serializable]
public class MainMenu : MonoBehaviour {
	public virtual  void Start() {
		float scale;
		
		// Landscape screens use a fixed scale of 1.5 instead.
		if (Screen.width < Screen.height)
			scale = (Manager.bounds_x+3) / (gameObject.renderer.bounds.size.x);
		else
			scale = 1.5f;
		gameObject.transform.localScale = new Vector3(scale, scale, -10);

		Vector3 position = gameObject.transform.position;
		position.x = Manager.bounds_x / 2;
		gameObject.transform.position = position;
	}
	
	public virtual  void Update() {
	}
}
