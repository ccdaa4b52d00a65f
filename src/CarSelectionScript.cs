/*
 * Runs a vehicle-selection screen. Start narrows All_Items and Item_Buttons to the set for the
 * saved "mode": the last four entries for mode 1 and the first six for mode 2. SelectNext and
 * SelectPrev then step Current_Item_Index one place through that set, showing only the current
 * vehicle and its button's parent and hiding the arrow button at each end. PlayBtn either saves
 * the choice and loads a level-selection scene after a half-second coroutine, or passes the click
 * to the locked item's button. The other public methods load scenes directly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CarSelectionScript : MonoBehaviour 
{

	/// <summary>
	/// Static, so the value survives scene loads; only Goes_Career_Mode sets it, and only to true.
	/// </summary>
	public static bool UseAccel;
	/// <summary>
	/// Static like UseAccel; set to true only by Goes_Free_Mode.
	/// </summary>
	public static bool UseSteerr;
	/// <summary>
	/// Kept in step with Item_Buttons by index, and Start needs at least ten entries in both, since
	/// mode 1 reads indices 6 to 9 and mode 2 hides 6 to 9.
	/// </summary>
	public GameObject[] All_Items;					// vehicles
	/// <summary>
	/// Position in the narrowed arrays, not the original ones; the bounds checks in SelectNext and
	/// SelectPrev keep it within 0 to Length-1.
	/// </summary>
	int Current_Item_Index;

	public GameObject Loading_image;
	/// <summary>
	/// PlayBtn reads each entry's Item_Status to decide whether the vehicle can be played; the
	/// selection code shows and hides each button's parent object, not the button itself.
	/// </summary>
	public Items_[] Item_Buttons;

	
	public GameObject UnlockDialogue;
	public GameObject WatchVideo_Dialogue;
	public GameObject NoVideo_Dialogue;

	public AudioClip ClickSound;
	public Button Forward_Btn;
	public Button Reverse_Btn;

	public OrbitCamera orbit_camera;
	public Transform Temp_view;
	void Awake()
	{
		

	}

	void Start() 
	{
 
       Current_Item_Index = 0;
	   // The index starts at 0, so there is nothing to step back to.
	   Reverse_Btn.gameObject.SetActive(false);

	   if(PlayerPrefs.GetInt("mode") == 1)
	   {
	   		// Mode 1 copies entries 6 to 9 into new four-element arrays, so tempAllItems[0] is the
	   		// original All_Items[6].
	   		GameObject[] tempAllItems = new GameObject[4];
	   		Items_[] tempItems = new Items_[4];
	   		 
	   		for(int i = 0; i < 4; i++)
	   		{
	   			tempAllItems[i] = All_Items[(i+6)];
	   			tempItems[i] = Item_Buttons[(i+6)];
	   		}

	   		// Vehicles outside the kept set are hidden before the arrays are replaced, because
	   		// after the swap they can no longer be reached through All_Items.
	   		for(int i = 0; i < 6; i++)
	   		{
	   			All_Items[i].SetActive(false);
	   		}

	   		All_Items = tempAllItems;
	   		Item_Buttons = tempItems;

	   		// Shows element 0 so the visible vehicle matches Current_Item_Index.
	   		All_Items[0].gameObject.SetActive(true);
	   	
	   		Item_Buttons[0].gameObject.transform.parent.gameObject.SetActive(true);

	   		orbit_camera.distance = 30f;
	   		// Lowers the orbit target to y = -3.78 and keeps its x and z; the camera distance is
	   		// also set to 30 for this set.
	   		orbit_camera.target.transform.position = new Vector3(orbit_camera.target.transform.position.x,-3.78f,orbit_camera.target.transform.position.z);
	   }
	   else if(PlayerPrefs.GetInt("mode") == 2)
	   {
	   		// Mode 2 keeps the first six entries and hides entries 6 to 9. For any other mode
	   		// value, Start leaves both arrays as they were assigned.
	   		GameObject[] tempAllItems = new GameObject[6];
	   		Items_[] tempItems = new Items_[6];
	   		for(int i = 0; i < 6; i++)
	   		{
	   			tempAllItems[i] = All_Items[i];
	   			tempItems[i] = Item_Buttons[i];
	   		}
	   		for(int i = 6; i < 10; i++)
	   		{
	   			All_Items[i].SetActive(false);
	   		}

	   		All_Items = tempAllItems;
	   		Item_Buttons = tempItems;

	   		All_Items[0].gameObject.SetActive(true);
	   	
	   		Item_Buttons[0].gameObject.transform.parent.gameObject.SetActive(true);
	   }

	}


	public void SelectNext()
	{
		// On the last item the index stays put, but the dialogues are still closed, the sound
		// still plays and Forward still gets its half-second lockout.
		if( Current_Item_Index < ( All_Items.Length - 1 ) )
		{
			Current_Item_Index++;
			All_Items[ Current_Item_Index ].gameObject.SetActive( true );
			All_Items[ Current_Item_Index-1 ].gameObject.SetActive( false );
			Item_Buttons[Current_Item_Index].gameObject.transform.parent.gameObject.SetActive(true);
			Item_Buttons[Current_Item_Index-1].gameObject.transform.parent.gameObject.SetActive(false);
			Reverse_Btn.gameObject.SetActive(true);

			// Reaching the last index hides Forward; e.g. with four vehicles this happens when the
			// index goes from 2 to 3.
			if(Current_Item_Index == (All_Items.Length - 1))
			{
				Forward_Btn.gameObject.SetActive(false);
				Reverse_Btn.gameObject.SetActive(true);
			}


		}


		UnlockDialogue.SetActive(false);
		WatchVideo_Dialogue.SetActive(false);
		NoVideo_Dialogue.SetActive(false);
		Click_Sound();
		// Blocks Forward for half a second so quick repeated taps are throttled.
		StartCoroutine(delay(Forward_Btn));
		Debug.Log("current_Index"+Current_Item_Index);
	}
	public void SelectPrev()
	{
		if( Current_Item_Index > 0 )
		{
			Current_Item_Index--;
			All_Items[ Current_Item_Index ].gameObject.SetActive( true );
			All_Items[ Current_Item_Index+1 ].gameObject.SetActive( false );
			Item_Buttons[Current_Item_Index].gameObject.transform.parent.gameObject.SetActive(true);
			Item_Buttons[Current_Item_Index+1].gameObject.transform.parent.gameObject.SetActive(false);
			// Unlike SelectNext, the Reverse lockout only starts when the index actually moves.
			StartCoroutine(delay(Reverse_Btn));
			Forward_Btn.gameObject.SetActive(true);
			if(Current_Item_Index == 0)
			{
				Reverse_Btn.gameObject.SetActive(false);
				Forward_Btn.gameObject.SetActive(true);
			}
		}

		UnlockDialogue.SetActive(false);
		WatchVideo_Dialogue.SetActive(false);
		NoVideo_Dialogue.SetActive(false);
		Click_Sound();
		Debug.Log("current_Index"+Current_Item_Index);
	}

	/// <summary>
	/// Turns the button off, waits 0.5 s of scaled game time and turns it back on.
	/// </summary>
	IEnumerator delay(Button obj)
	{
		obj.interactable = false;
		yield return new WaitForSeconds(0.5f);
		obj.interactable = true;
	}

	public void PlayBtn()
	{
		// Item_Status decides whether the current vehicle can be played or must go through its
		// button's unlock flow.
		if(Item_Buttons[Current_Item_Index].Item_Status)
		{
			PlayerPrefs.SetString("SelectedCArs",All_Items[Current_Item_Index].gameObject.name);
			// Stores the position within the narrowed array, so choosing the original All_Items[7]
			// in mode 1 saves 1. GameController.LevelCompleteDelay reads this value as a child
			// index.
			PlayerPrefs.SetInt("SelectedCArs",Current_Item_Index);
			PlayerPrefs.Save();

			Loading_image.SetActive(true);
			
			if(GetComponent<AudioSource>() != null)
			{
				GetComponent<AudioSource>().Stop();
			}
			Click_Sound();
			// Hides the selected vehicle's parent object before the scene changes.
			All_Items[ Current_Item_Index ].gameObject.transform.parent.gameObject.SetActive( false );
			Debug.Log("Current_Item_Index"+All_Items[ Current_Item_Index ].gameObject.name);
			StartCoroutine(delayLoadLEvel());
		}
		else
		{
			Debug.Log("Not Availabe");
			Item_Buttons[Current_Item_Index].Button_Click();
		}
	}

	/// <summary>
	/// Waits half a second, shows an interstitial, then picks a scene by mode. If the mode is
	/// neither 1 nor 2, no scene is loaded.
	/// </summary>
	IEnumerator delayLoadLEvel()
	{
		yield return new WaitForSeconds(0.5f);
		AdNetwork.showAdMobInterstitial();

		if(PlayerPrefs.GetInt("mode") == 1)
		{
			Debug.Log("mode is 1");
			SceneManager.LoadScene("LevelSelection3");
		}
		else if(PlayerPrefs.GetInt("mode") == 2)
		{
			Debug.Log("mode is 2");
			SceneManager.LoadScene("LevelSelection4");	
		}
	}

	public void Goes_Free_Mode()
	{
		// LoadScene takes effect at the end of the frame, so the lines after it still run.
		SceneManager.LoadScene("Levels");
		Loading_image.SetActive(true);
		UseSteerr = true;
	}
	
	public void Goes_Career_Mode()
	{
		UseAccel = true;
		SceneManager.LoadScene("Levels");
		Loading_image.SetActive(true);
	}
	public void Goes_Butten()
	{
		
		SceneManager.LoadScene("Levels");
		Loading_image.SetActive(true);
	}
	public void Back_Btn()
	{
		SceneManager.LoadScene("Home");
	}
	public void Click_Sound()
	{
		// Needs an AudioSource on the main camera.
		Camera.main.GetComponent<AudioSource>().PlayOneShot(ClickSound);
	}
}
