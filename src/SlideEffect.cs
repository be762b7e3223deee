/*
 * After a half-second delay, tweens the object's rotation on a named axis, then removes this
 * component once the tween time has passed.
 */
using UnityEngine;
using System.Collections;

public class SlideEffect : MonoBehaviour
{
    /// <summary>
    /// One static flag shared by every SlideEffect and starting true; slideEffect sets it false,
    /// and rotateDone sets it true again.
    /// </summary>
    public static bool isSlideEffectDone = true;
    float angle;
    float time;
    float speed;
    string axis;

    public SlideEffect(float angle, float time, float speed, string axis)
    {
        this.angle = angle;
        this.time = time;
        this.axis = axis;
        this.speed = speed;
    }
    void Start()
    {
    }

    IEnumerator slideEffect(float angle, float time, float speed, string axis)
    {
        isSlideEffectDone = false;
        yield return new WaitForSeconds(0.5f);
        // axis becomes the hash key, so it must be a key RotateTo accepts; onComplete names
        // rotateDone on this object.
        iTween.RotateTo(gameObject, iTween.Hash(axis, angle, "time", time,
             "speed", speed,
            "onComplete", "rotateDone",
            "onCompleteTarget", this.gameObject
                   ));
        yield return new WaitForSeconds(time);
        Destroy(this.gameObject.GetComponent<SlideEffect>());
    }

    public static void rotateDone()
    {
        isSlideEffectDone = true;
    }
    void Update()
    {
       
    }
}
