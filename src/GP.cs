/*
 * Runs one driving level's round: Start turns on the car chosen by the stored "selectedCar" index
 * and starts the music, and Update copies the stored cash into the HUD text every frame. Public
 * handlers cover pause, resume, restart, home and next. GameOver and gameComplete end a round the
 * same way: they stop the music, slow game time to nearly zero, hide the HUD controls, show the
 * fail or win panel and make one interstitial request through showAds. Level progress is the
 * PlayerPrefs key "unlockLevel", which the win path and NextBtnClicked raise by scene name but
 * never lower.
 */
using UnityEngine;
using UnityEngine.UI;

public class GP : MonoBehaviour {
    public GameObject pausedPanal;
    /// <summary>
    /// One object per car; the stored "selectedCar" value indexes this array, and only that entry
    /// is activated.
    /// </summary>
    public GameObject []Cars;
    private GameObject selectedCar;
    private Transform camTarget;
    public GameObject Levelcomplete;
    public GameObject levelFailed;
    public GameObject Loading;
    public AudioSource sound_win;
    public AudioSource sound_fail;
    public AudioSource sound_crash;
    public AudioSource sound_gameplay;
    public Text cashText;
    public GameObject pausebutton;
    public GameObject brake;
    public GameObject gas;
    public GameObject time;
    public GameObject leftRightDaddy;
    /// <summary>
    /// These two flags make the win and fail sounds play at most once per loaded scene, even if
    /// gameComplete or GameOver runs again.
    /// </summary>
    bool winHasPlayed;
    bool lostHasPlayed;
    public AudioSource dollarSound;
    public bool isPause;
	public bool isGameOver;
    public GameObject cashDaddy;
    /// <summary>
    /// Set by the first showAds call, so at most one interstitial request is made per loaded scene.
    /// </summary>
    bool displayAdsOnce;
    public int carNuimber;

    void Start()
    {
        sound_gameplay.Play();
        // Unity keeps timeScale across scene loads, so without this a level entered from a paused
        // or finished round would start nearly frozen.
        Time.timeScale = 1;
        // A missing key reads as 0 and picks the first car; a stored index at or past Cars.Length
        // throws IndexOutOfRangeException on the next line.
        carNuimber = PlayerPrefs.GetInt("selectedCar");
        selectedCar = Cars[carNuimber];
        selectedCar.SetActive(true);
    }
    void Update()
    {
        // The string is rebuilt every frame, so a cash change written to PlayerPrefs anywhere
        // shows here by the next frame.
        cashText.text = "Cash: $" + PlayerPrefs.GetInt("cash");
    }
/// <summary>
/// Moves from each level to the next and writes the next level's number as "unlockLevel", e.g.
/// Level4 writes 5 and loads Level5, unless a higher level is already unlocked. Level15 goes to
/// "mmm" without writing. Any other scene name only shows Loading.
/// </summary>
public void NextBtnClicked()
    {
        Loading.SetActive(true);
        // The value is read before any branch writes, so the last line of the method can put back
        // a higher unlock.
        int unlocked = PlayerPrefs.GetInt("unlockLevel");
        if (Application.loadedLevelName == "Level1")
        {
			                
            PlayerPrefs.SetInt("unlockLevel", 2);
            Application.LoadLevel("Level2");
            Time.timeScale=1;
        }
		         
		 else if (Application.loadedLevelName == "Level2")
        {
             PlayerPrefs.SetInt("unlockLevel", 3);
            Application.LoadLevel("Level3");
            Time.timeScale = 1;
        }
        else if (Application.loadedLevelName == "Level3")
        {
             PlayerPrefs.SetInt("unlockLevel", 4);
            Application.LoadLevel("Level4");
            Time.timeScale = 1;
        }
        else if (Application.loadedLevelName == "Level4")
        {
                        
            PlayerPrefs.SetInt("unlockLevel", 5);
            Application.LoadLevel("Level5");
            Time.timeScale = 1;
        }
		           
		 else if (Application.loadedLevelName == "Level5")
        {
              PlayerPrefs.SetInt("unlockLevel", 6);
            Application.LoadLevel("Level6");
            Time.timeScale = 1;
        }
        else if (Application.loadedLevelName == "Level6")
        {
             PlayerPrefs.SetInt("unlockLevel", 7);
            Application.LoadLevel("Level7");
            Time.timeScale = 1;
        }
        else if (Application.loadedLevelName == "Level7")
        {
                         
            PlayerPrefs.SetInt("unlockLevel", 8);
            Application.LoadLevel("Level8");
            Time.timeScale = 1;
        }
		         
		 else if (Application.loadedLevelName == "Level8")
        {
            PlayerPrefs.SetInt("unlockLevel", 9);
            Application.LoadLevel("Level9");
            Time.timeScale = 1;
        }
        else if (Application.loadedLevelName == "Level9")
        {
             PlayerPrefs.SetInt("unlockLevel", 10);
            Application.LoadLevel("Level10");
            Time.timeScale = 1;
        }
        else if (Application.loadedLevelName == "Level10")
        {
             PlayerPrefs.SetInt("unlockLevel", 11);
            Application.LoadLevel("Level11");
            
        }
		         
		 else if (Application.loadedLevelName == "Level11")
        {
            PlayerPrefs.SetInt("unlockLevel", 12);
            Application.LoadLevel("Level12");
            
        }
        else if (Application.loadedLevelName == "Level12")
        {
             PlayerPrefs.SetInt("unlockLevel", 13);
            Application.LoadLevel("Level13");
            Time.timeScale = 1;
        }
        else if (Application.loadedLevelName == "Level13")
        {
            PlayerPrefs.SetInt("unlockLevel", 14);
            Application.LoadLevel("Level14");
            Time.timeScale = 1;
        }
		       
		 else if (Application.loadedLevelName == "Level14")
        {
             PlayerPrefs.SetInt("unlockLevel", 15);
            Application.LoadLevel("Level15");
            Time.timeScale = 1;
        }
        else if (Application.loadedLevelName == "Level15")
        {
            Time.timeScale = 1;
            // Level15 has no next level, so it goes to "mmm" and leaves "unlockLevel" unchanged.
            Application.LoadLevel("mmm");
        }
        // Example: the stored value is 9 and the player leaves Level4. The branch writes 5, and
        // because 5 < 9 the value 9 is written back.
        if (PlayerPrefs.GetInt("unlockLevel") < unlocked) PlayerPrefs.SetInt("unlockLevel", unlocked);
    }
    /// <summary>
    /// Writes the same unlock values as NextBtnClicked when the win panel opens, so progress is
    /// kept even if the player leaves through Home or Restart. A higher level already unlocked
    /// stays; Level15 writes nothing.
    /// </summary>
    void unlockNextLevelWhenNextButtonNotclicked()
    {
        int unlocked = PlayerPrefs.GetInt("unlockLevel");
        if (Application.loadedLevelName == "Level1")
        {
            PlayerPrefs.SetInt("unlockLevel", 2);
        }
		 else if (Application.loadedLevelName == "Level2")
        {
            PlayerPrefs.SetInt("unlockLevel", 3);
        }
        else if (Application.loadedLevelName == "Level3")
        {
            PlayerPrefs.SetInt("unlockLevel", 4);
        }
        else if (Application.loadedLevelName == "Level4")
        {
            PlayerPrefs.SetInt("unlockLevel", 5);
        }
		 else if (Application.loadedLevelName == "Level5")
        {
            PlayerPrefs.SetInt("unlockLevel", 6);
        }
        else if (Application.loadedLevelName == "Level6")
        {
            PlayerPrefs.SetInt("unlockLevel", 7);
        }
        else if (Application.loadedLevelName == "Level7")
        {
            PlayerPrefs.SetInt("unlockLevel", 8);
        }
		 else if (Application.loadedLevelName == "Level8")
        {
            PlayerPrefs.SetInt("unlockLevel", 9);
        }
        else if (Application.loadedLevelName == "Level9")
        {
            PlayerPrefs.SetInt("unlockLevel", 10);
        }
        else if (Application.loadedLevelName == "Level10")
        {
            PlayerPrefs.SetInt("unlockLevel", 11);
        }
		 else if (Application.loadedLevelName == "Level11")
        {
            PlayerPrefs.SetInt("unlockLevel", 12);
        }
        else if (Application.loadedLevelName == "Level12")
        {
            PlayerPrefs.SetInt("unlockLevel", 13);
        }
        else if (Application.loadedLevelName == "Level13")
        {
            PlayerPrefs.SetInt("unlockLevel", 14);
        }
		 else if (Application.loadedLevelName == "Level14")
        {
            PlayerPrefs.SetInt("unlockLevel", 15);
        }
        if (PlayerPrefs.GetInt("unlockLevel") < unlocked) PlayerPrefs.SetInt("unlockLevel", unlocked);
    }
    public void RestartClicked()
    {
        Time.timeScale = 1;
        // Reloads the current scene by build index, so Start runs again and the car, flags and
        // panels begin fresh.
        Application.LoadLevel(Application.loadedLevel);
    }
    public void PauseClicked()
    {
        // Hiding the HUD first leaves only the paused panel able to take input.
        hideAll();
        sound_gameplay.Stop();
        // Game time is slowed to a tiny fraction instead of zero; resumeClicked sets it back to 1.
        Time.timeScale = 0.00001F;
        pausedPanal.SetActive(true);
        isPause = true;
    }
    public void resumeClicked()
    {
        isPause = false;
        sound_gameplay.Play();
        showAll();
        Time.timeScale = 1;
        pausedPanal.SetActive(false);
    }
    public void HomeClicked()
    {
        // This check lets HomeClicked run in a scene where no win panel is assigned.
        if(Levelcomplete!=null)
        {
			Levelcomplete.SetActive (false);
		}
		Time.timeScale = 1;
        Application.LoadLevel("mmm");
    }
    public void GameOver()
    {
        sound_gameplay.Stop();
        isGameOver = true;
		 Debug.Log("Feeeeekkkk");
        // The ad is requested before the fail panel appears; showAds does nothing after its first
        // call in this scene.
        showAds();
        levelFailed.SetActive(true);
        Time.timeScale = 0.0001f;
        // The chosen car is switched off, so it leaves play while the fail panel is shown.
        selectedCar.SetActive(false);
        hideAll();
        if (lostHasPlayed == false)
        {
            sound_fail.Play();
            lostHasPlayed = true;
        }

    }

    public void gameComplete()
    {
        sound_gameplay.Stop();

        Time.timeScale = 0.0001f;
        showAds();
        hideAll();
        // Progress is written before the win panel appears, and NextBtnClicked writes the same
        // value again later.
        unlockNextLevelWhenNextButtonNotclicked();
        Levelcomplete.SetActive(true);
        if (winHasPlayed == false)
        {
            sound_win.Play();
            winHasPlayed = true;
        }
        Time.timeScale = 0.00001F;

    }
    /// <summary>
    /// Turns off the six HUD objects. showAll reverses this, and in this class only resumeClicked
    /// calls it.
    /// </summary>
    public void hideAll()
    {
        leftRightDaddy.SetActive(false);
        brake.SetActive(false);
        gas.SetActive(false);
        time.SetActive(false);
        pausebutton.SetActive(false);
        cashDaddy.SetActive(false);
    }
    public void showAll()
    {
        leftRightDaddy.SetActive(true);
        brake.SetActive(true);
        gas.SetActive(true);
        time.SetActive(true);
        pausebutton.SetActive(true);
        cashDaddy.SetActive(true);
    }
    public void dollarSoundPlay()
    {
		Debug.Log ("Sound Dolar playing");
        dollarSound.Play();
    }
    void showAds()
    {
        if (!displayAdsOnce)
        {
            displayAdsOnce = true;
            // A stored "Adds" value of 1 skips every request, but displayAdsOnce is still set
            // above.
            if (PlayerPrefs.GetInt("Adds") != 1)
            {
                // The "Ads" counter rotates five placements by count % 5. For example, a count of
                // 7 gives 2, so it requests "GamePlay2", stores 8, and the next round asks for
                // "GamePlay3". A negative count gives a negative remainder that matches no branch,
                // so nothing is requested and the counter stays as it is.
                int count = PlayerPrefs.GetInt("Ads");
				if (count % 5 == 0) {
					SelteMex.MelrovikAds.getInterestitial ("GamePlay");
					Debug.Log ("Interstitial = GamePlay");
					count = count + 1;
					PlayerPrefs.SetInt ("Ads", count);
				}

				else if (count % 5 == 1) {
					SelteMex.MelrovikAds.getInterestitial ("GamePlay1");
					Debug.Log ("Interstitial = GamePlay1");

					count = count + 1;
                    PlayerPrefs.SetInt("Ads", count);
                }
				else if (count % 5 == 2) {
					SelteMex.MelrovikAds.getInterestitial ("GamePlay2");
					Debug.Log ("Interstitial = GamePlay2");
					count = count + 1;
					PlayerPrefs.SetInt ("Ads", count);
				}
				else if (count % 5 == 3) {
					SelteMex.MelrovikAds.getInterestitial ("GamePlay3");
					Debug.Log ("Interstitial = GamePlay3");
					count = count + 1;
					PlayerPrefs.SetInt ("Ads", count);
				}
				else if (count % 5 == 4) {
					SelteMex.MelrovikAds.getInterestitial ("GamePlay4");
					Debug.Log ("Interstitial = GamePlay4");
					count = count + 1;
					PlayerPrefs.SetInt ("Ads", count);
				}
			}
        }
    }

}
