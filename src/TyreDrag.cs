/*
 * Tyre repair tools: the pliers follow the shared rule on PPlair; the patch on its target brings
 * the next tool through TyreRepairObj.Adding. The heater gun has no target: heaterCol works it.
 */
using UnityEngine;

public class TyreDrag : DentRepairDrag
{
	protected override void Reached(GameObject target)
	{
		GameObject.Find("TyreRepair").GetComponent<TyreRepairObj>().Adding();
	}
}
