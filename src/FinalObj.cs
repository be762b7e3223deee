/*
 * Final showroom scene. It activates the chosen car and its chosen parts by GameManager indices,
 * drives the car in, fades the sprites under its first child in, moves it to centre, fades them
 * out, then drives off. The static flags fading and fadingNot hand control between Update and the
 * tween callbacks CompCar and clearF. FinalStep then reveals Next and shows an ad.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

//car body, back lights, front lights, top lights,stickers, Tyres, bumpers

public class FinalObj : MonoBehaviour {
	public GameObject Board;
	public int c=-1;
	/// <summary>
	/// next, fading and fadingNot are requests polled by Update; each is cleared once handled.
	/// </summary>
	public static bool next,fading,f1,fadingNot;
	/// <summary>
	/// fadeOut is the alpha for the fade-in, rising from 0; fadeTo is the alpha for the fade-out,
	/// falling from 1.
	/// </summary>
	private float fadeTo,fadeOut;

	void Start () {
		fadeTo = 1;fadeOut = 0;
		GameObject.Find ("Cars").transform.GetChild (GameManager.Instance.carNmbr).gameObject.SetActive (true);
		// Each GameManager index selects one child of its group, so each must be below that
		// group's child count.
		GameObject.Find ("BackLights").transform.GetChild (GameManager.Instance.BackL).gameObject.SetActive (true);
		GameObject.Find ("FrontsLight").transform.GetChild (GameManager.Instance.FrontL).gameObject.SetActive (true);
		GameObject.Find ("TopLights").transform.GetChild (GameManager.Instance.TopL).gameObject.SetActive (true);
		GameObject.Find ("Stickers").transform.GetChild (GameManager.Instance.Sticker).gameObject.SetActive (true);
		GameObject.Find ("Tyres").transform.GetChild (GameManager.Instance.Tyre).gameObject.SetActive (true);
		GameObject.Find ("Bumpers").transform.GetChild (GameManager.Instance.Bumper).gameObject.SetActive (true);
		iTween.MoveTo (GameObject.Find ("Cars"), iTween.Hash("x",-14.64f,"speed",6f,"delay",0.4f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","CompCar","oncompletetarget",gameObject));
		// Ping-pongs Brushing every 2.2 s until FinalStep deactivates it.
		iTween.MoveTo (GameObject.Find ("Brushing"), iTween.Hash("x",16.86f,"time",2.2f,"delay",0f,"islocal",true,"easetype",iTween.EaseType.linear,"loopType",iTween.LoopType.pingPong));
	}
	void CompCar(){
		GameObject.Find ("CarSound").GetComponent<AudioSource> ().Stop ();
		// Parenting the camera to Cars makes it follow every later car tween.
		GameObject.Find ("tk2dCamera").transform.parent = GameObject.Find ("Cars").transform;
		fading = true;
	}
	void Update () {
		Screen.orientation = ScreenOrientation.Landscape;
		if (next) {
			next = false;
			iTween.MoveTo (GameObject.Find ("NextBtn"), iTween.Hash ("x", 14.15f, "y", -1.05f, "speed", 6f, "Delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.spring));
			GameObject.Find ("FinalParticles").transform.GetChild (Random.Range (0, 3)).gameObject.GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("ParSound").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("TaskSounds").transform.GetChild (Random.Range (0, 4)).gameObject.GetComponent<AudioSource> ().Play ();
			GameObject.Find ("sounds").SetActive (false);
		}
		if (fading) {
			if (fadeOut < 1) {
				// At 0.2 per second the fade-in lasts about 5 s; every child sprite of the car's
				// first child gets the same alpha.
				fadeOut += 0.2f * Time.deltaTime;
				for (int i = 0; i < GameObject.Find ("Cars").transform.GetChild (GameManager.Instance.carNmbr).gameObject.transform.GetChild (0).gameObject.transform.childCount; i++) {
					GameObject.Find ("Cars").transform.GetChild (GameManager.Instance.carNmbr).gameObject.transform.GetChild (0).gameObject.transform.GetChild (i).gameObject.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, fadeOut);
				}
			} else {
				fading = false;
				// clearF fires when the car reaches x -0.03 and starts the fade-out below.
				iTween.MoveTo (GameObject.Find ("Cars"), iTween.Hash("x",-0.03f,"speed",1.4f,"delay",0f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","clearF","oncompletetarget",gameObject));
			}
		}
		if (fadingNot) {
			if (fadeTo > 0) {
				fadeTo -= 0.2f * Time.deltaTime;
				for (int i = 0; i < GameObject.Find ("Cars").transform.GetChild (GameManager.Instance.carNmbr).gameObject.transform.GetChild (0).gameObject.transform.childCount; i++) {
					GameObject.Find ("Cars").transform.GetChild (GameManager.Instance.carNmbr).gameObject.transform.GetChild (0).gameObject.transform.GetChild (i).gameObject.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, fadeTo);
				}
			} else {
				fadingNot = false;
				iTween.MoveTo (GameObject.Find ("Cars"), iTween.Hash("x",11.44f,"speed",1.4f,"delay",0f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","","oncompletetarget",gameObject));
				// Started once, because fadingNot is cleared in the same branch.
				StartCoroutine (FinalStep ());
			}
		}
	}
	IEnumerator FinalStep(){
		// Waits 11 s, covering the drive-off to x 11.44, before the final reveal.
		yield return new WaitForSeconds (11f);
		GameObject.Find ("Brushing").SetActive(false);
		next=true;
		TsAdsManager.ShowChartboost ();

	}
	void clearF(){
		fadingNot = true;
	}
	void OnHomeBtn(){
		// Index 0 is the first scene in the build settings.
		Application.LoadLevel (0);
	}
	public void OnRateUs(){
		TsAdsManager.RateUs ();
	}
	public void OnReplay(){
		Application.LoadLevel ("2Selection");
	}
}
