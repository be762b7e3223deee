/*
 * Holds game-wide progress and selection state in one lazily created plain object that scripts
 * read and write through Instance. Because it is not a MonoBehaviour, it is not attached to any
 * scene object, and its values stay in memory across scene loads until the application quits. The
 * class only declares public fields with defaults and updates none of them itself.
 */
using UnityEngine;

public class GameManager {

	private static GameManager instance;
	public bool b_FirstTimeGame;
	public bool b_IsFirstTime;
	public bool b_ratingDialogShown;
	public int VehicleSelect;
	public int SoapVal;
	public int carNmbr;
	public int FrontL;
	public int BackL;
	public int TopL;
	public int Sticker;
	public int Tyre;
	public int Bumper;
	public bool b_OneDirtDone = false;
	public bool b_TwoDirtDone = false;
    public bool b_ThreeDirtDone = false;
    public bool b_FourDirtDone = false;
    public bool b_FiveDirtDone = false;
    public bool b_SixDirtDone = false;
	public bool b_DirstCompleted = false;

	public bool b_SecondTyreDone = false;
	public bool b_ThirdTyreDone = false;
	public bool b_FirstTyreDone = false;
	public bool b_AllTyreDone;

	public bool b_SoapFirstPos;
	public bool b_SoapCompleted;
	public bool b_SoapUpdateStopper;
	public bool b_WaterShowerDone;
	public bool b_WaterShowerFirst;
	public bool b_WaterCompleted;
	public float Crack1 = 1;
	public float Crack2 = 1;
	public bool b_TowelDone;
	public bool b_TowelCompleted;
	public bool b_ShinerDone;
	public bool b_ShinerCompleted;
	public bool b_CrackFirstDone;
	public bool b_CrackSecondDone;
	public bool b_AllCrackDone;
	public bool privacyctr;
	public Vector3 v_LastPosition = Vector3.zero;
	public Vector3 v_CurrentPosition = Vector3.zero;
	public int i_TruckNo = 1;
	public int i_TruckColorNo = 3;
	public int i_SelectedCar = 1;
	public int i_SelectedColor = 1;
	public int i_SelectedTyre = 1;
	public string Spoiler_Check = "Spoiler0";
	public bool b_ExitDialogEnable;
	public bool b_BtnEnabled = false;
    public int i_SelectedSticker;
    public int i_SelectedAddon;
    public int i_SelectedLight;
    public int i_SelectedSmiley;
    public int i_SelectedBg;
    public float f_StickerX;
    public float f_StickerY;
	public float f_SmileyX;
	public float f_SmileyY;
	public float f_AddonX;
	public float f_AddonY;

	public float f_SoapDummyValue;
	public float f_ShowerDummyValue;

	public bool isCarrotEnabled;

    /// <summary>
    /// The reference survives scene loads, but the scene object it points to is destroyed on unload
    /// unless it is kept alive elsewhere.
    /// </summary>
    public GameObject HandObject;
	public string s_DialogObjectName = string.Empty;

	/// <summary>
	/// A private constructor leaves Instance as the only way to obtain the object.
	/// </summary>
	GameManager(){
	
	}

	/// <summary>
	/// The object is built on first access and reused after that; the null check is not locked, so
	/// access is assumed to come from a single thread.
	/// </summary>
	public static GameManager Instance{
		get{
			if(instance == null){
				instance = new GameManager();
			}
			return instance;
		}
	}
}
