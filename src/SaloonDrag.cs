/*
 * Washing tools: the Shower reaching PShower enables the sponge button the first time (c 0) and
 * the cleaner button the second (c 2); the Cleaner reaching PCleaner finishes the wash. The Sponge
 * has no target: while it is dragged the rub sound plays, and spongeDetect ends its drag.
 */
using UnityEngine;

public class SaloonDrag : DentRepairDrag
{
	protected override void Moved()
	{
		if (Target() == null)
			SoundController.Inst.SoundPlaying("RubSound");
		else
			base.Moved();
	}

	protected override void Released()
	{
		SoundController.Inst.SoundStop("RubSound");
	}

	protected override void Reached(GameObject target)
	{
		int c = GameObject.Find("tk2dCamera").GetComponent<SaloonObj>().c;
		if (c == 0)
			EnableButton(GameObject.Find("SpongeBtn"));
		else if (c == 2)
			EnableButton(GameObject.Find("CleanerBtn"));
		else if (c == 3)
			SaloonObj.next = true;
	}
}
