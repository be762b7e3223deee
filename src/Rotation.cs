/*
 * Tilts the object 5 degrees about z, then tweens it once toward -15000 degrees, linearly at speed
 * 20.
 */
using UnityEngine;

public class Rotation : MonoBehaviour
{
	void Start()
	{
		gameObject.transform.Rotate(new Vector3(0f, 0f, 5f));
        iTween.RotateTo(gameObject, iTween.Hash("z", -15f * 1000,"speed",20f,"easeType", iTween.EaseType.linear));
	}

	void Update()
	{
	}
}
