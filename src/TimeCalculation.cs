/*
 * Counts a level's time limit down as minutes and seconds, writes it to txt every frame, and calls
 * GameOver on the GP component of the "HUD"-tagged object when both reach zero. Start picks the
 * starting time from the loaded level name. For Level1 to Level4 it also writes a starting "Cash"
 * value to PlayerPrefs. Any other level name keeps the field defaults of 1 minute 50 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeCalculation : MonoBehaviour {

    GP gameplay;
	/// <summary>
	/// These defaults apply only when the level name matches none of the checks in Start.
	/// </summary>
	float minute = 1.00f; 
	float seconds = 50f;
	
	public Text txt;
	// Use this for initialization
	void Start () {
        gameplay = GameObject.FindGameObjectWithTag("HUD").GetComponent<GP>();
        // The level checks are separate ifs, but a level has only one name, so at most one of them
        // sets the time.
        if (Application.loadedLevelName == "Level1")
        {
            seconds = 40f;
            minute = 0;
            PlayerPrefs.SetInt("Cash", 100);
        }
        if (Application.loadedLevelName == "Level2")
        {
            seconds = 40f;
            minute = 0;
            PlayerPrefs.SetInt("Cash", 150);
        }
        if (Application.loadedLevelName == "Level3")
        {
            seconds = 50f;
            minute = 0;
            PlayerPrefs.SetInt("Cash", 200);
        }
        if (Application.loadedLevelName == "Level4")
        {
            seconds = 55f;
            minute = 0;
            PlayerPrefs.SetInt("Cash", 250);
        }
        if (Application.loadedLevelName == "Level5")
        {
            seconds = 60f;
            minute = 0;
        }
        if (Application.loadedLevelName == "Level6")
        {
            seconds = 10f;
            minute = 1;
        }
        if (Application.loadedLevelName == "Level7")
        {
            seconds = 15f;
            minute = 1;
        }
        if (Application.loadedLevelName == "Level8")
        {
            seconds = 30f;
            minute = 1;
        }
        if (Application.loadedLevelName == "Level9")
        {
            seconds = 40f;
            minute = 1;
        }
        if (Application.loadedLevelName == "Level10")
        {
            seconds = 50f;
            minute = 1;
        }
        if (Application.loadedLevelName == "Level11")
        {
            seconds = 10f;
            minute = 2;
        }
        if (Application.loadedLevelName == "Level12")
        {
            seconds = 20f;
            minute = 2;
        }
        if (Application.loadedLevelName == "Level13")
        {
            seconds = 30f;
            minute = 2;
        }
        if (Application.loadedLevelName == "Level14")
        {
            seconds = 40f;
            minute = 2;
        }
        if (Application.loadedLevelName == "Level15")
        {
            seconds = 50f;
            minute = 2;
        }
	}
	
	// Update is called once per frame
	void Update () {
		seconds = seconds - Time.deltaTime;
		// A minute is taken only once seconds reaches zero. For example, at 1:00 the minute drops
		// to 0 and seconds resets to 60, so for that frame the display reads "0:60" rather than
		// "1:0".
		if (seconds <= 0 && minute >= 1)
		{
			minute = minute - 1;
			seconds = 60;
		}

        // Seconds are rounded to the nearest whole number, so 49.6 seconds with one minute left
        // shows as "1:50".
        txt.text = minute.ToString() + ":" + Mathf.Round(seconds);
		
		// Update still runs once time is paused, so GameOver is called only while the game isn't over.
		if(seconds<=0 && minute <= 0 && !gameplay.isGameOver)
		{
			 // Once timeScale is 0, Time.deltaTime is 0 in later frames, so seconds stays at 0 and
			 // the display stays at "0:0".
			 seconds = 0;
			 Time.timeScale = 0;
             gameplay.GameOver();
		}
        // This reads and logs the stored cash on every frame.
        Debug.Log("Cash: " + PlayerPrefs.GetInt("Cash"));
	}
}
