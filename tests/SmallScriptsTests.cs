// The small scripts: item to its shadow, rotate by dragging, cracks, effects, sound helpers.
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static MainMenuScene;

/// <summary>
/// Each test lays out a small scene around one or a few scripts and checks positions, angles,
/// alphas and playing state after timed runs.
/// </summary>
public class SmallScriptsTests
{
	/// <summary>
	/// Passes when `got` lies within `by` of `want`, inclusive, with 0.03 as the default range.
	/// </summary>
	static void Near(float want, float got, float by = 0.03f) { Assert.InRange(got, want - by, want + by); }
	static float Alpha(GameObject o) { return o.GetComponent<tk2dSprite>().color.a; }
	static Transform T(string name) { return GameObject.Find(name).transform; }
	/// <summary>
	/// Lays a sprite at x with a component of type C added.
	/// </summary>
	static GameObject Fx<C>(string name, float x = 0, GameObject parent = null) where C : Component
	{
		GameObject o = Scene.Sprite(name, parent, x);
		o.AddComponent<C>();
		return o;
	}

	[Fact]
	public void ItemGoesToItsShadowOrBack()
	{
		Scene.Open("Items", () =>
		{
			Make("Cam").AddComponent<Camera>();
			GameObject p = Make("Particles");
			for (int i = 0; i < 3; i++) Make("P" + i, p).AddComponent<ParticleSystem>();
			Scene.Sound("ParSound");
			Scene.Sound("ClickSound");
			// Done is the object that a placed item is moved under.
			Make("Done", null, 5, 5);
			Fx<ButtonEffect>("Item1", -2).AddComponent<Drag>();
			// Item2's sorting order of 3 is checked again after its failed drop.
			Fx<ButtonEffect>("Item2", 2).AddComponent<Drag>().GetComponent<tk2dSprite>().SortingOrder = 3;
			// Pitem1 starts transparent, and pressing Item1 is expected to show it at half alpha.
			Scene.Sprite("Pitem1", null, 0, 3).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
			Scene.Sprite("Pitem2", null, 3, 3);
		});
		GameObject item = GameObject.Find("Item1"), shadow = GameObject.Find("Pitem1");
		Host.Run(0.1f);
		Assert.True(item.transform.rotation.eulerAngles.z > 0);

		Host.Press(item);
		Host.Frame();
		// Pressing removes the wobbling ButtonEffect and sets the rotation back to 0.
		Assert.Null(item.GetComponent<ButtonEffect>());
		Assert.Equal(0, item.transform.rotation.eulerAngles.z);
		Assert.Equal(0.5f, Alpha(shadow));
		// The pointer stops at (0.2, 2.8), about 0.28 from Pitem1 at (0, 3). The item stays where
		// it is released, fades out, shows its shadow, moves under Done and loses Drag.
		Host.Pointer = new Vector3(0.2f, 2.8f);
		Host.Frame(3);
		Host.Release();
		Host.Frame();
		Assert.Equal(0, Alpha(item));
		Assert.Equal(1, Alpha(shadow));
		Assert.Equal("Done", item.transform.parent.name);
		Near(0.2f, item.transform.position.x, 0.001f);
		Near(2.8f, item.transform.position.y, 0.001f);
		Assert.Null(item.GetComponent<Drag>());
		// At least one of the three particle systems must be playing.
		Assert.Contains(new[] { "P0", "P1", "P2" }, n => GameObject.Find(n).GetComponent<ParticleSystem>().isPlaying);
		Assert.True(GameObject.Find("ParSound").GetComponent<AudioSource>().isPlaying);
		Assert.True(GameObject.Find("ClickSound").GetComponent<AudioSource>().isPlaying);

		GameObject other = GameObject.Find("Item2");
		// Released about 0.94 from Pitem2 at (3, 3), Item2 goes back to (2, 0), keeps its sorting
		// order, hides its shadow and gets its ButtonEffect again.
		Scene.DragTo(other, new Vector3(2.5f, 2.2f));
		Assert.Equal(new Vector3(2, 0), other.transform.position);
		Assert.Equal(3, other.GetComponent<tk2dSprite>().SortingOrder);
		Assert.Equal(0, Alpha(GameObject.Find("Pitem2")));
		Assert.NotNull(other.GetComponent<ButtonEffect>());
		Host.Run(0.1f);
		Assert.True(other.transform.rotation.eulerAngles.z > 0);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ObjectTurnsWithThePointer()
	{
		Scene.Open("Turn", () =>
		{
			Make("Cam").AddComponent<Camera>();
			Make("Wheel", null, 2, 1).AddComponent<RotateAxix>().gameObject.AddComponent<BoxCollider>();
		});
		GameObject wheel = GameObject.Find("Wheel");
		Host.Press(wheel);
		// The angle follows the pointer direction from the wheel at (2, 1): (2, 3) gives (0, 2),
		// or 90 degrees, and (1, 0) gives (-1, -1), or -135 degrees.
		Host.Pointer = new Vector3(2, 3);
		Host.Frame();
		Near(90, wheel.transform.rotation.eulerAngles.z, 0.01f);
		Host.Pointer = new Vector3(1, 0);
		Host.Frame();
		Near(-135, wheel.transform.rotation.eulerAngles.z, 0.01f);
		Host.Release();
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TriggerBreaksEachCrackAndPlaysItsParticles()
	{
		// These are the particles each crack plays, in order. They total 20, matching the 20
		// crackParticle objects.
		int[] count = { 2, 3, 1, 2, 1, 3, 2, 1, 1, 2, 2 };
		Scene.Open("Cracks", () =>
		{
			Make("Hammer", null, -5).AddComponent<CollisionScript>().gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
			for (int i = 1; i <= 11; i++) Make("crack" + i, null, i * 3).AddComponent<BoxCollider2D>();
			for (int i = 1; i <= 20; i++) Make("crackParticle" + i).AddComponent<ParticleSystem>();
		});
		GameObject hammer = GameObject.Find("Hammer");
		// `p` counts the particles already played by earlier cracks. After crack 2, for example, p
		// is 2 and particles 1 to 5 must play.
		for (int i = 1, p = 0; i <= 11; p += count[i - 1], i++)
		{
			GameObject crack = GameObject.Find("crack" + i);
			hammer.transform.position = crack.transform.position;
			Host.Frame();
			// Unity's bool conversion is false for a destroyed object, so each crack must be gone
			// after one frame.
			Assert.False(crack);
			for (int k = 1; k <= 20; k++)
				Assert.Equal(k <= p + count[i - 1], GameObject.Find("crackParticle" + k).GetComponent<ParticleSystem>().isPlaying);
		}
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void SoundHelpersPlayOnceAndKeepOneMusic()
	{
		GameObject second = null;
		// This second BgSound is added while scene 0's music is still there, and it is expected to
		// be destroyed.
		Scene.Open("2Selection", () => { second = Scene.Sound("BgSound"); second.AddComponent<BgSoundController>(); Scene.Sound("RubSound"); });
		Host.Frame();
		GameObject music = GameObject.Find("BgSound");
		Assert.False(second);
		Assert.NotNull(music.GetComponent<BgSoundController>());
		Assert.True(music.GetComponent<AudioSource>().isPlaying);
		AudioSource rub = GameObject.Find("RubSound").GetComponent<AudioSource>();
		// Stopping a silent sound and playing it twice must leave it playing, and one more stop
		// must silence it.
		SoundController.Inst.SoundStop("RubSound");
		SoundController.Inst.SoundPlaying("RubSound");
		SoundController.Inst.SoundPlaying("RubSound");
		Assert.True(rub.isPlaying);
		SoundController.Inst.SoundStop("RubSound");
		Assert.False(rub.isPlaying);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void EffectsRunAsWritten()
	{
		Scene.Open("Fx", () =>
		{
			// Each effect sits on a sprite named after its type, so T(t.Name) finds it.
			foreach (Type t in new[] { typeof(ArrowEffect), typeof(BlinkEffect), typeof(ButtonEffect), typeof(DownArrowEffect), typeof(LeftArrowEffect), typeof(HandMove), typeof(HandRight),
				typeof(LoopRotate), typeof(Rotation), typeof(ReadyEffect), typeof(ScaleBtnEffect), typeof(ScrollScript), typeof(startRotate), typeof(TyreRotate), typeof(PTyreRotate) })
				Scene.Sprite(t.Name).AddComponent(t);
			Fx<spoungemo>("Sponge", 0, Make("Holder"));
			Make("Cars");
			// With x 1, speed 1 and tile 0.3, Stars is expected at x = 1 - Repeat(time, 0.3).
			Done_BGScroller bg = Make("Stars", null, 1).AddComponent<Done_BGScroller>();
			bg.scrollSpeed = 1;
			bg.tileSizeZ = 0.3f;
			foreach (string n in new[] { "collision", "partical1" }) Make(n).AddComponent<ParticleSystem>().gameObject.AddComponent<Renderer>();
			// The Sea offset is expected to be Repeat(time × 0.5, 1).
			Make("Sea").AddComponent<Renderer>().gameObject.AddComponent<bgScrollling>().speed = 0.5f;
		});
		Host.Frame();
		Host.Run(0.5f);
		Near(0.99f, T("ArrowEffect").localScale.x, 0.01f);
		Assert.InRange(T("ButtonEffect").rotation.eulerAngles.z, 0.01f, 7);
		Near(-0.2f, T("DownArrowEffect").position.y);
		Near(0.2f, T("LeftArrowEffect").position.x);
		Near(-0.075f, T("HandMove").localPosition.y, 0.005f);
		Near(-0.075f, T("HandRight").localPosition.x, 0.005f);
		Near(-22.5f, T("LoopRotate").rotation.eulerAngles.z, 0.5f);
		Near(-5, T("Rotation").rotation.eulerAngles.z, 0.5f);
		Near(1.05f, T("ScaleBtnEffect").localScale.y, 0.005f);
		Near(30, T("Holder").rotation.eulerAngles.z, 0.5f);
		Near(90, T("Sponge").rotation.eulerAngles.z, 1.5f);
		Near(-1.56f, T("ScrollScript").position.x, 0.001f);
		Near(-15.6f, T("startRotate").rotation.eulerAngles.z, 0.01f);
		Near(-260, T("TyreRotate").rotation.eulerAngles.z, 0.1f);
		// PTyreRotate stays at 0 while Cars stands still.
		Assert.Equal(0, T("PTyreRotate").rotation.eulerAngles.z);
		Near(1 - Mathf.Repeat(Time.time, 0.3f), T("Stars").position.x, 0.001f);
		Renderer sea = T("Sea").GetComponent<Renderer>();
		Near(Mathf.Repeat(Time.time * 0.5f, 1), sea.sharedMaterial.GetTextureOffset("_MainTex").x, 0.001f);
		Assert.Equal(50, T("partical1").GetComponent<Renderer>().sortingOrder);
		Assert.True(T("collision").GetComponent<ParticleSystem>().isPlaying);

		// Once Cars is tweened to x 5 over one second, PTyreRotate is expected to have turned to
		// about -500 degrees within the 100 frames.
		iTween.MoveTo(T("Cars").gameObject, iTween.Hash("x", 5f, "time", 1f));
		var seen = new HashSet<string>();
		// Four distinct entries mean BlinkEffect and ReadyEffect each show exactly two alpha
		// values over 100 frames.
		for (int i = 0; i < 100; i++, Host.Frame()) { seen.Add("b" + Alpha(T("BlinkEffect").gameObject)); seen.Add("r" + Alpha(T("ReadyEffect").gameObject)); }
		Assert.Equal(4, seen.Count);
		Near(-500, T("PTyreRotate").rotation.eulerAngles.z, 10.1f);
		T("Sea").gameObject.SetActive(false);
		// Disabling Sea is expected to reset its texture offset to 0.
		Assert.Equal(0, sea.sharedMaterial.GetTextureOffset("_MainTex").x);
		Assert.Empty(Host.Errors);
	}
}
