/*
 * Ends the game through the GP component of the "HUD"-tagged object when this object collides with
 * something tagged "luggage" while Detection.achieve is false, playing a crash sound first.
 * Hitting something tagged "Finsih" also ends the game. Start must run before any collision, since
 * it finds GP, loads Sounds/crash and adds the AudioSource the sound plays on. showAds shows at
 * most one interstitial per instance, cycling through five placement names with a counter kept in
 * PlayerPrefs.
 */
using UnityEngine;

public class luggageColl : MonoBehaviour
{
    AudioClip crash;
    bool displayAdsOnce;
    GP gameplay;
    
public static bool rotateCam = false;
    
void Start()
{
    gameplay = GameObject.FindGameObjectWithTag("HUD").GetComponent<GP>();

    crash = (AudioClip)Resources.Load("Sounds/crash", typeof(AudioClip));
    transform.gameObject.AddComponent<AudioSource>();
    transform.gameObject.GetComponent<AudioSource>().playOnAwake = false;
    transform.gameObject.GetComponent<AudioSource>().rolloffMode = AudioRolloffMode.Linear;
}

void Update()
{
}



void OnCollisionEnter(Collision coll)
{
    Debug.Log("before Entered");
    Debug.Log(Detection.achieve);
    // A luggage hit ends the game only while Detection.achieve is false. Otherwise it falls
    // through to the tag check below.
    if (coll.collider.tag == "luggage" && Detection.achieve==false)
    {
        Debug.Log("enterd");
        GetComponent<AudioSource>().PlayOneShot(crash);
        gameplay.GameOver();
    }
    else if (coll.collider.tag == "Finsih")
    {
       
        // This path plays no sound and does not check Detection.achieve.
        gameplay.GameOver();
    }
}

    void showAds()
    {
        // This flag stops any later call on the same instance from showing another ad.
        if (!displayAdsOnce)
        {
            displayAdsOnce = true;

            // This gate reads the "Adds" key. The rotation counter below uses the separate "Ads"
            // key.
            if (PlayerPrefs.GetInt("Adds") != 1)
            {
                // GetInt returns 0 for a missing key, so the first ad uses "GamePlay". A count of
                // 7 gives 7 % 5 = 2, so it uses "GamePlay2" and stores 8. A negative count matches
                // no branch, so nothing is shown or stored.
                int count = PlayerPrefs.GetInt("Ads");
                if (count % 5 == 0)
                {
                    SelteMex.MelrovikAds.getInterestitial("GamePlay");  
                    Debug.Log("Interstitial = GamePlay");
                    count += 1;
                    PlayerPrefs.SetInt("Ads", count);
                }
                else if (count % 5 == 1)
                {
                    SelteMex.MelrovikAds.getInterestitial("GamePlay1");
                    Debug.Log("Interstitial = GamePlay1");
                    count += 1;
                    PlayerPrefs.SetInt("Ads", count);
                }
                else if (count % 5 == 2)
                {
                    SelteMex.MelrovikAds.getInterestitial("GamePlay2");
                    Debug.Log("Interstitial = GamePlay2");
                    count += 1;
                    PlayerPrefs.SetInt("Ads", count);
                }
                else if (count % 5 == 3)
                {
                    SelteMex.MelrovikAds.getInterestitial("GamePlay3");
                    Debug.Log("Interstitial = GamePlay3");
                    count += 1;
                    PlayerPrefs.SetInt("Ads", count);
                }
                else if (count % 5 == 4)
                {
                    SelteMex.MelrovikAds.getInterestitial("GamePlay4");
                    Debug.Log("Interstitial = GamePlay4");
                    count += 1;
                    PlayerPrefs.SetInt("Ads", count);
                }
            }
        }
    }
}
