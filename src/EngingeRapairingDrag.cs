/*
 * Engine repair tools: the step that a tool starts on its target is chosen by the controller's c.
 */
using UnityEngine;

public class EngingeRapairingDrag : DentRepairDrag
{
	protected override void Reached(GameObject target)
	{
		EngineRepairObj engine = GameObject.Find("tk2dCamera").GetComponent<EngineRepairObj>();
		switch (engine.c)
		{
			case 0: EnableButton(GameObject.Find("ACBtn")); break;
			case 1: EnableButton(GameObject.Find("PipeBtn")); break;
			case 2: EnableButton(GameObject.Find("BatteryBtn")); break;
			case 3: engine.Battery_Clip(); break;
			case 4: engine.Clip(gameObject); break;
			case 5: engine.OilBComp(gameObject); break;
			case 6: engine.WaterBComp(gameObject); break;
			case 7: engine.WiresBComp(gameObject); break;
		}
	}
}
