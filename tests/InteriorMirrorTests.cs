// The interior repair (InteriorRepairObj, InteriorDrag) and the mirror repair
// (MirrorObj, MirrorDrag), each played through from the car driving in to the next level.
using UnityEngine;
using Xunit;
using static MainMenuScene;
using static Scene;

public class InteriorMirrorTests
{
	/// <summary>
	/// These fields are static so the tests can reach objects created inside the layout callback.
	/// </summary>
	static GameObject clean, trash;

	static void Interior()
	{
		// Static flags keep their values across tests in the same run, so they are cleared before
		// each layout.
		InteriorRepairObj.next = InteriorRepairObj.needleCheck = false;
		InteriorRepairObj c = Stage<InteriorRepairObj>();
		GameObject cam = c.gameObject;
		c.Board = GameObject.Find("Board");
		c.CleanSce = clean = Make("CleanSce");
		trash = Make("TrashClean", clean);
		Sprite("Basket", trash, 3f, -2f);
		c.Drag = new GameObject[5];
		// Five trash sprites sit at x -3 to 1, y 2, under TrashClean.
		for (int i = 0; i < 5; i++) c.Drag[i] = Sprite("Trash" + i, trash, i - 3f, 2f);
		Sprite("ScreDiv", clean, -2f, 6f);
		Off(Button("PScreDiv", cam, "ScreDivClick", clean, 1f, 1f)).AddComponent<tk2dSprite>();
		c.TapeRepair = Make("TapeRepair", clean);
		Sprite("SoldGun", c.TapeRepair, -4f, -3f);
		Sprite("PSoldGun", c.TapeRepair, 2f, -1f);
		Sprite("BrustTarns", c.TapeRepair, 2f, -1f);
		Sprite("Transistor", c.TapeRepair, -3f, -3f);
		Sprite("PTransistor", c.TapeRepair, 2f, -2f);
		c.TapeRepair.SetActive(false);
		// The Needle starts fully transparent and is expected at alpha 1 once the transistor is in
		// place.
		Sprite("Needle", clean, -2f, -3f).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
		GameObject needle = Off(Button("PNeedle", cam, "NeedleClick", clean, -1f, 0));
		needle.AddComponent<tk2dSprite>();
		needle.AddComponent<MeshRenderer>();
		Make("Stitch", needle).SetActive(false);
		Make("SeatCracked").AddComponent<tk2dClippedSprite>();
		Sound("StichSound");
		// CleanSce stays hidden until the board is tapped.
		clean.SetActive(false);
	}

	// The car drives in, the board is tapped and the trash items become draggable.
	static void Board()
	{
		Open("6Interiors Repair", Interior);
		Host.Run(1f);
		Assert.True(Enabled("Board"));
		Host.Tap(GameObject.Find("Board"));
		Host.Run(0.5f);
	}

	static void Trash(int count)
	{
		// Each item is dropped on the Basket, then three seconds let the scene react.
		for (int i = 0; i < count; i++) DragTo("Trash" + i, "Basket");
		Host.Run(3f);
	}

	[Fact]
	public void InteriorPlaysThrough()
	{
		Board();
		Trash(5);
		// Once all five items are gone, TrashClean must be hidden.
		Assert.False(trash.activeSelf);
		// ScreDiv, laid at y 6, must have moved down to -2.3745, compared to three decimal places.
		Assert.Equal(-2.3745f, GameObject.Find("ScreDiv").transform.localPosition.y, 3);
		DragTo("ScreDiv", "PScreDiv");
		Assert.True(Enabled("PScreDiv"));
		Host.Tap(GameObject.Find("PScreDiv"));
		Host.Run(1.5f);
		// After the tap, PScreDiv can no longer be found.
		Assert.Null(GameObject.Find("PScreDiv"));
		DragTo("SoldGun", "PSoldGun");
		Host.Run(1f);
		// BrustTarns, laid at y -1, is expected to fall below -5.
		Assert.True(GameObject.Find("BrustTarns").transform.localPosition.y < -5f);
		DragTo("Transistor", "PTransistor");
		Host.Run(1f);
		Assert.Equal(0f, GameObject.Find("TapeRepair").transform.localScale.x, 3);
		Assert.Equal(1f, GameObject.Find("Needle").GetComponent<tk2dSprite>().color.a);
		DragTo("Needle", "PNeedle");
		Assert.True(Enabled("PNeedle"));
		Host.Tap(GameObject.Find("PNeedle"));
		Host.Run(1f);
		Assert.True(GameObject.Find("StichSound").GetComponent<AudioSource>().isPlaying);
		// Thirteen more seconds finish the stitching: the seat's clip width reaches 0.3, the sound
		// stops and CleanSce shrinks to zero.
		Host.Run(13f);
		Assert.Equal(0.3f, GameObject.Find("SeatCracked").GetComponent<tk2dClippedSprite>().ClipRect.width, 2);
		Assert.False(GameObject.Find("StichSound").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(0f, clean.transform.localScale.x, 3);
		Assert.Equal(3.83f, GameObject.Find("NextBtn").transform.localPosition.x, 2);
		Host.Tap(GameObject.Find("NextBtn"));
		Assert.Equal("7MirrorRepairing", Host.Levels[Host.Levels.Count - 1]);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void FourTrashItemsLeaveTheBasket()
	{
		Board();
		// With Trash4 still out, the scene must not move on: TrashClean stays active and ScreDiv
		// gets no InteriorDrag.
		Trash(4);
		Assert.True(trash.activeSelf);
		Assert.Equal(0f, GameObject.Find("Trash3").transform.localPosition.y);
		Assert.Equal(-2f, GameObject.Find("Basket").transform.localPosition.y);
		Assert.Null(GameObject.Find("ScreDiv").GetComponent<InteriorDrag>());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void MirrorPlaysThrough()
	{
		Open("7MirrorRepairing", () =>
		{
			MirrorObj.next = false;
			GameManager.Instance.carNmbr = 1;
			// The MirrBreak button sits at (2, 1) on the mirror controller's camera and starts
			// disabled.
			Off(Button("MirrBreak", Stage<MirrorObj>().gameObject, "mirrBreakClick", null, 2f, 1f));
			GameObject drager = Make("Drager", null, 0, 5f);
			// Three hidden mirrors wait under Drager at y 5.
			for (int i = 0; i < 3; i++) Sprite("Mirror" + i, drager).SetActive(false);
			Sprite("PMirror1", null, 2f, 1f);
		});
		Host.Run(1f);
		Assert.True(Enabled("MirrBreak"));
		Host.Tap(GameObject.Find("MirrBreak"));
		Host.Run(3f);
		// The broken mirror is expected to drop below y -10, and Mirror0 can no longer be found.
		Assert.True(GameObject.Find("MirrBreak").transform.localPosition.y < -10f);
		Assert.Null(GameObject.Find("Mirror0"));
		DragTo("Mirror1", "PMirror1");
		Host.Run(3f);
		// Mirror1 must land exactly on PMirror1's position.
		Assert.Equal(new Vector3(2f, 1f, 0), GameObject.Find("Mirror1").transform.position);
		Assert.Equal(3.83f, GameObject.Find("NextBtn").transform.localPosition.x, 2);
		Host.Tap(GameObject.Find("NextBtn"));
		Assert.Equal("8TyreRepair", Host.Levels[Host.Levels.Count - 1]);
		Assert.Contains("unity ad shown", AdCalls.Log);
		Assert.Empty(Host.Errors);
	}
}
