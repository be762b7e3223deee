/*
 * Resets the car choice to the first car, then on a click stores the one-based argument as a
 * zero-based index and loads the washing scene.
 */
using UnityEngine;

public class SelectionObj : MonoBehaviour {

	//====
	void Start () {
		GameManager.Instance.carNmbr=0;
		TsAdsManager.InitializeAdmobInterstitial();
	}
	
	//======
	void Update () {
	}

	//==================================
	public void CarClick(int i)
	{
		GameManager.Instance.carNmbr=i-1;
		Application.LoadLevel("3Washing");
		TsAdsManager.ShowAdmobInterstitial();
	}
}
