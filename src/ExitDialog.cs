/*
 * Exit confirmation: while GameManager's privacyctr is true, Escape slides this dialog to the
 * origin and disables the menu buttons; BtnNo undoes that and BtnYes quits.
 */
using UnityEngine;

public class ExitDialog : MonoBehaviour 
{
	void Update()
	{
		if (GameManager.Instance.privacyctr) {
			// GetKey is true on every frame the key is held, so the tween and flag are re-applied
			// each frame.
			if (Input.GetKey (KeyCode.Escape)) {
				iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (0, 0, 0), "easeType", iTween.EaseType.easeOutQuad, "time", 0.3f, "oncomplete", string.Empty, "oncompletetarget", gameObject));
				GameManager.Instance.b_ExitDialogEnable = true;
				GameObject.Find ("Play").GetComponent<tk2dButton> ().enabled = false;
				GameObject.Find ("RateUs").GetComponent<tk2dButton> ().enabled = false;
				GameObject.Find ("privacy").GetComponent<UnityEngine.UI.Button> ().enabled = false;
			}
		}
	}

	void BtnYes()
	{
		// Application.Quit has no effect in the editor.
		Application.Quit();
	}

	void BtnNo()
	{
		GameManager.Instance.b_ExitDialogEnable = false;

		// x 10 moves the dialog back off screen.
		iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (10f, 0, 0), "easeType", iTween.EaseType.easeOutQuad, "time", 0.3f, "oncomplete", string.Empty, "oncompletetarget", gameObject));
		GameObject.Find ("Play").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("RateUs").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("privacy").GetComponent<UnityEngine.UI.Button> ().enabled = true;
	}
}
