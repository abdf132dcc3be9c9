/*
 * Quits the application when this object's collider is clicked.
 */
using UnityEngine;

[System.Serializable]
public class Exit : MonoBehaviour {
	public virtual  void OnMouseDown() {
		Application.Quit();
	}
}
