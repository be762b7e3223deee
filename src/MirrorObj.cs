/*
 * Drives a repair scene in which the selected car slides in, a mirror is knocked off, items are
 * dropped into a basket, and a chain of panel, tape, transistor and needle steps follows. Start
 * launches the car tween. Each stage's iTween oncomplete callback (CompCar, OnBasketComp,
 * ScreDivComp) unlocks the next object by enabling its button or attaching drag and scale-effect
 * components. Progress is kept in c, count, interior and the static flags. Update consumes next
 * once to bring in NextBtn, and OnNextBtn loads the following scene and shows an ad.
 */
using UnityEngine;
using System.Collections;

public class MirrorObj : MonoBehaviour 
{
    public GameObject Board;
    public GameObject CleanSce;
    public GameObject obj1;
    public GameObject TapeRepair;
    public GameObject[] Drag;
    GameObject obj2;
    /// <summary>
    /// Static, so it is shared by every instance and can be raised from other classes without a
    /// reference to this object.
    /// </summary>
    public static bool next;
    public static bool hammerCheck;
    public static bool needleCheck;
    int h;
    int count;
    /// <summary>
    /// Index of the last activated Drag entry; starting at -1 makes the first Adding call open
    /// Drag[0].
    /// </summary>
    public int c = -1;
    float val;
    float clipVal;
    /// <summary>
    /// Selects the BurstTrans branch: true only for the first call, false for every later one.
    /// </summary>
    bool interior; 
	// Use this for initialization
	void Start ()
    {
        h = 0;
        val = 1; count = 0;
        clipVal = 1;
        GameObject.Find("Cars").transform.GetChild(GameManager.Instance.carNmbr).gameObject.SetActive(true);
        interior = true;
        // Slides the car container to local x -0.06; on arrival iTween calls CompCar on this
        // object, so the mirror cannot be tapped while the car is still moving.
        iTween.MoveTo(GameObject.Find("Cars"), iTween.Hash("x", -0.06f, "speed", 4f, "delay", 0.4f,
        "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete","CompCar","oncompletetarget",gameObject));
    }
    void CompCar()
    {
        // Random.Range with int bounds excludes the upper bound, so one of children 0, 1 or 2
        // plays.
        GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
        GameObject.Find("CarSound").GetComponent<AudioSource>().Stop();
        GameObject.Find("MirrBreak").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("MirrBreak").AddComponent<ScaleBtnEffect>();
    }
	// Update is called once per frame
	void Update ()
    {
        // Reapplied every frame, so the screen stays locked to landscape left.
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        if (next)
        {
            
            // Cleared before the effects, so the block runs once per raise of the flag.
            next = false;
            iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash("x", 3.83f, "y", -1.05f, "speed", 6f, "Delay", 1f,
            "islocal", true, "easetype", iTween.EaseType.spring));
            GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
            GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
        }
	}
    
    public void Adding()
    {
        GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
        c++;         
        Drag[c].SetActive(true);
        // The first call shows Drag[0] silently; the second and later calls also play one of task
        // sounds 0 to 3, since c is no longer 0.
        if (c != 0)
        {
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();         
        }
        Drag[c].AddComponent<DentRepairDrag>();
        Drag[c].AddComponent<ScaleBtnEffect>();
    }
    IEnumerator mirrBreakClick()
    {
        // The tiny wait moves the rest of the routine to a later frame.
        yield return new WaitForSeconds(0.001f);
        GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
        GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(false);
        GameObject.Find("MirrBreak").GetComponent<tk2dButton>().enabled = false;
        Destroy(GameObject.Find("MirrBreak").GetComponent<ScaleBtnEffect>());
        // Turning off the button, its scale effect and its collider keeps the mirror from being
        // tapped again while it falls and spins to 980 degrees.
        GameObject.Find("MirrBreak").GetComponent<BoxCollider>().enabled = false;
        iTween.Stop(GameObject.Find("MirrBreak"));
        iTween.MoveTo(GameObject.Find("MirrBreak"), iTween.Hash("y",-14.2f,"speed",8.5f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear,
        "oncomplete", "", "oncompletetarget", gameObject));
        iTween.RotateTo(GameObject.Find("MirrBreak"), iTween.Hash("z", 980f, "speed", 120f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1);
        GameObject.Find("Drager").transform.GetChild(GameManager.Instance.carNmbr).gameObject.SetActive(true);
        iTween.MoveTo(GameObject.Find("Drager"), iTween.Hash("y", -0.8f, "speed", 5f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear,
        "oncomplete", "", "oncompletetarget", gameObject));
        // The 1.5 second pause gives the Drager slide time to run before MirrorDrag makes the
        // piece draggable.
        yield return new WaitForSeconds(1.5f);
        GameObject.Find("Drager").transform.GetChild(GameManager.Instance.carNmbr).gameObject.AddComponent<MirrorDrag>();
        GameObject.Find("Drager").transform.GetChild(GameManager.Instance.carNmbr).gameObject.AddComponent<ScaleBtnEffect>();
    }
    
    public void BasketInn(GameObject obj)
    {
        obj1 = obj;
        iTween.MoveTo(obj1, iTween.Hash("y",0f,"speed",4f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear,
        "oncomplete", "", "oncompletetarget", gameObject));
        count++;
        // Only the fifth call sends the basket away after a one-second delay; later calls just
        // move their object.
        if (count==5)
        {
            iTween.MoveTo(GameObject.Find("Basket"), iTween.Hash("y",-6f,"speed",8f, "delay", 1f, "islocal", true, "easetype", iTween.EaseType.linear,
        "oncomplete", "OnBasketComp", "oncompletetarget", gameObject));
        }
    }
    /// <summary>
    /// Runs when the basket tween ends; the ScreDiv slide it starts calls ScreDivComp on arrival,
    /// so ScreDiv is draggable only once in place.
    /// </summary>
    void OnBasketComp()
    {
        GameObject.Find("TrashClean").SetActive(false);
        iTween.MoveTo(GameObject.Find("ScreDiv"), iTween.Hash("y", -2.3745f, "speed", 8f, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear,
        "oncomplete", "ScreDivComp", "oncompletetarget", gameObject));
    }
    void ScreDivComp()
    {
        GameObject.Find("ScreDiv").AddComponent<InteriorDrag>();
        GameObject.Find("ScreDiv").AddComponent<ScaleBtnEffect>(); 
    }
    IEnumerator ScreDivClick()
    {
        yield return new WaitForSeconds(0.001f);
        GameObject.Find("PScreDiv").GetComponent<tk2dButton>().enabled = false;
        Destroy(GameObject.Find("PScreDiv").GetComponent<ScaleBtnEffect>());
        iTween.Stop(GameObject.Find("PScreDiv"));
        iTween.RotateTo(GameObject.Find("PScreDiv"), iTween.Hash("z", -18f, "speed", 55f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.9f);
        // TapeRepair is held as a field because GameObject.Find does not return inactive objects,
        // and it must be active before it can scale up.
        TapeRepair.SetActive(true);
        iTween.ScaleTo(TapeRepair, iTween.Hash("x", 1f, "y", 1f, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic));
        GameObject.Find("PScreDiv").SetActive(false);
        yield return new WaitForSeconds(0.4f);
        GameObject.Find("SoldGun").AddComponent<InteriorDrag>();
        GameObject.Find("SoldGun").AddComponent<ScaleBtnEffect>();
    }
    public void BurstTrans(GameObject obj)
    {
        // On the first call, BrustTarns turns and drops and Transistor becomes draggable. The flag
        // is then cleared, so later calls shrink the tape view and make Needle opaque and
        // draggable.
        if (interior)
        {
            iTween.RotateTo(GameObject.Find("BrustTarns"), iTween.Hash("z", -108f, "speed", 65f, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(GameObject.Find("BrustTarns"), iTween.Hash("y", -5.55f, "speed", 7f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear,
            "oncomplete", "", "oncompletetarget", gameObject)); 
            GameObject.Find("Transistor").AddComponent<InteriorDrag>();
            GameObject.Find("Transistor").AddComponent<ScaleBtnEffect>();
            interior = false;
        }
        else
        {
            iTween.ScaleTo(TapeRepair, iTween.Hash("x", 0f, "y", 0f, "time", 0.5f, "delay",0.3f, "easetype", iTween.EaseType.easeOutElastic));
            GameObject.Find("Needle").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
            GameObject.Find("Needle").AddComponent<InteriorDrag>();
            GameObject.Find("Needle").AddComponent<ScaleBtnEffect>();
        }
    }
    IEnumerator NeedleClick()
    {
        yield return new WaitForSeconds(0.001f);
        GameObject.Find("PNeedle").GetComponent<tk2dButton>().enabled = false;
        Destroy(GameObject.Find("PNeedle").GetComponent<ScaleBtnEffect>());
        iTween.Stop(GameObject.Find("PNeedle"));
        // pingPong makes the needle rock toward -11 degrees and back, while after a 2 second delay
        // it creeps slowly to local (-2.13, -2.27).
        iTween.RotateTo(GameObject.Find("PNeedle"), iTween.Hash("z", -11f, "speed", 110f, "easetype", iTween.EaseType.linear,"loopType",iTween.LoopType.pingPong));
            iTween.MoveTo(GameObject.Find("PNeedle"), iTween.Hash("x", -2.13f, "y", -2.27f, "speed", 0.19f, "delay", 2f, "islocal", true, "easetype", iTween.EaseType.linear,
        "oncomplete", "", "oncompletetarget", gameObject));
        needleCheck = true;
    }

    void OnNextBtn()
    {
        Application.LoadLevel("8TyreRepair");
        TsAdsManager.ShowUnityAd();
    }
}
