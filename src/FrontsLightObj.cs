/*
 * Runs a light-selection step on a car. Start activates the Cars child indexed by
 * GameManager.Instance.carNmbr and slides the Cars group in; when the slide ends, CompCar plays
 * effects and enables the Board button. BoardClick raises FrontBar and enables its buttons.
 * FrontLightClick shows one front light, stores its index in GameManager and swaps FrontBar for
 * BackBar; BackLightClick does the same for the back lights and sets the static next flag. Update
 * consumes next once to slide in NextBtn with effects, and OnNextBtn loads the following level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lean;
using Spine;
using Spine.Unity;
using UnityEngine.SceneManagement;
using System;

public class FrontsLightObj : MonoBehaviour
{
	
	public GameObject Board;
	public GameObject CleanSce;
	public GameObject obj1;
	public GameObject TapeRepair;
	public GameObject[] Drag;
	GameObject obj2;
	/// <summary>
	/// Static, so code outside this object can set next; Update clears it after one use so NextBtn
	/// is animated only once per raise.
	/// </summary>
	public static bool next,hammerCheck,needleCheck;
	int fLight,bLight;
	float val,clipVal;
	bool interior;
	/// <summary>
	/// Index into Drag of the last item shown by Adding; -1 means none yet, so the first call shows
	/// Drag[0].
	/// </summary>
	public int c=-1;

	void Start(){
		fLight=-1;
		val=1;
		bLight=-1;
		clipVal=1;

		GameObject.Find("Cars").transform.GetChild(GameManager.Instance.carNmbr).gameObject.SetActive(true);
		interior=true;
		// The tween waits 0.4 seconds, moves Cars to local x -0.06, and on finishing calls CompCar
		// on this object.
		iTween.MoveTo(GameObject.Find("Cars"),iTween.Hash("x",-0.06f,"speed",4.0f,"delay",0.4f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","CompCar","oncompletetarget",gameObject));
	}

	void CompCar(){
		GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
		GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
		GameObject.Find("CarSound").GetComponent<AudioSource>().Stop();
		GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(true);
		Board.GetComponent<tk2dButton>().enabled =true;
	}

	void Update()
	{
		// Reassigned every frame, so the screen stays in landscape right for as long as this scene
		// runs.
		Screen.orientation=ScreenOrientation.LandscapeRight;

		if(next){
			next=false;
			iTween.MoveTo(GameObject.Find("NextBtn"),iTween.Hash("x",3.83f,"y",-1.05f,"speed",6.0f,"Delay",0.2f,"islocal",true,"easetype",iTween.EaseType.spring));
			GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
			GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
			GameObject.Find("TaskSounds").transform.GetChild(UnityEngine.Random.Range(0,4)).gameObject.GetComponent<AudioSource>().Play();
		}
	}

	public void Adding(){
		
		GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
		GameObject.Find("ParSound").GetComponent<AudioSource>().Play();

		// Each call advances to the next Drag element, so Adding can be called at most Drag.Length
		// times.
		c++;
		Drag[c].SetActive(true);

		// The first call (c becomes 0) plays only the particles and ParSound; later calls also
		// play one of four random task sounds.
		if(c!=0){
			GameObject.Find("TaskSounds").transform.GetChild(UnityEngine.Random.Range(0,4)).gameObject.GetComponent<AudioSource>().Play();
		}

		Drag[c].AddComponent<DentRepairDrag>();
		Drag[c].AddComponent<ScaleBtnEffect>();
	}

	IEnumerator BoardClick(){

		// Defers the rest of the coroutine to a later frame instead of running it at once.
		yield return new WaitForSeconds(0.001f);

		GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
		GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
		GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(false);
		// Both the button and its collider are turned off, so the Board cannot start this
		// coroutine again.
		Board.GetComponent<tk2dButton>().enabled =false;
		Board.GetComponent<BoxCollider>().enabled =false;

		iTween.MoveTo(GameObject.Find("FrontBar"),iTween.Hash("y",-2.49f,"speed",5.0f,"delay",0f,"islocal",true,"easetype",iTween.EaseType.spring,"oncomplete","","oncompletetarget",gameObject));
		// Gives FrontBar 0.3 seconds to spring up before its buttons become clickable.
		yield return new WaitForSeconds(0.3f);
		for(int i=0;i<GameObject.Find("FrontBar").transform.childCount;i++){
			GameObject.Find("FrontBar").transform.GetChild(i).gameObject.GetComponent<tk2dButton>().enabled=true;
		}
	}

	void FrontLight_Reset(){
		
		for(int i=0;i<GameObject.Find("FrontsLight").transform.childCount;i++){
			GameObject.Find("FrontsLight").transform.GetChild(i).gameObject.SetActive(false);
		}
		
	}

	void BackLight_Reset(){
		
		for(int i=0;i<GameObject.Find("BackLights").transform.childCount;i++){
			GameObject.Find("BackLights").transform.GetChild(i).gameObject.SetActive(false);
		}
		
	}

	/// <summary>
	/// i is 1-based: i=1 shows FrontsLight child 0 and stores 0 in GameManager.Instance.FrontL.
	/// </summary>
	void FrontLightClick(int i){
		GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
		GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
		GameObject.Find("TaskSounds").transform.GetChild(UnityEngine.Random.Range(0,4)).gameObject.GetComponent<AudioSource>().Play();
		// Hiding every front light first leaves exactly one visible after the next line, even when
		// the player changes the choice.
		FrontLight_Reset();
		GameObject.Find("FrontsLight").transform.GetChild(i-1).gameObject.SetActive(true);
		GameManager.Instance.FrontL=i-1;
		// BackBar springs up to the height FrontBar used (-2.49) while FrontBar drops out to
		// -4.43, then every BackBar button is enabled.
		iTween.MoveTo(GameObject.Find("BackBar"),iTween.Hash("y",-2.49f,"speed",7.0f,"delay",0f,"islocal",true,"easetype",iTween.EaseType.spring,"oncomplete","","oncompletetarget",gameObject));

		iTween.MoveTo(GameObject.Find("FrontBar"),iTween.Hash("y",-4.43f,"speed",15.0f,"delay",0f,"islocal",true,"easetype",iTween.EaseType.spring,"oncomplete","","oncompletetarget",gameObject));
		for(int a=0;a<GameObject.Find("BackBar").transform.childCount;a++){
			GameObject.Find("BackBar").transform.GetChild(a).gameObject.GetComponent<tk2dButton>().enabled=true;
		}


	}

	/// <summary>
	/// Same 1-based rule as FrontLightClick: i=2 shows BackLights child 1 and stores 1 in
	/// GameManager.Instance.BackL.
	/// </summary>
	void BackLightClick(int i){
		GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
		GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
		GameObject.Find("TaskSounds").transform.GetChild(UnityEngine.Random.Range(0,4)).gameObject.GetComponent<AudioSource>().Play();
		BackLight_Reset();
		GameObject.Find("BackLights").transform.GetChild(i-1).gameObject.SetActive(true);
		GameManager.Instance.BackL=i-1;
		// BackBar drops out to -4.43 like FrontBar did, leaving only the chosen lights on screen.
		iTween.MoveTo(GameObject.Find("BackBar"),iTween.Hash("y",-4.43f,"speed",15.0f,"delay",0f,"islocal",true,"easetype",iTween.EaseType.spring,"oncomplete","","oncompletetarget",gameObject));


		// Choosing a back light finishes the step; Update picks this up on its next run and brings
		// in NextBtn.
		next=true;
	}

	void OnNextBtn(){
		Application.LoadLevel("10TopLight");
	}
}
