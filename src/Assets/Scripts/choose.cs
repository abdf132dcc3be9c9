/*
 * Clicking this text submits its displayed value as Manager's pending answer.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class choose : MonoBehaviour {

	void OnMouseDown() {
		
		Manager.answer = GetComponent<Text>().text;
		 
	}
}
