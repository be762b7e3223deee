/*
 * Drives an interior repair scene as a chain of steps. Start activates the Cars child indexed by
 * GameManager.Instance.carNmbr and slides the group in; CompCar enables Board, and BoardClick pops
 * up CleanSce and makes every Drag item draggable. Five BasketInn calls send the basket away,
 * which chains OnBasketComp and ScreDivComp so ScreDiv becomes draggable; ScreDivClick then
 * reveals TapeRepair and SoldGun. BurstTrans moves from the transistor stage to the needle stage
 * through the interior flag, and NeedleClick starts the seat stitching that Update animates.
 * Update also fades dents while hammerCheck is set and uses the static next flag to bring in
 * NextBtn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lean;
using Spine;
using Spine.Unity;
using UnityEngine.SceneManagement;
using System;

public class InteriorRepairObj : MonoBehaviour
{
	
	public GameObject Board;
	public GameObject CleanSce;
	public GameObject obj1;
	public GameObject TapeRepair;
	public GameObject[] Drag;
	GameObject obj2;
	public static bool next,hammerCheck,needleCheck;
	/// <summary>
	/// h is the index of the Dents child the hammer fade is working on; count is how many items
	/// BasketInn has received.
	/// </summary>
	int h,count;
	/// <summary>
	/// Alpha of the current dent and visible width of the seat clip; both start at 1.
	/// </summary>
	float val,clipVal;
	/// <summary>
	/// True until the first BurstTrans call, so the transistor branch runs once and every later
	/// call takes the needle branch.
	/// </summary>
	bool interior;
	public int c=-1;

	void Start(){
		h=0;
		val=1;
		count=0;
		clipVal=1;

		GameObject.Find("Cars").transform.GetChild(GameManager.Instance.carNmbr).gameObject.SetActive(true);

		interior=true;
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
		Screen.orientation=ScreenOrientation.LandscapeRight;

		if(next){
			next=false;
			// NextBtn waits 2 seconds before springing in, so the stitching and the CleanSce
			// shrink can play first.
			iTween.MoveTo(GameObject.Find("NextBtn"),iTween.Hash("x",3.83f,"y",-1.05f,"speed",6.0f,"Delay",2f,"islocal",true,"easetype",iTween.EaseType.spring));
			GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
			GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
			GameObject.Find("TaskSounds").transform.GetChild(UnityEngine.Random.Range(0,4)).gameObject.GetComponent<AudioSource>().Play();
		}

		// Fades Dents child h at 0.2 alpha per second, so one dent takes about 5 seconds to go
		// from 1 to 0; then the flag clears, alpha resets to 1 and h moves on to the next dent for
		// the next hammerCheck.
		if(hammerCheck){
			if(val>0f){
				val-=0.2f*Time.deltaTime;
				GameObject.Find("Dents").transform.GetChild(h).gameObject.GetComponent<tk2dSprite>().color=new Color(1,1,1,val);
			}
			else{
				hammerCheck=false;
				val=1;
				h++;
			}
		}
		// Narrows SeatCracked's clip width from 1 to 0.3 at 0.07 per second, about 10 seconds.
		// Then it stops the stitch sound and needle, hides the needle, shrinks CleanSce after a 1
		// second delay and raises next.
		if(needleCheck){
			if(clipVal>0.3f){
				clipVal-=0.07f*Time.deltaTime;
				GameObject.Find("SeatCracked").GetComponent<tk2dClippedSprite>().ClipRect=new Rect(0,0,clipVal,1);
			}
			else{
				GameObject.Find("StichSound").GetComponent<AudioSource>().Stop();
				needleCheck=false;
				iTween.Stop(GameObject.Find("PNeedle"));
				GameObject.Find("PNeedle").SetActive(false);
				iTween.ScaleTo(CleanSce,iTween.Hash("x",0,"y",0,"time",0.5f,"delay",1.0f,"easetype",iTween.EaseType.easeOutElastic));
				next=true;
			}
		}
	}

	public void Adding(){
		
		GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
		GameObject.Find("ParSound").GetComponent<AudioSource>().Play();

		c++;
		Drag[c].SetActive(true);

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
		Board.GetComponent<tk2dButton>().enabled =false;
		Board.GetComponent<BoxCollider>().enabled =false;

		CleanSce.SetActive(true);
		iTween.ScaleTo(CleanSce,iTween.Hash("x",1,"y",1,"time",0.5f,"easetype",iTween.EaseType.easeOutElastic));
		yield return new WaitForSeconds(0.2f);
		// The Drag items become draggable only after CleanSce has had 0.2 seconds to scale in.
		foreach(GameObject obj in Drag){
			obj.AddComponent<InteriorDrag>();
			obj.AddComponent<ScaleBtnEffect>();
		}
	}

	public void BasketInn(GameObject obj){
		obj1=obj;
		iTween.MoveTo(obj1,iTween.Hash("y",0,"speed",4.0f,"delay",0f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","","oncompletetarget",gameObject));
		count++;

		// Only the fifth call sends the basket off; later calls leave it alone. The basket tween's
		// completion then calls OnBasketComp.
		if(count==5)
			iTween.MoveTo(GameObject.Find("Basket"),iTween.Hash("y",-6f,"speed",8.0f,"delay",1f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","OnBasketComp","oncompletetarget",gameObject));
	}

	void OnBasketComp(){
		GameObject.Find("TrashClean").SetActive(false);
		// When this slide finishes it calls ScreDivComp, which gives ScreDiv its drag and scale
		// components.
		iTween.MoveTo(GameObject.Find("ScreDiv"),iTween.Hash("y",-2.3745f,"speed",8.0f,"delay",0.2f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","ScreDivComp","oncompletetarget",gameObject));
	}

	void ScreDivComp(){
		GameObject.Find("ScreDiv").AddComponent<InteriorDrag>();
		GameObject.Find("ScreDiv").AddComponent<ScaleBtnEffect>();
	}



	IEnumerator ScreDivClick(){

		yield return new WaitForSeconds(0.001f);
		GameObject.Find("PScreDiv").GetComponent<tk2dButton>().enabled=false;
		Destroy(GameObject.Find("PScreDiv").GetComponent<ScaleBtnEffect>());
		// Stops running tweens on PScreDiv so the rotation below starts from a still object.
		iTween.Stop(GameObject.Find("PScreDiv"));
		iTween.RotateTo(GameObject.Find("PScreDiv"),iTween.Hash("z",-18,"speed",55.0f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(0.9f);
		TapeRepair.SetActive(true);
		iTween.ScaleTo(TapeRepair,iTween.Hash("x",1,"y",1,"time",0.5f,"easetype",iTween.EaseType.easeOutElastic));
		// PScreDiv is hidden only after it has rotated for 0.9 seconds and TapeRepair has started
		// scaling in; SoldGun becomes draggable 0.4 seconds later.
		GameObject.Find("PScreDiv").SetActive(false);
		yield return new WaitForSeconds(0.4f);
		GameObject.Find("SoldGun").AddComponent<InteriorDrag>();
		GameObject.Find("SoldGun").AddComponent<ScaleBtnEffect>();
	}

	public void BurstTrans(GameObject obj){
		if(interior){
			iTween.RotateTo(GameObject.Find("BrustTarns"),iTween.Hash("z",-108,"speed",65.0f,"easetype",iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("BrustTarns"),iTween.Hash("y",-5.55f,"speed",7.0f,"delay",0f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","","oncompletetarget",gameObject));

			GameObject.Find("Transistor").AddComponent<InteriorDrag>();
			GameObject.Find("Transistor").AddComponent<ScaleBtnEffect>();
			interior=false;
		}
		else{
			// Every call after the first lands here: TapeRepair shrinks after 0.3 seconds and the
			// Needle is made fully opaque and draggable.
			iTween.ScaleTo(TapeRepair,iTween.Hash("x",0,"y",0,"time",0.5f,"delay",0.3f,"easetype",iTween.EaseType.easeOutElastic));
			GameObject.Find("Needle").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
			GameObject.Find("Needle").AddComponent<InteriorDrag>();
			GameObject.Find("Needle").AddComponent<ScaleBtnEffect>();
		}
	}

	IEnumerator NeedleClick(){

		yield return new WaitForSeconds(0.001f);

		// The PNeedle mesh is hidden and its child 0 shown. That child ping-pongs along local x
		// while PNeedle itself creeps to its end point at speed 0.19 after a 0.5 second delay.
		GameObject.Find("PNeedle").GetComponent<MeshRenderer>().enabled=false;
		GameObject.Find("PNeedle").transform.GetChild(0).gameObject.SetActive(true);
		GameObject.Find("PNeedle").GetComponent<tk2dButton>().enabled=false;
		Destroy(GameObject.Find("PNeedle").GetComponent<ScaleBtnEffect>());
		iTween.Stop(GameObject.Find("PNeedle"));
		GameObject.Find("StichSound").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("PNeedle").transform.GetChild(0).gameObject,iTween.Hash("x",-0.38f,"speed",4.0f,"delay",0f,"islocal",true,"easetype",iTween.EaseType.linear,"loopType",iTween.LoopType.pingPong));
		iTween.MoveTo(GameObject.Find("PNeedle"),iTween.Hash("x",-3.6429f,"y",-0.585f,"speed",0.19f,"delay",0.5f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","","oncompletetarget",gameObject));
		// Set after the tweens start, so Update begins shrinking the seat clip on its following
		// runs.
		needleCheck=true;

	}

	void OnNextBtn(){
		
		Application.LoadLevel("7MirrorRepairing");
	}
}
