/*
 * Scales the object to the screen's width in world units, then moves it far off to x = -1000.
 */
using UnityEngine;

[System.Serializable]
public class GameInterfaces : MonoBehaviour {
	public float bounds_x;

	public virtual  void Start() {
		float scale;
		
		// Screen width in world units. For example, 1080x1920 with orthographic size 5 gives
		// 1080/(960/5) = 5.625.
		bounds_x = Screen.width / ((Screen.height/2) / Camera.main.orthographicSize);
		if (Screen.width < Screen.height)
			scale = (float)System.Math.Round((bounds_x-0.5f)/5.88f, 2);
		else
			scale = 1.2f;
		gameObject.transform.localScale = new Vector3(scale, scale, -10);
		
		Vector3 position = gameObject.transform.position;
		position.x = -1000;
		gameObject.transform.position = position;
	}
	
	public virtual  void Update() {
	}
}
