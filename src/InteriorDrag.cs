/*
 * Interior tools: a tool with no "P" object is trash and goes to the Basket; a target with a
 * button follows the shared rule; any other target bursts the transistor. The step is sent to the
 * controller on tk2dCamera, so it serves InteriorRepairObj and MirrorObj alike.
 */
using UnityEngine;

public class InteriorDrag : DentRepairDrag
{
	protected override GameObject Target()
	{
		GameObject target = base.Target();
		if (target == null)
			target = GameObject.Find("Basket");
		return target;
	}

	protected override void Reached(GameObject target)
	{
		GameObject.Find("tk2dCamera").SendMessage(target.name == "Basket" ? "BasketInn" : "BurstTrans", gameObject);
	}
}
