/*
 * Destroys its own object on any collision except with an object named "polySurface43".
 */
using UnityEngine;

public class trafficcollision : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.name != "polySurface43")
            Destroy(transform.gameObject);
    }
}
