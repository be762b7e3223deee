/*
 * Drives a tyre-selection scene. Start enables the car, lights and sticker whose indices are
 * stored in GameManager, then slides the car in; when it arrives, CompCar enables the Board
 * button. BoardClick raises the TyresBar and enables its buttons. StickersClick(i) shows tyre i-1,
 * stores that index in GameManager.Tyre, lowers the bar and sets the static next flag. Update
 * consumes next once to bring in the NextBtn with particles and sound, and OnNextBtn loads the
 * next scene.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class TyresObj : MonoBehaviour {

	public GameObject Board;
	public GameObject CleanSce;
	public GameObject obj1;
	public GameObject TapeRepair;
	public GameObject[] Drag;

	GameObject obj2;
	/// <summary>
	/// Static, so it is shared by all instances and outlives the scene; StickersClick sets it and
	/// Update clears it.
	/// </summary>
	public static bool next;
	public static bool hammerCheck;
	public static bool  needleCheck;
	int	fLight;
	int bLight;
	float val;
	float clipVal;
	bool interior;
	/// <summary>
	/// Index of the last shown Drag entry; -1 means none has been shown yet.
	/// </summary>
	public int c = -1;
	// Use this for initialization
	void Start () {
		fLight = -1;
		val = 1;
		bLight = -1;
		clipVal = 1;
		GameObject.Find ("Cars").transform.GetChild(GameManager.Instance.carNmbr).gameObject.SetActive(true);
		GameObject.Find ("BackLights").transform.GetChild (GameManager.Instance.BackL).gameObject.SetActive (true);
		GameObject.Find ("FrontsLight").transform.GetChild (GameManager.Instance.FrontL).gameObject.SetActive (true);
		GameObject.Find ("TopLights").transform.GetChild (GameManager.Instance.TopL).gameObject.SetActive (true);
		GameObject.Find ("Stickers").transform.GetChild (GameManager.Instance.Sticker).gameObject.SetActive (true);
		interior = true;
		// iTween calls CompCar on this object once the car reaches its target x, and only then
		// does the Board become clickable.
		iTween.MoveTo(GameObject.Find("Cars"), iTween.Hash ("x", -0.06f, "speed", 4f, "delay", 0.4f, "islocal", true , "easetype", iTween.EaseType.linear ,"oncomplete" ,"CompCar", "oncompletetarget", gameObject));
		
	}

	void CompCar()
	{
		GameObject.Find ("FinalParticles").transform.GetChild (Random.Range (0, 3)).gameObject.GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("ParSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("CarSound").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("Indicators").transform.GetChild (0).gameObject.SetActive (true);
		Board.GetComponent<tk2dButton> ().enabled = true;
	}
	// Update is called once per frame
	void Update () {
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		if(next)
		{
			// Cleared first, so the button animation and sounds run only once per selection.
			next = false;
			iTween.MoveTo( GameObject.Find ("NextBtn"), iTween.Hash("x",3.83f, "y",-1.05f, "speed",6f,"Delay",0.2f,"islocal", true, "easetype", iTween.EaseType.spring));
			GameObject.Find ("FinalParticles").transform.GetChild (Random.Range (0, 3)).gameObject.GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("ParSound").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("TaskSounds").transform.GetChild (Random.Range (0, 4)).gameObject.GetComponent<AudioSource> ().Play ();
			
		}
	}
	/// <summary>
	/// Each call advances c by one and attaches DentRepairDrag to the newly shown entry; the first
	/// call shows Drag[0] without a task sound.
	/// </summary>
	public void Adding () {
		GameObject.Find ("FinalParticles").transform.GetChild (Random.Range (0, 3)).gameObject.GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("ParSound").GetComponent<AudioSource> ().Play ();
		c++;	
		Drag [c].SetActive (true);
		if (c != 0) {
			GameObject.Find ("TaskSounds").transform.GetChild (Random.Range (0, 4)).gameObject.GetComponent<AudioSource> ().Play ();
		}
		Drag [c].AddComponent <DentRepairDrag> ();
		Drag [c].AddComponent<ScaleBtnEffect> ();
	}
	IEnumerator BoardClick () {
		// The tiny wait defers the rest of the work to a later frame.
		yield return new WaitForSeconds (0.001f);
		GameObject.Find ("FinalParticles").transform.GetChild (Random.Range (0, 3)).gameObject.GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("ParSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Indicators").transform.GetChild (0).gameObject.SetActive (false);
		// Both the button and its collider are disabled so the board cannot be clicked again.
		Board.GetComponent<tk2dButton> ().enabled = false;
		Board.GetComponent<BoxCollider> ().enabled = false;
		iTween.MoveTo(GameObject.Find("TyresBar"), iTween.Hash ("y", -2.41f, "speed", 5f, "delay", 0f, "islocal", true , "easetype", iTween.EaseType.spring, "oncomplete", "", "oncompletetarget", gameObject));
		// The bar's buttons are enabled 0.3 seconds after its move starts.
		yield return new WaitForSeconds (0.3f);
		for (int i = 0; i < GameObject.Find ("TyresBar").transform.childCount; i++) {
			GameObject.Find ("TyresBar").transform.GetChild (i).gameObject.GetComponent<tk2dButton> ().enabled = true;
		}
	}

	/// <summary>
	/// Deactivates every child of Tyres so that only the newly chosen one is shown afterwards.
	/// </summary>
	void Tyres_Reset () {
		for (int j = 0; j < GameObject.Find ("Tyres").transform.childCount; j++) {
			GameObject.Find ("Tyres").transform.GetChild (j).gameObject.SetActive (false);
		}
	}
	void StickersClick (int i) {
		GameObject.Find ("FinalParticles").transform.GetChild (Random.Range (0, 3)).gameObject.GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("ParSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("TaskSounds").transform.GetChild (Random.Range (0, 4)).gameObject.GetComponent<AudioSource> ().Play ();
		// tyre1 and tyre2 are hidden only on the first selection; once they are inactive,
		// GameObject.Find no longer returns them.
		if (GameObject.Find ("tyre1") != null) {
			GameObject.Find ("tyre1").SetActive (false);
			GameObject.Find ("tyre2").SetActive (false);
		}
		Tyres_Reset ();
		// The parameter is 1-based: i = 1 shows child 0 of Tyres and stores 0 in GameManager.Tyre.
		GameObject.Find ("Tyres").transform.GetChild (i -1).gameObject.SetActive (true);
		GameManager.Instance.Tyre = i-1;
		iTween.MoveTo(GameObject.Find("TyresBar"), iTween.Hash ("y", -4.43f, "speed", 8f, "delay", 0f, "islocal", true , "easetype", iTween.EaseType.spring, "oncomplete", "", "oncompletetarget", gameObject));
		next = true;
	}
	void OnNextBtn () {
		Application.LoadLevel ("13Bumpers");
	}
}
