using UnityEngine;

[System.Serializable]
public class MainMenu : MonoBehaviour {
	public virtual  void Start() {
		float scale = default(float);
		
		if (Screen.width < Screen.height)
			scale = (Manager.bounds_x+3) / (gameObject.renderer.bounds.size.x);
		else
			scale = 1.5f;
		gameObject.transform.localScale = new Vector3(scale, scale, -10);

		float newPosition = Manager.bounds_x / 2;
		Vector3 newPosition0 = gameObject.transform.position;
		newPosition0.x = newPosition;
		gameObject.transform.position = newPosition0;
	}
	
	public virtual  void Update() {
	}
}
