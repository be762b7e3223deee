/*
 * Runs a tyre-repair step driven by the PPlair button object. Its first click rotates the object's
 * first child, reveals its second child and hides the scene's Nail. Its second click moves the
 * object aside and calls Adding. Adding activates the next Drag entry, attaches drag and scaling
 * components to it, and plays particles and sounds. The screen is held in landscape-left every
 * frame.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class TyreRepairObj : MonoBehaviour
{
	public GameObject PPlair;
	public GameObject obj1;
	public GameObject[] Drag;
	public int c = -1;
	bool plaier;
	
	void Start ()
	{
		plaier = true;

	}
	void StartWait ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}
	
	public void Adding ()
	{
		GameObject.Find ("FinalParticles").transform.GetChild (Random.Range (0, 3)).gameObject.GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("ParSound").GetComponent<AudioSource> ().Play ();
		// c starts at -1, so the first call shows Drag[0], and the random task sound is skipped
		// only for that first entry.
		c++;	
		Drag [c].SetActive (true);
		// Once the third entry (index 2) is shown, the hole object is hidden.
		if (c == 2) {
			GameObject.Find ("hole").SetActive (false);
		}
		if (c != 0) {
			GameObject.Find ("TaskSounds").transform.GetChild (Random.Range (0, 4)).gameObject.GetComponent<AudioSource> ().Play ();
		}
		Drag [c].AddComponent <TyreDrag> ();
		Drag [c].AddComponent<ScaleBtnEffect> ();
	}
	IEnumerator PlaierClick ()
	{
		yield return new WaitForSeconds (.001f);
		PPlair.GetComponent<tk2dButton> ().enabled = false;
		Destroy (PPlair.GetComponent<ScaleBtnEffect> ());
		iTween.Stop (PPlair);
		// plaier stays true until the first click sequence finishes, so it picks which of the two
		// click behaviours runs.
		if (plaier) {

			iTween.RotateTo (PPlair.transform.GetChild (0).gameObject, iTween.Hash ("z", 0f, "speed", 47f, "islocal", true, "easetype", iTween.EaseType.linear));

			yield return new WaitForSeconds (.45f);
			PPlair.transform.GetChild (1).gameObject.SetActive (true);
			GameObject.Find ("Nail").SetActive (false);
			yield return new WaitForSeconds (.7f);
			plaier = false;
			PPlair.GetComponent<tk2dButton> ().enabled = true;
			PPlair.AddComponent<ScaleBtnEffect> ();
		} else if (!plaier) {
			iTween.MoveTo (PPlair, iTween.Hash ("x", 7.7f, "y", -1.97f, "speed", 5f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear));

			yield return new WaitForSeconds (.4f);
			Adding ();
		}
	}
	void OnNextBtn ()
	{
		Application.LoadLevel ("5FruitMis");
	}
}
