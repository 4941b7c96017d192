using UnityEngine;
using UnityEngine.UI;


public class rotateDollar : MonoBehaviour {

	GameObject gameplayscript;
	
	void Start () {
		// HUD object must carry a GP component, otherwise pickup fails.
		gameplayscript = GameObject.FindGameObjectWithTag ("HUD");

	}	

	void Update () {

		transform.Rotate (Vector3.up, Time.deltaTime * 10, Space.World);

	}

	//Whenever the player collides with the dollar sign the dollar sign gameobject is destroyed along with the user
	//receives cash based on the level
	void OnTriggerEnter (Collider other)
    {

		// Worked example: unlockLevel 2 on loaded level 3 adds 10 + 100 + 15 = 125 cash.
		PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 10 +PlayerPrefs.GetInt("unlockLevel")*50 + Application.loadedLevel*5);

		gameplayscript.GetComponent<GP>().dollarSoundPlay ();

		Destroy (gameObject);

	}
}
