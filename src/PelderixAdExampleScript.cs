/*
 * Draws an immediate-mode grid of buttons, each firing one ad, analytics, sharing or Google Play
 * Games wrapper call. Start subscribes to the Google Play sign-in result events and OnDestroy
 * unsubscribes, so the static events stop referring to this object once it is gone. The class
 * implements the incentivized callback interface, which lets it pass itself to showVideoAd and get
 * the reward call in incentivizeUsers.
 */
using UnityEngine; 

public class PelderixAdExampleScript : MonoBehaviour ,SelteMex.IuserInIcentivizedCallback
{
 
	void Start()
	{
		GooglePlayCenterWrapper.onSignInFailedEvent += GoogleGameCenterSignInFailed;
		GooglePlayCenterWrapper.onSignInSucceededEvent += GoogleGameCenterSignInSucceded;
	}

	void OnDestroy()
	{
		// Static events keep every subscribed delegate, so removing these handlers keeps a
		// destroyed object from being called.
		GooglePlayCenterWrapper.onSignInFailedEvent -= GoogleGameCenterSignInFailed;
		GooglePlayCenterWrapper.onSignInSucceededEvent -= GoogleGameCenterSignInSucceded;
	}
	
	public void GoogleGameCenterSignInFailed()
	{
		Debug.Log("Sign In Failed....");
	}
	public void GoogleGameCenterSignInSucceded()
	{
		Debug.Log("Sign In Success....");
	}
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnGUI()
	{
		// GUI.Button returns true only in the event pass where the click happens. The buttons are
		// 100 by 80 and sit in columns at x 10, 140, 270 and 400, with each row 90 pixels lower.
		if (GUI.Button(new Rect(10, 100, 100, 80), "MainMenu")) 
		{
			SelteMex.MelrovikAds.getInterestitial("MainMenu");
					 
		}
		if (GUI.Button(new Rect(10, 190, 100, 80), "BackToMenu")) 
		{
			SelteMex.MelrovikAds.getInterestitial("BackToMenu");
		}
		if (GUI.Button(new Rect(10, 280, 100, 80), "Pause")) 
		{
			SelteMex.MelrovikAds.getInterestitial("Pause");
					 
		}
		if (GUI.Button(new Rect(10, 370, 100, 80), "ExitAd")) 
		{
			// The exit ad is requested with the same "MainMenu" placement name as the first
			// button.
			SelteMex.MelrovikAds.getExitAd("MainMenu");
		}
		if (GUI.Button(new Rect(10, 460, 100, 80), "GamePlay1")) 
		{
			SelteMex.MelrovikAds.getInterestitial("GamePlay1");
					 
		}
		if (GUI.Button(new Rect(10, 550, 100, 80), "ShowBanner")) 
		{
			SelteMex.MelrovikAds.getBanner("MainMenu",SelteMex.MelrovikAds.BannerTopLeftPosition,true);
					 
		}

		

		
		
		if (GUI.Button(new Rect(140, 100, 100, 80), "Sign In")) 
		{
			GooglePlayCenterWrapper.beginSignIn();
			
					 
		}
		if (GUI.Button(new Rect(140, 190, 100, 80), "Leaderboard")) 
		{
			GooglePlayCenterWrapper.showLeaderboard(GooglePlayCenterWrapper.leaderboard_kill_board);
					 
		}
		if (GUI.Button(new Rect(140, 280, 100, 80), "Achievements")) 
		{
			GooglePlayCenterWrapper.showAcievements();
					 
		}
		if (GUI.Button(new Rect(140, 370, 100, 80), "Unlock Acheivement")) 
		{
			GooglePlayCenterWrapper.unlockAchievement(GooglePlayCenterWrapper.achievement_6);
			
		}
		if (GUI.Button(new Rect(140, 460, 100, 80), "Submit Score")) 
		{
			// Submits the fixed score 99999 to the leaderboard constant named in the call.
			GooglePlayCenterWrapper.SubmitScore(GooglePlayCenterWrapper.leaderboard_kill_board,99999);
		}

		

		
		if (GUI.Button(new Rect(270, 100, 100, 80), "Log Screen")) 
		{
			SelteMex.MelrovikAds.logScreen("MainMenu");
					 
		}
		if (GUI.Button(new Rect(270, 190, 100, 80), "Log Event")) 
		{
			SelteMex.MelrovikAds.logEvent("Category","CLicked");
		}
		if (GUI.Button(new Rect(270, 280, 100, 80), "Log Transaction")) 
		{
			
			SelteMex.MelrovikAds.logTransaction("com.test.inAppID","TestinApP","VirtualCurrency",1.99f);
					 
		}
		if (GUI.Button(new Rect(270, 370, 100, 80), "Send Invite")) 
		{
			SelteMex.MelrovikAds.sendAppInvite("New Game","Try this awesome game.");
		}
		if (GUI.Button(new Rect(270, 550, 100, 80), "Hide Banner")) 
		{
			SelteMex.MelrovikAds.destroyBanners();
					 
		}
		if (GUI.Button(new Rect(270, 460, 100, 80), "Rewarded Video")) 
		{
			// Passing this as the callback makes the wrapper call incentivizeUsers when a reward
			// is due.
			SelteMex.MelrovikAds.showVideoAd(this);

					 
		}

		
		if (GUI.Button(new Rect(400, 100, 100, 80), "Read Prefs")) 
		{
			Debug.Log("" + SelteMex.MelrovikAds.getCocosSharedPrefs("com.melrovik.master.cook.kitchen.fever"));
					 
		}
		if (GUI.Button(new Rect(400, 190, 100, 80), "Send Email")) 
		{
			
			SelteMex.MelrovikAds.sendFeedbackEmail();
		}
		if (GUI.Button(new Rect(400, 280, 100, 80), "More Apps")) 
		{
			
			SelteMex.MelrovikAds.OpenMoreApps();
		}
		if (GUI.Button(new Rect(400, 370, 100, 80), "Rate App")) 
		{
			
			SelteMex.MelrovikAds.RateApp();
		}
		
	}
	
	/// <summary>
	/// Called through the callback interface after a rewarded video; here it only writes a log
	/// line.
	/// </summary>
	public void incentivizeUsers()
	{
		Debug.Log("User Incentivize Call Back. Update Prefs Here");
	}
	
	
}
