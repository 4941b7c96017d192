/*
 * Spawns traffic objects from Resources on a countdown: one "traffic2" at start, then a random
 * "traffic0" or "traffic1" each time the countdown runs out while notinitialze is true. The object
 * destroys itself when any trigger collider enters it.
 */
using UnityEngine;

public class Taffic : MonoBehaviour
{
    public GameObject traffic;
    public float seconds = 2f;
    public float guitime;
    private int r;
    public float OFFTime = 0.01f;
    public bool notinitialze = true;
    void Start()
    {
        traffic = (GameObject)Instantiate(Resources.Load("traffic2"));
    }
    void OnTriggerEnter(Collider c)
    {
        Debug.Log("Enter" + c.gameObject.name);
        Destroy(transform.gameObject);
    }
    public bool notcondition(bool value)
    {
        // The assignment itself is returned, so the caller gets back the value it passed in.
        return notinitialze=value;
    }
    
    void Update()
    {
        // The countdown falls by OFFTime per frame, not per second, so with the defaults of 2 and
        // 0.01 a spawn comes about every 200 frames, whatever the frame rate.
        if (seconds >= 0) seconds -= OFFTime;
        else
        {
            seconds = 2f;
            if (notinitialze)
            {
                // The integer Random.Range excludes its upper bound, so r is 0 or 1.
                r = Random.Range(0,2);
                traffic = (GameObject)Instantiate(Resources.Load("traffic" + r));
            }
        }
    }
}
