/*
 * Rotates the object about z as the player drags the mouse around its screen position.
 */
using UnityEngine;

public class RotateAxix : MonoBehaviour
{
    private float baseAngle;
	
    /// <summary>
    /// Stores the pointer's angle around the object minus the object's current angle, so dragging
    /// continues from the present rotation instead of snapping to the pointer.
    /// </summary>
    void OnMouseDown()
    {
        Debug.Log("123");
        Vector2 targetPosition = Camera.main.WorldToScreenPoint(this.transform.position);
        Vector2 mousePosition = Input.mousePosition - (Vector3)targetPosition;
        baseAngle = Mathf.Atan2(mousePosition.y, mousePosition.x) * Mathf.Rad2Deg;
        baseAngle = baseAngle - Mathf.Atan2(transform.right.y, transform.right.x) * Mathf.Rad2Deg;
    }


    void OnMouseDrag()
    {
		Vector2 targetPosition = Camera.main.WorldToScreenPoint(this.transform.position);
        Vector2 mousePosition = Input.mousePosition - (Vector3)targetPosition;
        float newAngle = Mathf.Atan2(mousePosition.y, mousePosition.x) * Mathf.Rad2Deg;
        // Example: object at 30 degrees, press at 90 gives base 60; dragging the pointer to 120
        // sets the rotation to 60.
        this.transform.rotation = Quaternion.AngleAxis(newAngle - baseAngle, Vector3.forward);
    }

    void Update()
    {
    }
}
