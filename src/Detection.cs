using UnityEngine;

/// <summary>
/// Sits on a level's delivery point: the cargo (tag "luggage") entering its trigger wins the
/// level, and from then on luggageColl no longer counts a cargo hit as a crash.
/// </summary>
public class Detection : MonoBehaviour
{
    public static bool achieve;
    GP gameplay;

    void Start()
    {
        // A static outlives the scene that set it, so each level starts undelivered.
        achieve = false;
        gameplay = GameObject.FindGameObjectWithTag("HUD").GetComponent<GP>();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "luggage")
        {
            achieve = true;
            gameplay.gameComplete();
        }
    }
}
