using UnityEngine;

public class PTyreRotate : MonoBehaviour 
{
	// Use this for initialization
	void Start ()
    {
	}
	// Update is called once per frame
	void Update ()
    {
        if (GameObject.Find("Cars").GetComponent<iTween>())
        {
            transform.Rotate(0, 0, -Time.deltaTime * 20 *25);
        }
        
	}
}
