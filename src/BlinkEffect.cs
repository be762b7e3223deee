/*
 * Makes a tk2d sprite blink by switching it between fully transparent and opaque, each state held
 * for a random 0 to 1 second.
 */
using UnityEngine;
using System.Collections;

public class BlinkEffect : MonoBehaviour {
	
	float time;

	void Start () {
			StartCoroutine (blinkEffect ());
	}
	void Update () {
	
	}
	IEnumerator blinkEffect(){
		gameObject.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
		time = Random.Range (0f,1.0f);
		yield return new WaitForSeconds (time);
		gameObject.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
		time = Random.Range (0f,1.0f);
		yield return new WaitForSeconds (time);
		// Restarts itself so the blinking repeats until the object is deactivated or destroyed.
		StartCoroutine (blinkEffect ());
	}
}
