/*
 * Drives the main menu: it enables level buttons up to a saved unlock count, shows a three-vehicle
 * carousel chosen by the static carID, and loads a level scene when a level button is pressed.
 * Update redraws the carousel every frame from carID and PlayerPrefs, so most button handlers only
 * change carID or saved keys and let the next frame show the result. Vehicles 1 and 2 are bought
 * either with saved in-game cash in vehicle2Buy or through an in-app purchase whose result comes
 * back in PurchaseSuccessful. The ishideCarPrev_nextButtos flag keeps Update from re-showing
 * carousel buttons while the not-enough-cash dialogue is open.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using TorlaRa;
using SelteMex;

public class MMscript : MonoBehaviour, IinAppPurchaseEvents
{
	/// <summary>
	/// Static, so the chosen index survives scene reloads; Update has branches for the values 0, 1
	/// and 2 only.
	/// </summary>
	public static int carID = 0;
	/// <summary>
	/// Update indexes entries 0, 1 and 2 directly, so this array needs at least three models.
	/// </summary>
	public GameObject[] vehicle;

	public GameObject loading;
	public GameObject MainMenuPanal;
	public GameObject LevelSelectionPanal;
	public GameObject VehSelectionPanal;
	public GameObject Cars;
	public GameObject prev_vehicle_button;
	public GameObject next_vehicle_button;

	/// <summary>
	/// Level buttons indexed from 0; Start enables the first unlockLevel entries and
	/// PurchaseSuccessful enables the first 15.
	/// </summary>
	public GameObject[] level;
	private int playerPrefUnlockValue;
	public bool inAppLevelsSucccess = false;

	public Text cashtxt;
	public Text CurCashText;
	public Text LockedVehicleText;
	public GameObject UnlockCarbutton;
	public GameObject notEnoughCashDialogue;
	/// <summary>
	/// Set by Update to the price of the car shown and read by vehicle2Buy, so it stays 0 until car
	/// 1 or 2 has been shown for a frame.
	/// </summary>
	private int vehiclePrice;
	/// <summary>
	/// True while the not-enough-cash dialogue is open; set in vehicle2Buy and cleared in
	/// okNotEnoughCashDialogueClicked.
	/// </summary>
	private bool ishideCarPrev_nextButtos =false;

	public GameObject SelectBtn;

	public GameObject backBtn_v_selection;

	void showMainMenuAds()
	{
		// Shows an interstitial only when "Adds" is not 1 and "ChartBoastPart" is 1, and then
		// clears "ChartBoastPart", so there is one interstitial per time that key is set to 1.
		if (PlayerPrefs.GetInt("Adds", 0) != 1 && PlayerPrefs.GetInt("ChartBoastPart") == 1)
		{
			MelrovikAds.logScreen("User came back to Main Menu");

			// MM_Ad_Call flips between 0 and 1, so successive visits alternate between the
			// "MainMenu" and "BackToMenu" placements.
			if(PlayerPrefs.GetInt("MM_Ad_Call") == 0){
				MelrovikAds.getInterestitial("MainMenu");
				Debug.Log("MM AD HZ");

				PlayerPrefs.SetInt("MM_Ad_Call",1);
			}else{
				MelrovikAds.getInterestitial("BackToMenu");
				Debug.Log("MM AD Unity");
				PlayerPrefs.SetInt("MM_Ad_Call",0);
			}
			PlayerPrefs.SetInt("ChartBoastPart", 0);



		}
	}

	// Use this for initialization
	void Start ()
	{
		// Default 1 means a fresh install enables only the first level button; with unlockLevel 4,
		// level[0] to level[3] become interactable.
		playerPrefUnlockValue = PlayerPrefs.GetInt("unlockLevel", 1);

		for (int i = 0; i < playerPrefUnlockValue; i++) {
			level [i].GetComponent<Button> ().interactable = true;
		}

		showMainMenuAds();
	}

	void Update ()
	{
		// Cash is read every frame, so a purchase that changes it shows on the next frame.
		CurCashText.text = "Cash: $" + PlayerPrefs.GetInt ("cash");
		// Time.timeScale persists across scene loads, so setting it to 1 here keeps the menu at
		// normal speed whatever value the previous scene left.
		Time.timeScale = 1;

		// The free vehicle shows no price and no unlock button; the next button is not touched in
		// this branch, so it keeps its last state.
		if (carID == 0) {

			prev_vehicle_button.SetActive (false);

			vehicle [0].SetActive (true);
			vehicle [1].SetActive (false);
			vehicle [2].SetActive (false);

			cashtxt.text = string.Empty;
			LockedVehicleText.text = "FREE";
			UnlockCarbutton.SetActive (false);
		} else if (carID == 1) {
			// Skipped while the dialogue is open, so Update does not re-show the buttons
			// vehicle2Buy just hid.
			if (!ishideCarPrev_nextButtos) {
				prev_vehicle_button.SetActive (true);
				next_vehicle_button.SetActive (true);

				LockedVehicleText.text = "LOCKED";
				UnlockCarbutton.SetActive (true);
				SelectBtn.SetActive (true);
			}

			vehicle [0].SetActive (false);
			vehicle [1].SetActive (true);
			vehicle [2].SetActive (false);

			cashtxt.text = "Price: $10000";
			vehiclePrice = 10000;

			// Once "vehicle2" is 1 this overwrites the LOCKED and price texts written above in the
			// same frame, so an owned car shows neither.
			if (PlayerPrefs.GetInt ("vehicle2") == 1) {
				UnlockCarbutton.GetComponent<Button> ().interactable = false;
				LockedVehicleText.text = string.Empty;
				cashtxt.text = string.Empty;
				PlayerPrefs.SetInt ("vehicle2", 1);
			}
		} else if (carID == 2) {
			if (!ishideCarPrev_nextButtos) {
				prev_vehicle_button.SetActive (true);
				next_vehicle_button.SetActive (false);

				LockedVehicleText.text = "LOCKED";
				UnlockCarbutton.SetActive (true);
			}

			vehicle [0].SetActive (false);
			vehicle [1].SetActive (false);
			vehicle [2].SetActive (true);

			// With cash at 15000, vehicle2Buy at carID 2 takes the not-enough-cash branch because
			// 20000 > 15000.
			cashtxt.text = "Price: $20000";
			vehiclePrice = 20000;

			if (PlayerPrefs.GetInt ("vehicle3") == 1) {
				UnlockCarbutton.GetComponent<Button> ().interactable = false;
				LockedVehicleText.text = string.Empty;
				cashtxt.text = string.Empty;
				PlayerPrefs.SetInt ("vehicle3", 1);
			}
		} 

	}

	/// <summary>
	/// Leaves the panels in the same state as back_to_CarSelection.
	/// </summary>
	public void begin_to_play ()
	{
		MainMenuPanal.SetActive (false);
		LevelSelectionPanal.SetActive (false);
		VehSelectionPanal.SetActive (true);
		Cars.SetActive (true);
	}

	public void level_selection ()
	{
		
	}

	public void car_selection ()
	{
		
	}

	public void select ()
	{
		
	}

	/// <summary>
	/// The product ID is picked from whichever model Update has made active; with carID 0 neither
	/// is active and nothing is bought.
	/// </summary>
	public void unlock_vehicle ()
	{
		if (vehicle [1].activeSelf) {
			handlerIAPItem ("truck_trans_driving_truck1");
		}

		if (vehicle [2].activeSelf) {
			handlerIAPItem ("truck_trans_driving_truck2");
		}

	}

	public void select_vehicle ()
	{
		
	}

	public void back_to_MM ()
	{
	}

	/// <summary>
	/// Each LevelN method shows the loading overlay and then loads its scene by name, so that scene
	/// name must be in the build.
	/// </summary>
	public void Level1 ()
	{
		loading.SetActive (true);
		Application.LoadLevel ("Level1");
	}

	public void Level2 ()
	{
		
		loading.SetActive (true);
		Application.LoadLevel ("Level2");
	}

	public void Level3 ()
	{
		
		loading.SetActive (true);
		Application.LoadLevel ("Level3");

	}

	public void Level4 ()
	{
		
		loading.SetActive (true);
		Application.LoadLevel ("Level4");

	}

	public void Level5 ()
	{
		
		loading.SetActive (true);
		Application.LoadLevel ("Level5");
	}

	public void Level6 ()
	{
		
		loading.SetActive (true);
		Application.LoadLevel ("Level6");
	}

	public void Level7 ()
	{
		
		loading.SetActive (true);
		Application.LoadLevel ("Level7");

	}

	public void Level8 ()
	{
		
		loading.SetActive (true);
		Application.LoadLevel ("Level8");

	}

	public void Level9 ()
	{
		
		loading.SetActive (true);
		Application.LoadLevel ("Level9");

	}

	public void Level10 ()
	{
		
		loading.SetActive (true);
		Application.LoadLevel ("Level10");
	}

	public void Level11 ()
	{
		
		loading.SetActive (true);
		Application.LoadLevel ("Level11");
	}

	public void Level12 ()
	{
		
		loading.SetActive (true);
		Application.LoadLevel ("Level12");

	}

	public void Level13 ()
	{
		
		loading.SetActive (true);
		Application.LoadLevel ("Level13");

	}

	public void Level14 ()
	{
		
		loading.SetActive (true);
		Application.LoadLevel ("Level14");

	}

	public void Level15 ()
	{
		
		loading.SetActive (true);
		Application.LoadLevel ("Level15");
	}

	//In- App 
	public void unlock_levels ()
	{
		handlerIAPItem ("truck_trans_driving_unlock_levels");

	}

	public void handlerIAPItem (string id)
	{
		// Passes this component as the IinAppPurchaseEvents receiver, so the result comes back to
		// PurchaseSuccessful with the product ID.
		AndroidInAppPurchases.PurchaseItem (id, this);
	}

	public void PurchaseSuccessful (string Id)
	{
		
		// Each product ID is checked separately; vehicle purchases write "vehicle2" or "vehicle3"
		// so Update keeps treating the car as owned on later frames.
		if (Id == "truck_trans_driving_unlock_levels") {
			
			// Assumes level holds at least 15 buttons.
			for (int i = 0; i < 15; i++) {
				level [i].GetComponent<Button> ().interactable = true;
			}
		}

		if (Id == "truck_trans_driving_truck1") {
			PlayerPrefs.SetInt ("vehicle2", 1);
			UnlockCarbutton.GetComponent<Button> ().interactable = false;
			LockedVehicleText.text = string.Empty;
			cashtxt.text = string.Empty;
		}

		if (Id == "truck_trans_driving_truck2") {
			PlayerPrefs.SetInt ("vehicle3", 1);
			UnlockCarbutton.GetComponent<Button> ().interactable = false;
			LockedVehicleText.text = string.Empty;
			cashtxt.text = string.Empty;
		}
	}

	public void next_vehicle ()
	{
		
		// No bounds here; Update hides prev at carID 0 and next at carID 2, which keeps the index
		// within 0 to 2.
		carID += 1;
	}

	public void prev_vehicle ()
	{
		carID -= 1;
	}

	public void back_to_CarSelection ()
	{
		MainMenuPanal.SetActive (false);
		LevelSelectionPanal.SetActive (false);
		VehSelectionPanal.SetActive (true);
		Cars.SetActive (true);
	}

	public void back_to_MM_from_V_selection ()
	{
		MainMenuPanal.SetActive (true);
		LevelSelectionPanal.SetActive (false);
		VehSelectionPanal.SetActive (false);
		Cars.SetActive (false);
	}

	/// <summary>
	/// Handles both paid vehicles: each block runs only for its carID and only while that car is
	/// unowned. With cash 12000 at carID 1, cash becomes 2000 and "vehicle2" and selectedCar 1 are
	/// saved; with too little cash the carousel is hidden and the dialogue shown.
	/// </summary>
	public void vehicle2Buy ()
	{
		if (PlayerPrefs.GetInt ("vehicle2") != 1) {


			if (carID == 1 && vehiclePrice <= PlayerPrefs.GetInt ("cash")) {
				Debug.Log ("Purchase Car 2");
				PlayerPrefs.SetInt ("selectedCar", 1);
				PlayerPrefs.SetInt ("vehicle2", 1);
				PlayerPrefs.SetInt ("cash", (PlayerPrefs.GetInt ("cash") - vehiclePrice));
				UnlockCarbutton.GetComponent<Button> ().interactable = false;
			} else if (carID == 1 && vehiclePrice > PlayerPrefs.GetInt ("cash")) {
				Debug.Log ("Not Enough Cash");


				// Set before hiding the buttons, so Update stops re-enabling them on the next
				// frame.
				ishideCarPrev_nextButtos = true;

				LockedVehicleText.text = string.Empty;
				prev_vehicle_button.SetActive (false);
				next_vehicle_button.SetActive (false);
				backBtn_v_selection.SetActive (false);
				SelectBtn.SetActive (false);
				UnlockCarbutton.SetActive (false);
				notEnoughCashDialogue.SetActive (true);
				Cars.SetActive (false);
			}
		}

		if (PlayerPrefs.GetInt ("vehicle3") != 1) {
			if (carID == 2 && vehiclePrice <= PlayerPrefs.GetInt ("cash")) {
				Debug.Log ("Purchase Car 3");
				PlayerPrefs.SetInt ("selectedCar", 2);
				PlayerPrefs.SetInt ("vehicle3", 1);
				PlayerPrefs.SetInt ("cash", (PlayerPrefs.GetInt ("cash") - vehiclePrice));
				UnlockCarbutton.GetComponent<Button> ().interactable = false;
			} else if (carID == 2 && vehiclePrice > PlayerPrefs.GetInt ("cash")) {
				Debug.Log ("Not Enough Cash");
				notEnoughCashDialogue.SetActive (true);


				ishideCarPrev_nextButtos = true;

				LockedVehicleText.text = string.Empty;
				backBtn_v_selection.SetActive (false);
				SelectBtn.SetActive (false);
				UnlockCarbutton.SetActive (false);
				prev_vehicle_button.SetActive (false);
				Cars.SetActive (false);
			}
		}
	}

	public void CarSelectClicked ()
	{
		// carID 0 is free, so it is saved and level selection opens at once; other IDs go through
		// vehicle2Buy first.
		if (carID == 0) {
			PlayerPrefs.SetInt ("selectedCar", carID);
			MainMenuPanal.SetActive (false);
			LevelSelectionPanal.SetActive (true);
			VehSelectionPanal.SetActive (false);
			Cars.SetActive (false);
		} else {
			Debug.Log ("vehicleBuy");
			vehicle2Buy ();
		}

		// Runs after vehicle2Buy in the same call, so a successful cash purchase also goes
		// straight to level selection.
		if (carID == 1 && PlayerPrefs.GetInt ("vehicle2") == 1) {
			UnlockCarbutton.GetComponent<Button> ().interactable = false;
			LockedVehicleText.text = string.Empty;
			cashtxt.text = string.Empty;
			PlayerPrefs.SetInt ("vehicle2", 1);
			PlayerPrefs.SetInt ("selectedCar", 1);
			MainMenuPanal.SetActive (false);
			LevelSelectionPanal.SetActive (true);
			VehSelectionPanal.SetActive (false);
			Cars.SetActive (false);

		}

		if (carID == 2 && PlayerPrefs.GetInt ("vehicle3") == 1) {
			UnlockCarbutton.GetComponent<Button> ().interactable = false;
			LockedVehicleText.text = string.Empty;
			cashtxt.text = string.Empty;
			PlayerPrefs.SetInt ("vehicle3", 1);
			PlayerPrefs.SetInt ("selectedCar", 2);
			MainMenuPanal.SetActive (false);
			LevelSelectionPanal.SetActive (true);
			VehSelectionPanal.SetActive (false);
			Cars.SetActive (false);
		}
	}

	/// <summary>
	/// Restores the carousel controls hidden by vehicle2Buy for the current car and clears the flag
	/// so Update manages the buttons again.
	/// </summary>
	public void okNotEnoughCashDialogueClicked ()
	{
		notEnoughCashDialogue.SetActive (false);
		Cars.SetActive (true);

		if (carID == 1) {
			backBtn_v_selection.SetActive (true);
			ishideCarPrev_nextButtos = false;
			LockedVehicleText.text = "LOCKED";
			prev_vehicle_button.SetActive (true);
			next_vehicle_button.SetActive (true);
			SelectBtn.SetActive (true);
			UnlockCarbutton.SetActive (true);
		}
		if (carID == 2) {
			backBtn_v_selection.SetActive (true);
			LockedVehicleText.text = "LOCKED";
			ishideCarPrev_nextButtos = false;
			prev_vehicle_button.SetActive (true);
			SelectBtn.SetActive (true);
			UnlockCarbutton.SetActive (true);
		}
	}

	IEnumerator loadScreenDisplay ()
	{
		loading.SetActive (true);
		// WaitForSeconds uses scaled time, so the overlay stays for 2 seconds at timeScale 1.
		yield return new WaitForSeconds (2.0f);
		loading.SetActive (false);
	}
}
