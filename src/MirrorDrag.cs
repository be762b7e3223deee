/*
 * The new mirror: set in its place, it finishes the mirror repair.
 */
using UnityEngine;

public class MirrorDrag : DentRepairDrag
{
	protected override void Reached(GameObject target)
	{
		MirrorObj.next = true;
	}
}
