/*
 * Adds an AudioSource at start and plays WaterSound through it on a loop, with linear rolloff at
 * volume 0.94.
 */
using UnityEngine;

public class waterSound: MonoBehaviour {

    public AudioClip WaterSound;
    // Use this for initialization
    void Start () {
        transform.gameObject.AddComponent<AudioSource>();
        transform.GetComponent<AudioSource>().clip = WaterSound;
        transform.GetComponent<AudioSource>().rolloffMode = AudioRolloffMode.Linear;
        transform.GetComponent<AudioSource>().loop = true;
        GetComponent<AudioSource>().volume = 0.94f;
        GetComponent<AudioSource>().Play();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
