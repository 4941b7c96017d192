/*
 * Spins the attached object steadily around the world's vertical axis.
 */
using UnityEngine;

public class RotateVehicle : MonoBehaviour
{
    void Update(){
        // Scaling by frame time gives 4 degrees per second at any frame rate.
        transform.Rotate(Vector3.up,Time.deltaTime*4,Space.World);
    }
}
