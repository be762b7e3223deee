/*
 * Runs the engine repair scene as a chain of timed steps. The car slides in, the board button
 * opens the engine panel, and each part button tweens its part to local y 0 and then calls Adding,
 * which activates the next Drag entry and gives it drag and scale components. Shared state is the
 * counter c, which indexes Drag, and obj2, the object handed to the latest Clip, OilBComp,
 * WaterBComp or WiresBComp call and read by the coroutine that follows it. The static flags next
 * and hammerCheck are polled in Update, so other code can trigger the Next button reveal or a dent
 * fade just by setting them.
 */
using UnityEngine;
using System.Collections;

public class EngineRepairObj : MonoBehaviour {
	public GameObject Board;
	public GameObject EngingeSce;
	public GameObject obj1;
	public GameObject[] Drag;
	/// <summary>
	/// Starts at -1 so the first Adding call moves it to 0, the first Drag entry; each later Adding
	/// advances it by one.
	/// </summary>
	public int c=-1;
	/// <summary>
	/// Holds the object from the most recent Clip, OilBComp, WaterBComp or WiresBComp call;
	/// batt_Clip uses the one set by Clip, so Clip must run before it.
	/// </summary>
	private GameObject obj2;
	/// <summary>
	/// Static request flag: Update consumes it once, then clears it; WiresBWait sets it at the end
	/// of the chain.
	/// </summary>
	public static	bool next;
	/// <summary>
	/// Static request flag: while true, Update fades the current Dent child; it is cleared when
	/// that fade ends.
	/// </summary>
	public static bool hammerCheck;

	/// <summary>
	/// Index of the Dent child faded by the next hammerCheck; it grows by one after each finished
	/// fade.
	/// </summary>
	private int h;
	/// <summary>
	/// Alpha of the dent being faded; it runs from 1 down to zero or below, then resets to 1.
	/// </summary>
	private float val;


	void Start () {
		val = 1f;
		h = 0;
		// Static fields keep their value across scene loads, so this clears a leftover request
		// from an earlier visit.
		hammerCheck = false;
		// GameManager.Instance.carNmbr is used as a child index of Cars, so it must be below Cars'
		// child count.
		GameObject.Find ("Cars").transform.GetChild (GameManager.Instance.carNmbr).gameObject.SetActive (true);
		// Slides Cars to local x -0.06 after 0.4 s; CompCar on this object runs when the tween
		// ends.
		iTween.MoveTo (GameObject.Find ("Cars"), iTween.Hash("x",-0.06f,"speed",4f,"delay",0.4f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","CompCar","oncompletetarget",gameObject));
	}
	void CompCar(){
		// Random.Range with int bounds excludes the upper bound, so this picks child 0, 1 or 2;
		// FinalParticles needs at least three children.
		GameObject.Find ("FinalParticles").transform.GetChild (Random.Range (0, 3)).gameObject.GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("ParSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("CarSound").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("Indicators").transform.GetChild (0).gameObject.SetActive (true);
		// The board button stays disabled until the car has arrived.
		Board.GetComponent<tk2dButton>().enabled=true;
	}

	void Update () {
		// Set every frame, so the scene stays landscape.
		Screen.orientation = ScreenOrientation.Landscape;
		if (next) {
			// Cleared first, so one request produces only one tween and one round of effects.
			next = false;
			iTween.MoveTo (GameObject.Find ("NextBtn"), iTween.Hash ("x", 3.83f, "y", -1.05f, "speed", 6f, "Delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.spring));
			GameObject.Find ("FinalParticles").transform.GetChild (Random.Range (0, 3)).gameObject.GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("ParSound").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("TaskSounds").transform.GetChild (Random.Range (0, 4)).gameObject.GetComponent<AudioSource> ().Play ();
		}
		if (hammerCheck) {
			if (val > 0) {
				// Lowers the alpha by 0.2 per second, so a full fade from 1 takes about 5 seconds;
				// at 60 fps that is about 0.0033 per frame, or roughly 300 frames.
				val -= 0.2f * Time.deltaTime;
				GameObject.Find ("Dent").transform.GetChild (h).gameObject.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, val);
			} else {
				hammerCheck = false;
				val = 1f;
				// Moves on to the next dent; Dent needs a child for every fade that is started.
				h++;
			}
		}
	}
	/// <summary>
	/// Called by each part step once its tween has settled. Drag must hold an entry for every call:
	/// when c passes the last index, Drag[c] throws IndexOutOfRangeException before any component
	/// is added.
	/// </summary>
	public void Adding(){
		GameObject.Find ("FinalParticles").transform.GetChild (Random.Range (0, 3)).gameObject.GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("ParSound").GetComponent<AudioSource> ().Play ();
		c++;
		Drag [c].SetActive (true);
		// The first call (c == 0) skips the task sound and plays only the particle sound.
		if (c != 0) {	
			GameObject.Find ("TaskSounds").transform.GetChild (Random.Range (0, 4)).gameObject.GetComponent<AudioSource> ().Play ();
		}
		Drag [c].AddComponent<EngingeRapairingDrag> ();
		Drag [c].AddComponent<ScaleBtnEffect>();
	}

	IEnumerator BoardClick(){
		// A one-frame delay that lets the button's own press handling finish first.
		yield return new WaitForSeconds(0.001f);
		GameObject.Find ("FinalParticles").transform.GetChild (Random.Range (0, 3)).gameObject.GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("ParSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Indicators").transform.GetChild (0).gameObject.SetActive (false);
		// Disabled so the board cannot open the engine panel a second time.
		Board.GetComponent<tk2dButton>().enabled=false;
		EngingeSce.SetActive (true);
		iTween.ScaleTo (EngingeSce, iTween.Hash ("x", 1f, "y", 1f, "speed", 1.5f, "easetype", iTween.EaseType.easeOutElastic));
		// EngineBtn becomes usable 0.2 s into the panel's elastic scale-in.
		yield return new WaitForSeconds(0.2f);
		GameObject.Find ("EngineBtn").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("EngineBtn").AddComponent<ScaleBtnEffect> ();
	}

	/// <summary>
	/// Part step pattern: tint the button, disable it, remove its pulse effect and stop its tweens,
	/// spring the part to local y 0, wait 1.5 s, then Adding. AcClick, PipeClick, BatteryClick,
	/// OilBtnClick, WaterBtnClick and WiresBtnClick follow the same pattern.
	/// </summary>
	IEnumerator EngineClick(){
		yield return new WaitForSeconds(0.001f);
		GameObject.Find ("EngineBtn").GetComponent<tk2dSprite> ().color = new Color (1f, 0.38f, 1f, 1f);
		GameObject.Find ("EngineBtn").GetComponent<tk2dButton> ().enabled = false;
		Destroy (GameObject.Find ("EngineBtn").GetComponent<ScaleBtnEffect> ());
		iTween.Stop (GameObject.Find ("EngineBtn"));
		iTween.MoveTo (GameObject.Find ("Engine"), iTween.Hash ("y", 0f, "speed", 3f, "Delay", 0f, "islocal", true, "easetype", iTween.EaseType.spring));
		yield return new WaitForSeconds (1.5f);
		Adding ();
	}
	IEnumerator AcClick(){
		yield return new WaitForSeconds(0.001f);
		GameObject.Find ("ACBtn").GetComponent<tk2dSprite> ().color = new Color (1f, 0.38f, 1f, 1f);
		GameObject.Find ("ACBtn").GetComponent<tk2dButton> ().enabled = false;
		Destroy (GameObject.Find ("ACBtn").GetComponent<ScaleBtnEffect> ());
		iTween.Stop (GameObject.Find ("ACBtn"));
		iTween.MoveTo (GameObject.Find ("Ac"), iTween.Hash ("y", 0f, "speed", 3f, "Delay", 0f, "islocal", true, "easetype", iTween.EaseType.spring));
		yield return new WaitForSeconds (1.5f);
		Adding ();
	}
	IEnumerator PipeClick(){
		yield return new WaitForSeconds(0.001f);
		GameObject.Find ("PipeBtn").GetComponent<tk2dSprite> ().color = new Color (1f, 0.38f, 1f, 1f);
		GameObject.Find ("PipeBtn").GetComponent<tk2dButton> ().enabled = false;
		Destroy (GameObject.Find ("PipeBtn").GetComponent<ScaleBtnEffect> ());
		iTween.Stop (GameObject.Find ("PipeBtn"));
		// This step moves the object named Wires, not a pipe object.
		iTween.MoveTo (GameObject.Find ("Wires"), iTween.Hash ("y", 0f, "speed", 3f, "Delay", 0f, "islocal", true, "easetype", iTween.EaseType.spring));
		yield return new WaitForSeconds (1.5f);
		Adding ();
	}
	IEnumerator BatteryClick(){
		yield return new WaitForSeconds(0.001f);
		GameObject.Find ("BatteryBtn").GetComponent<tk2dSprite> ().color = new Color (1f, 0.38f, 1f, 1f);
		GameObject.Find ("BatteryBtn").GetComponent<tk2dButton> ().enabled = false;
		Destroy (GameObject.Find ("BatteryBtn").GetComponent<ScaleBtnEffect> ());
		iTween.Stop (GameObject.Find ("BatteryBtn"));
		iTween.MoveTo (GameObject.Find ("Battery"), iTween.Hash ("y", 0f, "speed", 3f, "Delay", 0f, "islocal", true, "easetype", iTween.EaseType.spring));
		yield return new WaitForSeconds (1.5f);
		Adding ();
	}
	/// <summary>
	/// Public entry point that springs BatteryClip into place and then calls Adding.
	/// </summary>
	public void Battery_Clip(){
		StartCoroutine (batteryClip());
	}
	IEnumerator batteryClip(){
		yield return new WaitForSeconds (0.001f);
		iTween.MoveTo (GameObject.Find ("BatteryClip"), iTween.Hash ("y", 0f, "speed", 3f, "Delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.spring));
		yield return new WaitForSeconds (1.5f);
		Adding ();
	}

	/// <summary>
	/// Stores obj for batt_Clip and shows its first child, which acts as the screw button for that
	/// step.
	/// </summary>
	public void Clip(GameObject obj){
		obj2 = obj;
		obj2.transform.GetChild (0).gameObject.SetActive (true);
		obj2.transform.GetChild (0).gameObject.AddComponent<ScaleBtnEffect> ();
	}
	
	/// <summary>
	/// Screw step on obj2's first child. It disables the button, runs its sprite animation, rotates
	/// obj2 to z 0, and after 2.8 s plays the effects, hides the child, slides ButtonsFilling in
	/// and ButtonsAssm out.
	/// </summary>
	IEnumerator batt_Clip(){
		yield return new WaitForSeconds (0.005f);
		GameObject.Find ("ScrewSound").GetComponent<AudioSource> ().Play ();
		obj2.transform.GetChild (0).gameObject.GetComponent<tk2dButton> ().enabled = false;
		Destroy (obj2.transform.GetChild(0).gameObject.GetComponent<ScaleBtnEffect> ());
		iTween.Stop (obj2.transform.GetChild(0).gameObject);
		obj2.transform.GetChild (0).gameObject.GetComponent<tk2dSpriteAnimator> ().enabled = true;
		yield return new WaitForSeconds (0.5f);
		iTween.RotateTo (obj2, iTween.Hash ("z", 0f, "speed", 8f, "delay", 0f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (2.8f);
		GameObject.Find ("FinalParticles").transform.GetChild (Random.Range (0, 3)).gameObject.GetComponent<ParticleSystem> ().Play ();	
		GameObject.Find ("ParSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("TaskSounds").transform.GetChild (Random.Range (0, 4)).gameObject.GetComponent<AudioSource> ().Play ();
		GameObject.Find ("ScrewSound").GetComponent<AudioSource> ().Stop ();
		obj2.transform.GetChild (0).gameObject.GetComponent<tk2dSpriteAnimator> ().enabled = false;
		obj2.transform.GetChild (0).gameObject.SetActive (false);
		// FillingBtns runs only when this slide ends, so OilBtn cannot be pressed while the panel
		// is still moving.
		iTween.MoveTo (GameObject.Find("ButtonsFilling"), iTween.Hash ("x", 4f, "speed", 3f, "Delay", 0.2f,"islocal",true,"easetype",iTween.EaseType.spring,"oncomplete","FillingBtns","oncompletetarget",gameObject));
		iTween.MoveTo (GameObject.Find("ButtonsAssm"), iTween.Hash ("x", -6.5f, "speed", 4f, "Delay", 0f,"islocal",true,"easetype",iTween.EaseType.spring));
	}
	/// <summary>
	/// Only OilBtn is enabled here; WaterBtn and WiresBtn are enabled later, at the end of the oil
	/// and water pours.
	/// </summary>
	void FillingBtns(){
		GameObject.Find ("OilBtn").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("OilBtn").AddComponent<ScaleBtnEffect> ();
	}

	IEnumerator OilBtnClick(){
		yield return new WaitForSeconds(0.001f);
		GameObject.Find ("OilBtn").GetComponent<tk2dSprite> ().color = new Color (1f, 0.38f, 1f, 1f);
		GameObject.Find ("OilBtn").GetComponent<tk2dButton> ().enabled = false;
		Destroy (GameObject.Find ("OilBtn").GetComponent<ScaleBtnEffect> ());
		iTween.Stop (GameObject.Find ("OilBtn"));
		iTween.MoveTo (GameObject.Find ("OilBottel"), iTween.Hash ("y", 0f, "speed", 3f, "Delay", 0f, "islocal", true, "easetype", iTween.EaseType.spring));
		yield return new WaitForSeconds (1.5f);
		Adding ();
	}
	public void OilBComp(GameObject obj){
		obj2 = obj;
		GameObject.Find ("PourSound").GetComponent<AudioSource> ().Play ();
		StartCoroutine (OilBWait ());
	}
	/// <summary>
	/// Moves Cover aside, shows the pour child, and pours for 5 s. It then lifts the stream away,
	/// turns the bottle upright, raises it, and after 1.5 s enables WaterBtn.
	/// </summary>
	IEnumerator OilBWait(){
		yield return new WaitForSeconds (0.001f);
		iTween.MoveTo (GameObject.Find ("Cover"), iTween.Hash ("x",6.5f,"y",2.64f, "speed", 7f, "Delay", 0f, "islocal", true, "easetype", iTween.EaseType.spring));
		obj2.transform.GetChild (0).gameObject.SetActive (true);
		yield return new WaitForSeconds (5f);
		GameObject.Find ("PourSound").GetComponent<AudioSource> ().Stop();
		iTween.MoveTo (obj2.transform.GetChild (0).gameObject, iTween.Hash ("x",1.13f,"y",11.3f, "speed", 5f,"Delay", 0.3f, "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		iTween.RotateTo (obj2, iTween.Hash ("z", 0f,"speed",100f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (obj2, iTween.Hash ("y",10.64f, "speed", 5f, "Delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.spring));
		yield return new WaitForSeconds (1.5f);
		GameObject.Find ("WaterBtn").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("WaterBtn").AddComponent<ScaleBtnEffect> ();
	}

	IEnumerator WaterBtnClick(){
		yield return new WaitForSeconds(0.001f);
		GameObject.Find ("WaterBtn").GetComponent<tk2dSprite> ().color = new Color (1f, 0.38f, 1f, 1f);
		GameObject.Find ("WaterBtn").GetComponent<tk2dButton> ().enabled = false;
		Destroy (GameObject.Find ("WaterBtn").GetComponent<ScaleBtnEffect> ());
		iTween.Stop (GameObject.Find ("WaterBtn"));
		iTween.MoveTo (GameObject.Find ("WaterBottel"), iTween.Hash ("y", 0f, "speed", 3f, "Delay", 0f, "islocal", true, "easetype", iTween.EaseType.spring));
		yield return new WaitForSeconds (1.5f);
		Adding ();
	}
	public void WaterBComp( GameObject obj){
		obj2 = obj;
		GameObject.Find ("PourSound").GetComponent<AudioSource> ().Play ();
		// Unlike the oil step, the stream appears at once rather than after a frame.
		obj2.transform.GetChild (0).gameObject.SetActive (true);
		StartCoroutine (WaterBWait());
	}
	IEnumerator WaterBWait(){
		// After the 5 s pour, the stream moves away before the sound stops, and WiresBtn is
		// enabled 3 s later.
		yield return new WaitForSeconds (5f);
		iTween.MoveTo (obj2.transform.GetChild (0).gameObject, iTween.Hash ("x",1.13f,"y",11.3f, "speed", 8f,"Delay", 0.3f, "islocal", true, "easetype", iTween.EaseType.linear));
		GameObject.Find ("PourSound").GetComponent<AudioSource> ().Stop();
		yield return new WaitForSeconds (1.5f);
		iTween.RotateTo (obj2, iTween.Hash ("z", 0f,"speed",110f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (obj2, iTween.Hash ("y",10.64f, "speed", 7f, "Delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.spring));
		yield return new WaitForSeconds (1.5f);
		GameObject.Find ("WiresBtn").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("WiresBtn").AddComponent<ScaleBtnEffect> ();
	}
	IEnumerator WiresBtnClick(){
		yield return new WaitForSeconds(0.001f);
		GameObject.Find ("WiresBtn").GetComponent<tk2dSprite> ().color = new Color (1f, 0.38f, 1f, 1f);
		GameObject.Find ("WiresBtn").GetComponent<tk2dButton> ().enabled = false;
		Destroy (GameObject.Find ("WiresBtn").GetComponent<ScaleBtnEffect> ());
		iTween.Stop (GameObject.Find ("WiresBtn"));
		iTween.MoveTo (GameObject.Find ("BWires"), iTween.Hash ("y", 0f, "speed", 3f, "Delay", 0f, "islocal", true, "easetype", iTween.EaseType.spring));
		yield return new WaitForSeconds (1.5f);
		Adding ();
	}
	public void WiresBComp(GameObject obj){
		obj2 = obj;
		obj2.transform.GetChild (0).gameObject.SetActive (true);
		StartCoroutine (WiresBWait());
	}
	/// <summary>
	/// Last step: the fill buttons slide off to x 6.33, next asks Update to reveal NextBtn, and
	/// children 1 and 2 of obj2 are shown.
	/// </summary>
	IEnumerator WiresBWait(){
		yield return new WaitForSeconds (0.2f);
		iTween.MoveTo (GameObject.Find("ButtonsFilling"), iTween.Hash ("x", 6.33f, "speed", 3f, "Delay", 0.2f,"islocal",true,"easetype",iTween.EaseType.spring,"oncomplete","","oncompletetarget",gameObject));
		next = true;
		obj2.transform.GetChild (1).gameObject.SetActive (true);
		obj2.transform.GetChild (2).gameObject.SetActive (true);
	}
	void OnNextBtn(){
		// Loads the scene by name, so the build settings must contain a scene called "6Interiors
		// Repair".
		Application.LoadLevel ("6Interiors Repair");
	}
}
