/*
 * Makes a tool draggable through Drag and watches for it to reach its target, the object named
 * "P" + the tool's name. Within 0.3 of the target on x and on y, the drag and the tool's pulse end
 * and the tool sits on the target. A target with a tk2dButton then shows in the tool's place and
 * its button is enabled and pulses, so its message runs the next step; any other target hands the
 * step to Reached, which each scene's drag class fills in.
 */
using UnityEngine;

[RequireComponent(typeof(Drag))]
public class DentRepairDrag : MonoBehaviour
{
	protected Drag drag;

	void Awake()
	{
		drag = GetComponent<Drag>();
		drag.ActionMoveEvent += Moved;
		drag.ActionUpEvent += Released;
	}

	protected virtual GameObject Target()
	{
		return GameObject.Find("P" + gameObject.name);
	}

	protected virtual void Moved()
	{
		GameObject target = Target();
		if (target == null)
			return;
		Vector3 p = transform.position;
		Vector3 t = target.transform.position;
		if (p.x > t.x - 0.3f && p.y > t.y - 0.3f && p.x < t.x + 0.3f && p.y < t.y + 0.3f)
		{
			OnEnableFalse();
			transform.position = t;
			if (target.GetComponent<tk2dButton>() != null)
			{
				gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
				target.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
				EnableButton(target);
			}
			else
			{
				Reached(target);
			}
		}
	}

	protected virtual void Released()
	{
	}

	protected virtual void Reached(GameObject target)
	{
	}

	protected static void EnableButton(GameObject button)
	{
		button.GetComponent<tk2dButton>().enabled = true;
		button.AddComponent<ScaleBtnEffect>();
	}

	/// <summary>
	/// Ends the tool's drag and its pulse; it stays where it is.
	/// </summary>
	public void OnEnableFalse()
	{
		drag.ActionMoveEvent -= Moved;
		drag.ActionUpEvent -= Released;
		Destroy(drag);
		Destroy(GetComponent<ScaleBtnEffect>());
		iTween.Stop(gameObject);
		Destroy(this);
	}
}
