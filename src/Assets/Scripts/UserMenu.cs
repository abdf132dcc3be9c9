/*
 * Scales this menu to the screen on start and parks it off-screen at x -1000 until Manager moves
 * it in.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class UserMenu : MonoBehaviour {
	
	public float bounds_x;
	
	// Use this for initialization
	void Start () {
		
		float scale;
		
		bounds_x = Screen.width / (Screen.height/2 / Camera.main.orthographicSize);
		
		// In portrait the scale follows world width: bounds_x 5.625 gives (5.625-0.5)/5.88 ≈ 0.87;
		// landscape uses a fixed 1.2.
		if (Screen.width < Screen.height)
		scale = (float)Math.Round((bounds_x-0.5f)/5.88f,2);
		else scale = 1.2f;
		
		transform.localScale = new Vector3(scale, scale, -12);
		Vector3 position = transform.position;
		position.x = -1000;
		transform.position = position;
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}
}
