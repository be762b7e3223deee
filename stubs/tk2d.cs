// STAND-IN for 2D Toolkit (tk2d), not tk2d: the sprite, clipped sprite, button and sprite
// animator members that the scripts call, written for this repository. Nothing is drawn.
using System;
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = Color.white;
	public int SortingOrder;
}

public class tk2dClippedSprite : MonoBehaviour
{
	public Rect ClipRect = new Rect(0, 0, 1, 1);
}

// Tapped while enabled, it sends its message, with its argument if one is set, to its target.
// Whoever lays out the scene sets the three.
[RequireComponent(typeof(BoxCollider))]
public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName;
	public object argument;

	void OnMouseUp()
	{
		if (targetObject && !string.IsNullOrEmpty(messageName)) targetObject.SendMessage(messageName, argument);
	}
}

public class tk2dSpriteAnimationClip
{
	public float length = 1f;
}

// Play runs the clip for its length, then calls AnimationCompleted.
public class tk2dSpriteAnimator : MonoBehaviour
{
	public tk2dSpriteAnimationClip clip = new tk2dSpriteAnimationClip();
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
	float left = -1;

	public void Play() { left = clip.length; }

	void Update()
	{
		if (left < 0) return;
		left -= Time.deltaTime;
		if (left <= 0 && AnimationCompleted != null) AnimationCompleted(this, clip);
		if (left <= 0) left = -1;
	}
}
