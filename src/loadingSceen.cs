/*
 * Grows a clipped progress fill over about two and a half seconds while the logo rocks back and
 * forth, then loads the selection scene once.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class loadingSceen : MonoBehaviour {

	public GameObject fill;
	public GameObject menObj;
	public GameObject exitBox;
	bool isOk = false;
	float f;
	
	void Start()
	{
		menObj.SetActive(false);
		exitBox.SetActive(false);
        iTween.RotateTo(GameObject.Find("LogoL"), iTween.Hash ("z",-1f,"speed", 2f, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
		f = 0.0f;
		isOk = true;
	}
	void Update () 
	{
		if(isOk){
			if(f < 1.0f){
				// At 0.4 per second, the clip width passes 1 after roughly 2.5 seconds.
				f = f + 0.4f * Time.deltaTime;
				fill.GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0,0,f,1);
			}else{
				isOk = false;
				Application.LoadLevel("2Selection");
			}
		}
	}
}
