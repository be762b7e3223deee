/*
 * Pulses the object by tweening x and y scale 0.05 larger over half a second and back, looping
 * forever.
 */
using UnityEngine;

public class ScaleBtnEffect : MonoBehaviour
{
    void Start()
    {
        iTween.ScaleTo(gameObject, iTween.Hash(
            "x", gameObject.transform.localScale.x + 0.05f,
            "y", gameObject.transform.localScale.y + 0.05f,
"time", 0.5f,
           "easetype", iTween.EaseType.easeOutElastic,
            "loopType", iTween.LoopType.pingPong));
    }
}
