/*
 * Runs a tyre repair scene. The selected car slides in, CompCar shows an indicator and enables
 * Board, and BoardClick opens TyreRepair and starts its TyreRepairObj. Update drives timed effects
 * from static flags that other classes can raise. hammerCheck fades the current dent sprite and
 * moves on to the next one. needleCheck clips away the cracked seat sprite until it raises next,
 * which brings in NextBtn once. OnNextBtn loads the next scene.
 */
using UnityEngine;
using System.Collections;

public class RepairTyreObj : MonoBehaviour 
{
    public GameObject Board;
    public GameObject CleanSce;
    public GameObject obj1;
    public GameObject TyreRepair;
    public GameObject[] Drag;
    GameObject obj2;
    public static bool next;
    public static bool hammerCheck;
    public static bool needleCheck;
    int h;
    int count;
    public int c = -1;
    float val;
    float clipVal;
    bool interior; 
	// Use this for initialization
	void Start ()
    {
        h = 0;
        val = 1; count = 0;
        clipVal = 1;
        GameObject.Find("Cars").transform.GetChild(GameManager.Instance.carNmbr).gameObject.SetActive(true);
        interior = true;
        iTween.MoveTo(GameObject.Find("Cars"), iTween.Hash("x", -0.06f, "speed", 4f, "delay", 0.4f,
        "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete","CompCar","oncompletetarget",gameObject));
    }
    void CompCar()
    {
        GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
        GameObject.Find("CarSound").GetComponent<AudioSource>().Stop();
        GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(true);
        // Enabled only here, so Board cannot be tapped until the car has arrived.
        Board.GetComponent<tk2dButton>().enabled = true;
    }
	// Update is called once per frame
	void Update ()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        if (next)
        {
            
            next = false;
            // NextBtn waits 2 seconds; the steam sound is stopped along with the finish effects.
            iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash("x", 3.83f, "y", -1.05f, "speed", 6f, "Delay", 2f,
            "islocal", true, "easetype", iTween.EaseType.spring));
            GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
            GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
            GameObject.Find("SteamSound").GetComponent<AudioSource>().Stop();
          
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
        }
        if (hammerCheck)
        {
            if (val > 0)
            {
                // At 0.2 per second, alpha falls from 1 to 0 in about 5 seconds on the Dents child
                // with index h.
                val -= 0.2f * Time.deltaTime;
                GameObject.Find("Dents").transform.GetChild(h).gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, val);

            }
            else
            {
                hammerCheck = false;
                // Resetting val and advancing h makes the next raise of hammerCheck fade the
                // following dent.
                val = 1; h++;
            }
        }
        if (needleCheck)
        {
            if (clipVal > 0.3f)
            {
                // Clip width shrinks from 1 at 0.07 per second and stops at 0.3, which takes about
                // 10 seconds.
                clipVal -= 0.07f * Time.deltaTime;
                GameObject.Find("SeatCracked").GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0, 0, clipVal, 1);
            }
            else
            {
                needleCheck = false;
                iTween.Stop(GameObject.Find("PNeedle"));
                GameObject.Find("PNeedle").SetActive(false);
                iTween.ScaleTo(CleanSce, iTween.Hash("x", 0f, "y", 0f, "time", 0.5f, "delay", 1f, "easetype", iTween.EaseType.easeOutElastic));
                // next is checked earlier in Update, so the finish block runs on the following
                // frame.
                next = true;
            }
        }
	}
    
    public void Adding()
    {
        GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
        c++;         
        Drag[c].SetActive(true);
        if (c != 0)
        {
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
        }
        Drag[c].AddComponent<DentRepairDrag>();
        Drag[c].AddComponent<ScaleBtnEffect>();
    }
    IEnumerator BoardClick()
    {
        yield return new WaitForSeconds(0.001f);
        GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(false);
        Board.GetComponent<tk2dButton>().enabled = false;
        TyreRepair.SetActive(true);
        
        iTween.ScaleTo(TyreRepair, iTween.Hash("x", 1f, "y", 1f, "time", 0.2f, "delay", 0f, "easetype", iTween.EaseType.spring));
        yield return new WaitForSeconds(0.9f);
        // TyreRepairObj is enabled before its Adding is called, 0.9 seconds after the view starts
        // scaling in.
        TyreRepair.GetComponent<TyreRepairObj>().enabled = true;
        TyreRepair.GetComponent<TyreRepairObj>().Adding();
        yield return new WaitForSeconds(1f);
        

        // Board's collider stays on for about 1.9 seconds after the tap.
        Board.GetComponent<BoxCollider>().enabled = false;
    }
    void OnNextBtn()
    {
        Application.LoadLevel("9FrontsLight");
    }
}
