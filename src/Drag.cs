/*
 * Lets the player drag an item sprite and drop it onto its matching placeholder. On press, objects
 * named Item1 to Item6 lose their ButtonEffect, stop their iTween animations, reset rotation, draw
 * on top and half-show the matching Pitem. While dragging, the item follows the pointer and, once
 * inside a 0.6-unit square around its Pitem, plays a random particle burst and a sound. It then
 * loses its Drag and collider, hides itself, fully shows the Pitem and moves under Done. Release
 * restores the saved position and order. Each phase raises its event afterwards.
 */
using System;
using UnityEngine;

/// <summary>
/// Mouse events such as OnMouseDown only reach objects with a collider, hence the required
/// BoxCollider.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{
	/// <summary>
	/// screenPoint is not assigned in this class, so its z stays 0 in both screen-to-world
	/// conversions.
	/// </summary>
	Vector3 screenPoint;
	Vector3 offset;
	/// <summary>
	/// Pos and Sort are captured in Start and restored on release, which sends an unplaced item
	/// back to where it began.
	/// </summary>
	public Vector3 Pos;
	public int Sort;
	public int Rno;

	public event System.Action ActionDownEvent;
	public event System.Action ActionMoveEvent;
	public event System.Action ActionUpEvent;


	void Start()
	{
		Pos = transform.localPosition;
		Sort = GetComponent<tk2dSprite>().SortingOrder;
	}

	void OnMouseDown()
	{
        // The offset keeps the grabbed point under the pointer, so the item does not jump its
        // center to the cursor.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        for (int i = 1; i <= 6; i++)
        {
            if (gameObject.transform.name == "Item" + i)
            {
				Destroy(GameObject.Find("Item" + i).GetComponent<ButtonEffect>());
                iTween.Stop(GameObject.Find("Item" + i));
				GameObject.Find("Item" + i).transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
				// Sorting order 50 draws the held item above the other sprites.
				GameObject.Find("Item" + i).GetComponent<tk2dSprite>().SortingOrder = 50;
				GameObject.Find("Pitem" + i).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0.5f);
            }
        }
		GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
		if (ActionDownEvent != null) { ActionDownEvent(); }
	}

	void OnMouseDrag()
	{
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		// z is forced to 0 to keep the item in the sprite plane.
		gameObject.transform.position = new Vector3(curPosition.x, curPosition.y,0);
        for (int i = 1; i <= 6; i++)
        {
            if (gameObject.transform.name == "Item" + i)
            {
				// The four nested checks form an open box 0.3 units either side of the Pitem; with
				// Pitem at (2,1), x must lie in (1.7,2.3) and y in (0.7,1.3).
				if (GameObject.Find("Item" + i).transform.position.x > (GameObject.Find("Pitem" + i).transform.position.x - 0.3f))
                {
					if (GameObject.Find("Item" + i).transform.position.y > (GameObject.Find("Pitem" + i).transform.position.y-0.3f))
                    {
						if (GameObject.Find("Item" + i).transform.position.x < (GameObject.Find("Pitem" + i).transform.position.x + 0.3f))
                        {
							if (GameObject.Find("Item" + i).transform.position.y < (GameObject.Find("Pitem" + i).transform.position.y+0.3f))
                            {
								GameObject.Find("Particles").transform.GetChild(UnityEngine.Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
								GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
								// Removing Drag and the BoxCollider stops further mouse handling,
								// which locks the placed item in place.
								Destroy(GameObject.Find("Item" + i).GetComponent<Drag>());
								Destroy(GameObject.Find("Item" + i).GetComponent<BoxCollider>());
								GameObject.Find("Item" + i).GetComponent<tk2dSprite>().color = new Color(0f,0f,0f,0f);
								GameObject.Find("Pitem" + i).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
								GameObject.Find("Item" + i).transform.parent = GameObject.Find("Done").transform;
							}
                        }
                    }
                }
            }
        }
		if (ActionMoveEvent != null) { ActionMoveEvent(); }
    }

	void OnMouseUp()
	{
		Cursor.visible = true;
        for (int j = 1; j <= 6; j++)
        {
            if (gameObject.transform.name == "Item" + j)
            {
				GameObject.Find("Item" + j).AddComponent<ButtonEffect>();
				GameObject.Find("Item" + j).transform.localPosition = Pos;
				GameObject.Find("Item" + j).GetComponent<tk2dSprite>().SortingOrder = Sort;
				// Alpha 0 hides the Pitem outline again after release.
				GameObject.Find("Pitem" + j).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
			}
        }
		if (ActionUpEvent != null) { ActionUpEvent(); }
	}
}
