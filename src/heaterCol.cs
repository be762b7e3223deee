/*
 * Fades the PPuncture sprite while it stays inside this trigger. Once it has faded, the code
 * raises RepairTyreObj.next and closes the tyre repair view.
 */
using UnityEngine;
using System.Collections;

public class heaterCol : MonoBehaviour {

	float v;

	void Start () {
		v=1;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator OnTriggerStay(Collider Col){

		if(Col.transform.name=="PPuncture"){
			// At 0.15 alpha per second, the puncture needs about 7 seconds of contact to vanish.
			if(v>0){
				v-=0.15f*Time.deltaTime;
				Col.transform.gameObject.GetComponent<tk2dSprite>().color=new Color(1,1,1,v);
			}
			else{
				RepairTyreObj.next=true;
				iTween.ScaleTo(GameObject.Find("TyreRepair"),iTween.Hash("x",0,"y",0,"speed",2.5f,"delay",0f,"easetype",iTween.EaseType.spring));
				yield return new WaitForSeconds(0.5f);

				GameObject.Find("Gun").SetActive(false);
				GameObject.Find("TyreRepair").SetActive(false);


			}
		}
		
	}
}
