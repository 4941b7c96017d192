/*
 * Pans this object while the left mouse button is held. It moves the object by the world-space
 * distance the pointer has moved since the press, in the opposite direction.
 */
using UnityEngine;

public class ViewDrag : MonoBehaviour
{
    private float z;
    Vector3 hit_position = Vector3.zero;
    Vector3 current_position = Vector3.zero;
    Vector3 camera_position = Vector3.zero;  

    // Use this for initialization
	void Start ()
    {

	
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(Input.GetMouseButtonDown(0))
        {
            // The press point and this object's position at the press are the fixed origin for the
            // whole drag.
            hit_position= Input.mousePosition;
            camera_position = transform.position;
        }
        if(Input.GetMouseButton(0))
        {
            current_position = Input.mousePosition;
            LeftMouseDrag();
        }
	}
    void LeftMouseDrag()
    {
        // ScreenToWorldPoint reads z as the distance from Camera.main, and here that distance is
        // taken from the object's y at the press.
        current_position.z = hit_position.z = camera_position.y;
        Vector3 direction = Camera.main.ScreenToWorldPoint(current_position) - Camera.main.ScreenToWorldPoint(hit_position);
       // The offset is negated, so the view moves against the pointer and the scene under it
       // appears to follow the pointer.
       direction = direction * -1f;
       transform.position = camera_position + direction;
    }
}
