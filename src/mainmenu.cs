/*
 * Runs the main menu. Start forces landscape, starts background music if it is silent, resets the
 * vehicle choice and launches looping iTween animations. The privacy and ok handlers mirror each
 * other, switching the privacy panel, GameManager.Instance.privacyctr and the same buttons off and
 * back on. OnPlay shows the loading screen and OnRateUs forwards to TsAdsManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class mainmenu : MonoBehaviour
{
    public GameObject play, rateus;
    public GameObject eye1, eye2;
    public GameObject loadingSc;
    public GameObject panel;
	// Use this for initialization
	void Start ()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        GameManager.Instance.privacyctr = true;
        GameObject.Find("privacy").GetComponent<Button>().enabled = true;
        
        // Checking isPlaying first keeps an already playing track from restarting.
        if (!GameObject.Find("BgSound").GetComponent<AudioSource>().isPlaying)
        {

            GameObject.Find("BgSound").GetComponent<AudioSource>().Play();
        }
        StartMenuObjects();
        GameManager.Instance.VehicleSelect = 0;
        Screen.fullScreen = false;
	}
    public void StartMenuObjects()
    {
        
        // loopType loop makes the cars rerun the move to x 22.68 from their start point endlessly.
        iTween.MoveTo(GameObject.Find("Cars"), iTween.Hash("x", 22.68f, "y", -0.09f, "speed", 8f, "delay", 0.4f,
          "islocal", true, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.loop));
        iTween.RotateTo(GameObject.Find("Logo"), iTween.Hash("z", -2f, "speed", 2f, "easetype", iTween.EaseType.linear,
          "loopType", iTween.LoopType.pingPong));
       
        // Logo springs in after 1 second and Play and RateUs after 2.2 seconds. Play then pulses
        // and RateUs rocks, both as pingPong loops.
        iTween.MoveTo(GameObject.Find("Logo"), iTween.Hash("x", -1.17f, "y", 1.56f,
          "time", 2f, "delay", 1f, "islocal", true, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(GameObject.Find("Play"), iTween.Hash("x", -0.6535f, "y", -1.3725f,
          "speed", 2.5f, "delay", 2.2f, "islocal", true, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(GameObject.Find("RateUs"), iTween.Hash("x", -3.6956f, "y", -2.0143f,
          "speed", 2.5f, "delay", 2.2f, "islocal", true, "easetype", iTween.EaseType.spring));

        iTween.ScaleTo(GameObject.Find("Play"), iTween.Hash("x", 1.05f, "y", 1.05f,
          "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic, "loopType", iTween.LoopType.pingPong));
        iTween.RotateTo(GameObject.Find("RateUs"), iTween.Hash("z", 10f, "speed", 15f, "easetype", iTween.EaseType.linear,
          "loopType", iTween.LoopType.pingPong));
    }
	// Update is called once per frame
	void Update ()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        
	}

    public void privacy()
    {
        panel.SetActive(true);
        GameManager.Instance.privacyctr = false;
        // The menu buttons and privacy control stay disabled until ok re-enables them.
        GameObject.Find("Play").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("RateUs").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("privacy").GetComponent<Button>().enabled = false;
        GameObject.Find("privacy").GetComponent<Image>().enabled = false;
    }
    public void ok()
    {
        panel.SetActive(false);
        GameManager.Instance.privacyctr = true;
        GameObject.Find("Play").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("RateUs").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("privacy").GetComponent<Button>().enabled = true;
        GameObject.Find("privacy").GetComponent<Image>().enabled = true;
    }

    public void OnPlay()
    {
        GameObject.Find("Sound").GetComponent<AudioSource>().Play();
        // Only the loading screen is shown here; the privacy button is turned off as well.
        loadingSc.SetActive(true);
        GameObject.Find("privacy").GetComponent<Button>().enabled = false;
    }
    public void OnRateUs()
    {   
        
        GameObject.Find("Sound").GetComponent<AudioSource>().Play();
        TsAdsManager.RateUs();
    }

}
