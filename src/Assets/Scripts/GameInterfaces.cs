using UnityEngine;

[System.Serializable]
public class GameInterfaces : MonoBehaviour {
	public float bounds_x;

	public virtual  void Start() {
		float scale = default(float);
		
		bounds_x = Screen.width / ((Screen.height/2) / Camera.main.orthographicSize);
		if (Screen.width < Screen.height)
			scale = (float)System.Math.Round((bounds_x-0.5f)/5.88f, 2);
		else
			scale = 1.2f;
		gameObject.transform.localScale = new Vector3(scale, scale, -10);
		
		float newPosition = -1000;
		Vector3 newPosition0 = gameObject.transform.position;
		newPosition0.x = newPosition;
		gameObject.transform.position = newPosition0;
	}
	
	public virtual  void Update() {
	}
}
