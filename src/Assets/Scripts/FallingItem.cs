/*
 * Drops the object a little each frame, and once it falls below y = -1 it respawns at a random x
 * in 0 to Manager.bounds_x, 10 to 20 units up, with a new speed and animation.
 */
using UnityEngine;

[System.Serializable]
public class FallingItem : MonoBehaviour {
	public float speed;
	public  Animator element_animator;
	public virtual  void Start() {
		speed = Random.Range(0.05f, 0.1f);
	}
	
	public virtual  void Update() {
		if(gameObject.transform.position.y < -1) {
			gameObject.transform.position = new Vector3(Random.Range(0, Manager.bounds_x), Random.Range(10, 20), -9);
			gameObject.transform.Rotate(Random.Range(-10, 10), 0, 0);
			speed = Random.Range(0.05f, 0.1f);
			element_animator = gameObject.GetComponent<Animator>();
			element_animator.SetInteger("anm", Random.Range(1, 2));
			element_animator.speed = 30;
		} 
	
		element_animator = gameObject.GetComponent<Animator>();
		element_animator.speed = 1;
		Vector3 newPosition = gameObject.transform.position;
		// Speed is in units per frame, not per second, so the fall rate depends on the frame rate.
		newPosition.y -= speed;
		gameObject.transform.position = newPosition;
	}
}
