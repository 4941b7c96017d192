/*
 * Spins four tyre models to match their wheel colliders and brakes or releases all four wheels
 * based on the static Race flag. Both tyres and wheels need at least four entries, in matching
 * order. Start sets the Rigidbody's centre of mass from centreofmass.
 */
using UnityEngine;

public class trailer : MonoBehaviour
{

    public GameObject[] tyres;
    public WheelCollider[] wheels;


    public static bool Race = false;
    public static bool Brake;

	// Use this for initialization
	void Start ()
    {
        GetComponent<Rigidbody>().centerOfMass = centreofmass;
	}
	
    float power;
    float brake;
    float enginepower;
    public Vector3 centreofmass;
	// Update is called once per frame
	void Update ()
    {


        // rpm times 6 gives degrees per second, since 360 degrees divided by 60 seconds is 6. So
        // 100 rpm turns the tyre 600 degrees per second.
        tyres[0].transform.Rotate(wheels[0].rpm * 6 * Time.deltaTime, 0, 0);
        tyres[1].transform.Rotate(wheels[1].rpm * 6 * Time.deltaTime, 0, 0);
        tyres[2].transform.Rotate(wheels[2].rpm * 6 * Time.deltaTime, 0, 0);
        tyres[3].transform.Rotate(wheels[3].rpm * 6 * Time.deltaTime, 0, 0);

        if (Race == false)
        {
            wheels[0].brakeTorque = 0;
            wheels[1].brakeTorque = 0;
            wheels[2].brakeTorque = 0;
            wheels[3].brakeTorque = 0;
        }

        if (Race == true)
        {
            // The brake torque scales with mass, so a 1500 mass gives 60 on each wheel. It is set
            // again every frame while Race is true.
            wheels[0].brakeTorque = GetComponent<Rigidbody>().mass * 0.04f;
            wheels[1].brakeTorque = GetComponent<Rigidbody>().mass * 0.04f;
            wheels[2].brakeTorque = GetComponent<Rigidbody>().mass * 0.04f;
            wheels[3].brakeTorque = GetComponent<Rigidbody>().mass * 0.04f;
        }
    }
}
