/*
 * Runs one step of the car-care sequence for the car picked earlier: the car slides in, then Board
 * becomes clickable. Clicking Board lifts the Buttons panel and, after 0.3 seconds, arms WaterBtn.
 * Each tool coroutine disables its own button, slides its tool into place and, after one second,
 * calls Adding to activate the next Drag object with SaloonDrag and ScaleBtnEffect attached. Two
 * static flags let other scripts drive this one: next plays the Next button entrance once, and
 * hammerCheck fades the current Dent child out before moving on to the following one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SaloonObj : MonoBehaviour {

	public GameObject Board;
	public GameObject EngingeSce;
	public GameObject obj1;
	/// <summary>
	/// Activated in order by Adding. It must hold at least as many entries as there are Adding
	/// calls, since c indexes it with no bound check.
	/// </summary>
	public GameObject[] Drag;
	GameObject obj2;
	/// <summary>
	/// Static, so it keeps its value across scene loads. Update clears it as soon as it acts on it,
	/// so each time it is set the Next button entrance plays once.
	/// </summary>
	public static bool next;
	/// <summary>
	/// Set from outside to start fading the Dent child at index h. Start clears it because static
	/// fields survive scene loads.
	/// </summary>
	public static bool hammerCheck;
	/// <summary>
	/// Starts at -1 so the first Adding call increments it to 0 and uses Drag[0].
	/// </summary>
	public int c=-1;
	/// <summary>
	/// h is the index of the Dent child being faded, and val is its current alpha, where 1 is fully
	/// opaque.
	/// </summary>
	int h;
	float val;

	//==============================
	void Start () {

		val=1f;
		h=0;
		hammerCheck=false;
		GameManager.Instance.SoapVal=0;
		GameObject.Find("Cars").transform.GetChild(GameManager.Instance.carNmbr).gameObject.SetActive(true);

		// iTween calls CompCar on this object when the slide finishes, so Board is enabled only
		// once the car has stopped.
		iTween.MoveTo(GameObject.Find("Cars"),iTween.Hash("x", -0.06f, 
		                                                  "speed",4f,"delay",0.4f,
		                                                  "islocal",true,"easetype",iTween.EaseType.easeOutBack,
		                                                  "oncomplete","CompCar","oncompletetarget",this.gameObject));

		TsAdsManager.InitializeAdmobInterstitial();
	}
	void CompCar()
	{
		// Random.Range with int arguments excludes the upper bound, so one of children 0, 1 or 2
		// plays and FinalParticles needs at least three children.
		GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
		GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
		GameObject.Find("CarSound").GetComponent<AudioSource>().Stop();

		GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(true);
		Board.GetComponent<tk2dButton>().enabled=true;
	}

	//================
	void Update () {
		Screen.orientation = ScreenOrientation.LandscapeRight;

		if(next)
		{
			next=false;
			iTween.MoveTo(GameObject.Find("NextBtn"),
			              iTween.Hash("x",3.83f,"y",-1.05f,
			                          "speed",6f,"Delay",0.5f,
			                          "islocal",true,"easetype",iTween.EaseType.easeOutBounce));

			GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
			GameObject.Find("ParSound").GetComponent<AudioSource>().Play ();
			GameObject.Find("TaskSounds").transform.GetChild(UnityEngine.Random.Range(0,4)).gameObject.GetComponent<AudioSource>().Play();
		}

		if(hammerCheck)
		{
			// Alpha drops by 0.2 per second, so a dent goes from opaque to clear in about five
			// seconds; at 60 fps each frame subtracts about 0.0033.
			if(val>0f)
			{
				val=val-0.2f*Time.deltaTime;
				GameObject.Find("Dent").transform.GetChild(h).gameObject.GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,val);
			}
			else
			{
				// Once val reaches zero or below, the fade stops, the alpha resets for the next
				// dent and h moves on, so each time hammerCheck is set one child fades.
				hammerCheck=false;
				val=1f;
				h++;
			}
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
		{GameObject.Find("TaskSounds").transform.GetChild(UnityEngine.Random.Range(0,4)).gameObject.GetComponent<AudioSource>().Play();}
		Drag [c].AddComponent<SaloonDrag> ();
		Drag [c].AddComponent<ScaleBtnEffect> ();
	}

	//==============
	IEnumerator BoardClick()
	{
		// The tiny wait pushes the rest of the work to a later frame.
		yield return new WaitForSeconds(.001f);

		GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
		GameObject.Find("ParSound").GetComponent<AudioSource>().Play ();
		
		GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(false);

		// Disabling the button keeps Board from starting this sequence a second time.
		Board.GetComponent<tk2dButton>().enabled=false;

		iTween.MoveTo(GameObject.Find("Buttons"),iTween.Hash("y",-2.554f,
		                                                     "speed",4f,"delay",0f,
		                                                     "islocal",true,"easetype",iTween.EaseType.easeOutBack,
		                                                     "oncomplete",string.Empty,"oncompletetarget",this.gameObject));
		// WaterBtn is armed only after this pause, which gives the Buttons panel time to start its
		// move.
		yield return new WaitForSeconds(.3f);
		GameObject.Find("WaterBtn").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("WaterBtn").AddComponent<ScaleBtnEffect>();
	}

	//==============
	IEnumerator WaterBtnClick()
	{
		yield return new WaitForSeconds(.001f);

		GameObject.Find("WaterBtn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Destroy(GameObject.Find("WaterBtn").GetComponent<ScaleBtnEffect>());
		// Stops every iTween running on the button, so nothing keeps animating it once
		// ScaleBtnEffect is destroyed.
		iTween.Stop(GameObject.Find("WaterBtn"));
		iTween.MoveTo(GameObject.Find("Shower"),iTween.Hash("x",3.94101f,"y",-2.1142f,
		                                                "speed",3f,"Delay",0f,
		                                                "islocal",true,"easetype",iTween.EaseType.easeOutBounce));

		yield return new WaitForSeconds(1f);
		// Water, sponge and cleaner each call Adding once, so together they activate Drag[0]
		// through Drag[2] in the order they are clicked.
		Adding ();
	}

	//==============
	IEnumerator SpongeBtnClick()
	{
		yield return new WaitForSeconds(.001f);

		GameObject.Find("SpongeBtn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Destroy(GameObject.Find("SpongeBtn").GetComponent<ScaleBtnEffect>());
		iTween.Stop(GameObject.Find("SpongeBtn"));
		iTween.MoveTo(GameObject.Find("Sponge"),iTween.Hash("x",3.94101f,"y",-2.1142f,
		                                                    "speed",3f,"Delay",0f,
		                                                    "islocal",true,"easetype",iTween.EaseType.easeOutBounce));
		yield return new WaitForSeconds(1f);
		Adding ();
	}

	//==============
	IEnumerator CleanerBtnClick()
	{
		yield return new WaitForSeconds(.001f);

		GameObject.Find("CleanerBtn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Destroy(GameObject.Find("CleanerBtn").GetComponent<ScaleBtnEffect>());
		iTween.Stop(GameObject.Find("CleanerBtn"));
		iTween.MoveTo(GameObject.Find("Cleaner"),iTween.Hash("x",3.94101f,"y",-2.1142f,
		                                                 "speed",3f,"Delay",0f,
		                                                 "islocal",true,"easetype",iTween.EaseType.easeOutBounce));
		yield return new WaitForSeconds(1f);
		Adding();
	}

	void OnNextBtn()
	{
		// Loads the scene by name, so the name must match a scene in the build.
		Application.LoadLevel("4DentRepairing");
	}
}
