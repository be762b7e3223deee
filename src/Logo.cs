/*
 * Runs a chained intro in which each tween's oncomplete starts the next step. The three title
 * parts scale in one after another, then the hat animation plays, and when it ends the main menu
 * slides to the origin and its objects are started. Start begins the chain through StartLogo.
 */
using UnityEngine;

public class Logo : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartLogo();
	}
	public void StartLogo(){
        iTween.ScaleTo(GameObject.Find("Kids"), iTween.Hash("x", 1f, "y", 1f, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "ScaleFun", "oncompletetarget", gameObject));
	}
	void ScaleFun(){
        iTween.ScaleTo(GameObject.Find("Fun"), iTween.Hash("x", 1f, "y", 1f, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "ScaleStudio", "oncompletetarget", gameObject));	
	}
	void ScaleStudio(){
        iTween.ScaleTo(GameObject.Find("Studio"), iTween.Hash("x", 1f, "y", 1f, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "AnimHat", "oncompletetarget", gameObject));	
	}	
	void AnimHat(){
		GameObject.Find("HatAnim").GetComponent<tk2dSpriteAnimator>().Play();
		// The completion callback is assigned rather than added, so only this handler runs when
		// the hat clip ends.
		GameObject.Find("HatAnim").GetComponent<tk2dSpriteAnimator>().AnimationCompleted = LoadNextObject;
	}
	void LoadNextObject(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip){
		iTween.MoveTo(GameObject.Find("MainMenu"), iTween.Hash("position", new Vector3(0,0,0), "easeType", iTween.EaseType.linear,"time", 1.0f, "oncomplete", "StartMenu", "oncompletetarget", gameObject));
	}
	void StartMenu(){
		GameObject.Find("tk2dCamera").GetComponent<mainmenu>().StartMenuObjects();
	}
}
