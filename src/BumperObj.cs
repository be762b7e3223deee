/*
 * Rebuilds the customised car from the choices stored in GameManager and slides it in, then guides
 * the bumper pick. Tapping the board raises a bar of bumper buttons. Picking a bumper shows it,
 * records it and lowers the bar, and the static next flag then makes Update slide in the next
 * button. Particle effects and sounds accompany each step, and OnNextBtn loads the final scene.
 */
using UnityEngine;
using System.Collections;

public class BumperObj : MonoBehaviour {
	public GameObject Board;
	public GameObject CleanSce;
	public GameObject obj1;
	public GameObject TapeRepair;
	public GameObject[] Drag;
	GameObject obj2;
	/// <summary>
	/// c starts at -1 so the first Adding call uses Drag[0], and each call advances by one; a call
	/// past the end of Drag throws.
	/// </summary>
	public int c = -1;
	/// <summary>
	/// These are static, so they are shared by every instance; StickersClick sets next and Update
	/// consumes it once.
	/// </summary>
	public static bool next, hammerCheck, needleCheck;
	int fLight, bLight;
	float val, clipVal;
	bool interior;
	void Start () {
		fLight = -1;
		val = 1.0f;
		bLight = -1;
		clipVal = 1.0f;
		// Each stored index turns on one child of its group; an index at or beyond that group's
		// child count throws.
		GameObject.Find("Cars").transform.GetChild(GameManager.Instance.carNmbr).gameObject.SetActive(true);
		GameObject.Find("BackLights").transform.GetChild(GameManager.Instance.BackL).gameObject.SetActive(true);
		GameObject.Find ("FrontsLight").transform.GetChild(GameManager.Instance.FrontL).gameObject.SetActive(true);
		GameObject.Find ("TopLights").transform.GetChild(GameManager.Instance.TopL).gameObject.SetActive(true);
		GameObject.Find("Stickers").transform.GetChild(GameManager.Instance.Sticker).gameObject.SetActive(true);
		GameObject.Find("Tyres").transform.GetChild(GameManager.Instance.Tyre).gameObject.SetActive(true);
		interior = true;
		// When the car reaches its local x, CompCar plays an effect, stops the car sound and
		// enables the board button.
		iTween.MoveTo(GameObject.Find("Cars"), iTween.Hash("x",-0.06f, "speed",4.0f, "delay",0.4f, "islocal",true, "easetype",iTween.EaseType.linear, "oncomplete","CompCar", "oncompletetarget",gameObject));
	}
	void CompCar()
	{
		// The integer Random.Range excludes its upper bound, so one of the first three particle
		// children plays.
		GameObject.Find ("FinalParticles").transform.GetChild(Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
		GameObject.Find ("ParSound").GetComponent<AudioSource>().Play();
		GameObject.Find ("CarSound").GetComponent<AudioSource>().Stop();
		GameObject.Find ("Indicators").transform.GetChild(0).gameObject.SetActive(true);
		Board.GetComponent<tk2dButton>().enabled = true;
	}
	void Update () {
		Screen.orientation = ScreenOrientation.Landscape;
		if(next)
		{
			// The flag is cleared first so the button slide and the sounds fire once per
			// selection.
			next = false;
			iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash ("x",3.83f, "y", -1.05f, "speed",6.0f, "Delay",0.2f,"islocal",true, "easetype",iTween.EaseType.spring));
			GameObject.Find ("FinalParticles").transform.GetChild(Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
			GameObject.Find ("ParSound").GetComponent<AudioSource>().Play();
			GameObject.Find ("TaskSounds").transform.GetChild(Random.Range(0,4)).gameObject.GetComponent<AudioSource>().Play();
		}
	}
	public void Adding()
	{
		GameObject.Find ("FinalParticles").transform.GetChild(Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
		GameObject.Find ("ParSound").GetComponent<AudioSource>().Play();
		c ++;
		Drag[c].SetActive(true);
		// The first added item gets no task sound.
		if(c != 0){
			GameObject.Find ("TaskSounds").transform.GetChild(Random.Range(0,4)).gameObject.GetComponent<AudioSource>().Play();
		}
		Drag[c].AddComponent<DentRepairDrag>();
		Drag[c].AddComponent<ScaleBtnEffect>();
	}
	/// <summary>
	/// Disables the board so it cannot be tapped again and raises the bumper bar, then enables the
	/// bar's buttons only after 0.3 seconds, while the bar is still sliding.
	/// </summary>
	IEnumerator BoardClick(){
		yield return new WaitForSeconds(0.001f);
		GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
		GameObject.Find ("ParSound").GetComponent<AudioSource>().Play();
		GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(false);
		Board.GetComponent<tk2dButton>().enabled = false;
		Board.GetComponent<BoxCollider>().enabled = false;
		iTween.MoveTo(GameObject.Find ("BumperBar"), iTween.Hash ("y",-2.41f, "speed",5.0f, "delay",0.0f,"islocal",true, "easetype",iTween.EaseType.spring, "oncomplete",string.Empty, "oncompletetarget",gameObject));
		yield return new WaitForSeconds(0.3f);
		for(int i=0; i<(GameObject.Find ("BumperBar").transform.childCount); i++)
		{
			GameObject.Find ("BumperBar").transform.GetChild(i).gameObject.GetComponent<tk2dButton>().enabled = true;
		}
	}
	/// <summary>
	/// Hides every bumper so that only the one chosen next stays visible.
	/// </summary>
	void Bumpers_Reset(){
		for(int i=0;i<(GameObject.Find ("Bumpers").transform.childCount);i++){
			GameObject.Find("Bumpers").transform.GetChild(i).gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// i is one-based: an i of 1 shows child 0 and stores 0 in GameManager.Instance.Bumper.
	/// </summary>
	void StickersClick(int i){
		GameObject.Find ("FinalParticles").transform.GetChild(Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
		GameObject.Find ("ParSound").GetComponent<AudioSource>().Play();
		GameObject.Find ("TaskSounds").transform.GetChild(Random.Range(0,4)).gameObject.GetComponent<AudioSource>().Play();
		Bumpers_Reset();
		GameObject.Find ("Bumpers").transform.GetChild(i-1).gameObject.SetActive(true);
		GameManager.Instance.Bumper = i-1;
		// Lowers the bar again and sets next so that Update brings in the next button.
		iTween.MoveTo(GameObject.Find ("BumperBar"), iTween.Hash ("y",-4.43f, "speed",8.0f, "delay",0.0f,"islocal",true, "easetype",iTween.EaseType.spring, "oncomplete",string.Empty, "oncompletetarget",gameObject));
		next = true;
	}
	void OnNextBtn()
	{
		Application.LoadLevel("14Final");
	}
}
