/*
 * Animates the sponge decoration with iTween: the parent swings to 60 degrees on z and back in a
 * ping-pong loop, while this object keeps spinning toward 2080 degrees.
 */
using UnityEngine;

public class spoungemo : MonoBehaviour
{//Start is called on the frame when a script is enabled just before
 //any of the Update methods is called the first time.
	private void Start()
	{
		iTween.RotateTo(gameObject.transform.parent.gameObject, iTween.Hash("z", 60f, "speed",60f, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
		iTween.RotateTo(gameObject, iTween.Hash("z", 2080f, "speed",180f, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.loop));
	}
	
	//Update is called every frame, if the MonoBehaviour is enabled.
	private void Update()
	{
	}
}
