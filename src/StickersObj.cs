/*
 * Shows the car chosen earlier with the back, front and top light variants stored in GameManager,
 * and slides it in before Board becomes clickable. Clicking Board raises StickersBar and, after
 * 0.3 seconds, enables every sticker button on it. A sticker click hides all stickers, shows the
 * chosen one, stores its zero-based index in GameManager.Sticker, lowers the bar and sets next,
 * which Update turns into a single Next button entrance. OnNextBtn then loads the tyres scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StickersObj : MonoBehaviour {

	public GameObject Board;
	public GameObject CleanSce;
	public GameObject obj1;
	public GameObject TapeRepair;
	public GameObject[] Drag;
	GameObject obj2;
	/// <summary>
	/// Static, so these flags keep their values across scene loads. Update clears next right after
	/// acting on it.
	/// </summary>
	public static bool next,hammerCheck,needleCheck;
	int fLight,bLight;
	float val,clipVal;
	bool interior;
	/// <summary>
	/// Starts at -1 so the first Adding call uses Drag[0]. Drag must hold at least as many entries
	/// as there are Adding calls.
	/// </summary>
	public int c=-1;

	//==============================
	void Start () {
		fLight=-1;val=1f;
		bLight=-1;clipVal=1f;

		// Each stored index must be within the child count of its parent, or GetChild throws and
		// the rest of Start is skipped.
		GameObject.Find("Cars").transform.GetChild(GameManager.Instance.carNmbr).gameObject.SetActive(true);
		GameObject.Find("BackLights").transform.GetChild(GameManager.Instance.BackL).gameObject.SetActive(true);
		GameObject.Find("FrontsLight").transform.GetChild(GameManager.Instance.FrontL).gameObject.SetActive(true);
		GameObject.Find("TopLights").transform.GetChild(GameManager.Instance.TopL).gameObject.SetActive(true);



		interior=true;

		// iTween calls CompCar on this object when the slide ends, so Board is enabled only after
		// the car has arrived.
		iTween.MoveTo(GameObject.Find("Cars"),iTween.Hash("x", -0.06f, 
		                                                  "speed",4f,"delay",0.4f,
		                                                  "islocal",true,"easetype",iTween.EaseType.easeOutBack,
		                                                  "oncomplete","CompCar","oncompletetarget",this.gameObject));
	}
	//=============
	void CompCar()
	{
		// The int Range excludes 3, so one of FinalParticles children 0 to 2 plays.
		GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
		GameObject.Find("ParSound").GetComponent<AudioSource>().Play ();
		GameObject.Find("CarSound").GetComponent<AudioSource>().Stop();

		GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(true);
		Board.GetComponent<tk2dButton>().enabled=true;
	}

	//================
	void Update () {
		Screen.orientation = ScreenOrientation.LandscapeRight;

		// Clearing next before animating makes one StickersClick produce one Next button entrance.
		if(next)
		{
			next=false;
			iTween.MoveTo(GameObject.Find("NextBtn"),
			              iTween.Hash("x",3.83f,"y",-1.05f,
			                          "speed",6f,"Delay",0.2f,
			                          "islocal",true,"easetype",iTween.EaseType.easeOutBounce));

			GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
			GameObject.Find("ParSound").GetComponent<AudioSource>().Play ();
			GameObject.Find("TaskSounds").transform.GetChild(UnityEngine.Random.Range(0,4)).gameObject.GetComponent<AudioSource>().Play();
		}
	}
	//=========
	public void Adding()
	{
		GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
		GameObject.Find("ParSound").GetComponent<AudioSource>().Play ();
		
		c++;
		Drag [c].SetActive (true);
		// The first activated object gets no task sound; later ones play one of TaskSounds
		// children 0 to 3.
		if(c!=0)
			GameObject.Find("TaskSounds").transform.GetChild(UnityEngine.Random.Range(0,4)).gameObject.GetComponent<AudioSource>().Play();
		
		Drag [c].AddComponent<DentRepairDrag> ();
		Drag [c].AddComponent<ScaleBtnEffect> ();
	}
	//==============
	IEnumerator BoardClick()
	{
		yield return new WaitForSeconds(.001f);

		GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
		GameObject.Find("ParSound").GetComponent<AudioSource>().Play ();

		GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(false);
		Board.GetComponent<tk2dButton>().enabled=false;
		// The collider is switched off as well as the button, so Board no longer takes clicks
		// during the rest of the scene.
		Board.GetComponent<BoxCollider>().enabled=false;

		iTween.MoveTo(GameObject.Find("StickersBar"),iTween.Hash("y",-2.49f,
		                                                       "speed",5f,"delay",0f,
		                                                       "islocal",true,"easetype",iTween.EaseType.easeOutBounce,
		                                                        "oncomplete",string.Empty,"oncompletetarget",this.gameObject));

		// The sticker buttons are enabled only after this pause, while the bar is moving up to y =
		// -2.49.
		yield return new WaitForSeconds(.3f);
		
		// Every child of StickersBar must have a tk2dButton, or GetComponent returns null and the
		// loop throws.
		for(int i=0;i<GameObject.Find("StickersBar").transform.childCount;i++)
		{
			GameObject.Find("StickersBar").transform.GetChild(i).gameObject.GetComponent<tk2dButton>().enabled=true;
		}
	}
	//=======================================
	void Stickers_Reset()
	{
		// Deactivates every sticker so that StickersClick can leave exactly one showing.
		for(int i=0;i<GameObject.Find("Stickers").transform.childCount;i++)
		{
			GameObject.Find("Stickers").transform.GetChild(i).gameObject.SetActive(false);
		}
	}

	void  StickersClick(int i)
	{
		GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
		GameObject.Find("ParSound").GetComponent<AudioSource>().Play ();
		GameObject.Find("TaskSounds").transform.GetChild(UnityEngine.Random.Range(0,4)).gameObject.GetComponent<AudioSource>().Play();


		// Resetting first and then activating child i-1 leaves only the clicked sticker visible;
		// for example, i = 3 shows child 2 and stores 2.
		Stickers_Reset();
		GameObject.Find("Stickers").transform.GetChild(i-1).gameObject.SetActive(true);
		GameManager.Instance.Sticker=i-1;

		// Sends the bar back down to y = -4.43, faster than it rose.
		iTween.MoveTo(GameObject.Find("StickersBar"),iTween.Hash("y",-4.43f,
		                                                       "speed",8f,"delay",0f,
		                                                       "islocal",true,"easetype",iTween.EaseType.easeOutBounce,
		                                                        "oncomplete",string.Empty,"oncompletetarget",this.gameObject));

		next=true;
	}

	void OnNextBtn()
	{
		// Loads the tyres scene by name, so the name must match a scene in the build.
		Application.LoadLevel("12Tyres");
	}
}
