/*
 * Drives the in-game UI and the end of a level. PauseAction and Resume set Time.timeScale to 0 and
 * 1. The fail, time-up and complete paths reuse FailDialogue with different text, then coroutines
 * write "LevelEnd" to PlayerPrefs and load "LevelComplet". SwitchControls flips between character
 * and first-person control and announces the choice through the static Player_Updated_Info event.
 * The button handlers at the end toggle the settings, weather and ground bars. Awake needs
 * SwitchControl_Btn's object to carry a Button.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameController : MonoBehaviour 
{

	public GameObject Vehicle;
	public GameObject PauseDialogue;
	public GameObject MAinCanvas;
	public GameObject GeneralCanvas;
	public GameObject ObjectiveDialogue;
	public Button ObjectiveDialogue_Ok_Btn;
	public GameObject FailDialogue;
	
	public GameObject[] GeneralCanvas_Objects;
	public GameObject Jeep_Character;
	public Animation fade_Bg;
	public GameObject ThirdpersonPlayer_;
	public Image SwitchControl_Btn;
	/// <summary>
	/// Cached in Awake from the same object as SwitchControl_Btn; LevelCompleted disables both.
	/// </summary>
	Button SwitchControl_Btn_Btn;
	public GameObject PlayerControl_Btn;
	public MapCanvasController mini_map;
	/// <summary>
	/// Static, so it stays set across scene loads; nothing in this class sets it back to false.
	/// </summary>
	public static bool Level_End=false;				// for ending level after level completed
	public SurvivalLevelsManager All_Levels;
	public GameObject Cross_Hair_Obj;
	public AudioClip deathSound;
	/// <summary>
	/// SwitchControls flips it, and it is true after a switch to first-person.
	/// </summary>
	public bool Is_Character_Or_FPs;				// check active third person or first person
	public delegate void Player_Info(string ThirdpersonOrFpPlayer);
	/// <summary>
	/// Starts false, so the first Hide_Or_Display_Controlls call shows MAinCanvas.
	/// </summary>
	bool Controls_On_Off;
	int current_toturial_index;						// index for next tutorial
	[HideInInspector]
	public bool reloading_time;						// to stop clicking in loading time

	/// <summary>
	/// Static, so subscribers from any object receive "chrt" or "fps" each time SwitchControls
	/// runs.
	/// </summary>
	public static event Player_Info Player_Updated_Info;

	public GameObject []Vehicle_obj;
	public SurvivalLevelsManager slm;
	public GameObject weartherBar;
	public GameObject groundBar;
	public GameObject settingBar;

	/// <summary>
	/// Lets showButtonClick play the opening animation on the first click.
	/// </summary>
	bool firsttime;
	
void Awake()
	{
		
		EnableObjectiveOk_Btn(true);
		SwitchControl_Btn_Btn = SwitchControl_Btn.GetComponent<Button>();
		SwitchControl_Btn.enabled = true;
		SwitchControl_Btn_Btn.enabled = true;
	}

	void Start()
	{
		// GameObject.Find searches by name among active objects and overwrites any value set in
		// the inspector; if nothing is found, the later null checks skip the crosshair.
		Cross_Hair_Obj = GameObject.Find("Crosshair(Clone)");
		if(Cross_Hair_Obj)
		Cross_Hair_Obj.SetActive(false);



		foreach(GameObject obj in Vehicle_obj)
		{
			obj.SetActive(false);
		}

		firsttime = true;
	}

	void Update()
	{
		
    }

	public void Tutorial_Or_Objective_Dialogue()
	{
		// The first call, with the flag not yet 1, sets the flag and hides the dialogue. Later
		// calls show the objective and hide the main controls.
		if(PlayerPrefs.GetInt("tutorial1") == 1)
			{    
				ObjectiveDialogue.SetActive(true);
				MAinCanvas.SetActive(false);
				 
				 Debug.Log("tutorial");
		   }
			else
			{ 
				PlayerPrefs.SetInt("tutorial1",1);
				PlayerPrefs.Save();
				ObjectiveDialogue.SetActive(false);
			};
	}

	public void  Toturial_Ok_Butten()
	{
		ObjectiveDialogue.SetActive(true);
	}

	public void ObjectiveDialogueOk_Button_Click()
	{
		 ObjectiveDialogue.SetActive(false);
		 foreach(GameObject obj in GeneralCanvas_Objects)
		 {
			 obj.SetActive(true);
		 }
		 // SwitchControls flips the current flag, so the control mode after Ok depends on
		 // Is_Character_Or_FPs as set beforehand; with false, Ok switches to first-person.
		 SwitchControls();
		 FadeAnim();

	}

	public void LoadHome()
	{
		// PauseAction sets timeScale to 0, and the value carries into the next scene, so it is
		// reset before loading.
		Time.timeScale = 1;
		SceneManager.LoadScene("Home");
	}

	// Refreshing -> reload the same level back
	public void Refresh()
	{
		Time.timeScale = 1;
		SceneManager.LoadScene("GamePlay");	
	}
	
	// Resume -> return from pause dialogue
	public void Resume()
	{
		Time.timeScale = 1;
		PauseDialogue.SetActive(false);
	}

	// Paused -> Pausing game and showing pause dialogue
	public void PauseAction()
	{
		Time.timeScale = 0;
		PauseDialogue.SetActive(true);

		AdNetwork.Game_Over_Pause_Ads();
	}

	// Hiding all controls
	public void HideAllControls()
	{
		MAinCanvas.SetActive(false);
		GeneralCanvas.SetActive(false);
	}

	// Level Failed -> executing when level failed
	public void LevelFailed()
	{
		HideAllControls();
		FailDialogue.SetActive(true);
		// Child 2 of the fail dialogue holds the message text.
		FailDialogue.transform.GetChild(2).GetComponent<Text>().text = "You Failed the Mission!!!";

		StartCoroutine(Delay());
		// Delay waits in scaled time, so this path relies on timeScale not being 0.
		Level_End = true;
	}

	public void LevelFailedWater()
	{
		// Unlike LevelFailed, this hides the mini map instead of GeneralCanvas and leaves
		// Level_End unchanged.
		MAinCanvas.SetActive(false);
		mini_map.gameObject.SetActive(false);
		FailDialogue.SetActive(true);
	
		FailDialogue.transform.GetChild(2).GetComponent<Text>().text = "You Missed the Target!!!";
		StartCoroutine(Delay());
	}

	public void LevelCompleted()
	{
		Level_End = true;
		 SwitchControl_Btn.gameObject.SetActive(false);
		 SwitchControl_Btn.enabled = false;
		 SwitchControl_Btn_Btn.enabled = false;
		 PlayerControl_Btn.SetActive(false);
		// Both mode branches hide child 3 of the current level's object; Level 5 uses
		// AllLevels[4].
		if(PlayerPrefs.GetInt("mode") == 1)
		{
			slm.AllLevels[PlayerPrefs.GetInt("Level")-1].gameObject.transform.GetChild(3).gameObject.SetActive(false);
			
		}
		else if(PlayerPrefs.GetInt("mode") == 2)
		{
			slm.AllLevels[PlayerPrefs.GetInt("Level")-1].gameObject.transform.GetChild(3).gameObject.SetActive(false);

		}

		StartCoroutine(LevelCompleteDelay());
	}

	// Time's Up -> Time's Up when Acquired Time is expired
	public void TimesUp()
	{
		MAinCanvas.SetActive(false);
		GeneralCanvas.SetActive(false);
		
		FailDialogue.SetActive(true);
		FailDialogue.transform.GetChild(2).GetComponent<Text>().text = "Time's Up";
		
		Level_End = true;
		StartCoroutine(Delay());
	}

	// Displaying Next Objective when required
	public void NextObjective_Message_Display()
	{
		ObjectiveDialogue.SetActive(true);
		ObjectiveDialogue.transform.GetChild(1).gameObject.SetActive(false);
		// Writes into child 1 of child 0, hides child 1 of the dialogue, and Delay_for_Message
		// closes the dialogue after 3 seconds.
		ObjectiveDialogue.transform.GetChild(0).transform.GetChild(1).GetComponent<Text>().text = "-> Drive Ambulance To Hospital!!!";

		StartCoroutine(Delay_for_Message());

	}

	// Hide_Or_Display_Controlls on touching to the screen
	public void Hide_Or_Display_Controlls()
	{
		if(Controls_On_Off)
		{
			MAinCanvas.SetActive(false);
			Controls_On_Off = false;
		}
		else
		{
			MAinCanvas.SetActive(true);
			Controls_On_Off = true;
		}
	}

	// SWitch Controls between Fps and character controls
	public void SwitchControls()
	{
		// The minimap is updated only when switching to first-person.
		if(Is_Character_Or_FPs)
		{
			Is_Character_Or_FPs = false;
			if(Player_Updated_Info != null)			// Notify subscribers of player info regarding controlling
				Player_Updated_Info("chrt");
			if(Cross_Hair_Obj)
			Cross_Hair_Obj.SetActive(false);
		}
		else
		{
			Is_Character_Or_FPs = true;

			// Update Map flag on the basis of players
			mini_map.UpdatePlayer_Transform("fps");
				if(Player_Updated_Info != null)		// Notify subscribers of player info regarding controlling
				Player_Updated_Info("fps");
				if(Cross_Hair_Obj)
			Cross_Hair_Obj.SetActive(true);
			Debug.Log("info"+ Player_Updated_Info);
		}
		
	}

	public void LevelPositions()
	{
		switch(PlayerPrefs.GetInt("Level"))
		{
			case 2:
			break;
			case 3:
			break;
			case 4:
			break;
			case 6:
			break;
			case 7:
			break;
			case 8:
			break;
			case 10:
			break;
			case 11:
			break;
			case 12:
			break;
			case 13:
			break;
			case 14:
			break;
			case 16:
			break;
			case 17:
			break;
			case 18:
			break;
			case 19:
			break;
			case 20:
			break;
		}
	}

	// Making fade animation on first UI 
	public void FadeAnim()
	{
		fade_Bg.gameObject.SetActive(true);
		fade_Bg.Play();
	}

	// to Enable or Disable Ok Button between Transition to First UI
	public void EnableObjectiveOk_Btn(bool val)
	{
		ObjectiveDialogue_Ok_Btn.interactable = val;
	}

	public void Character_Death()
	{
		ThirdpersonPlayer_.GetComponent<Animator>().SetTrigger("die");
		HideAllControls();

		// The sound plays only if both the clip and an AudioSource on All_Levels exist.
		if(deathSound && All_Levels.GetComponent<AudioSource>())
			All_Levels.GetComponent<AudioSource>().PlayOneShot(deathSound);

		// After 4 seconds LevelFailed runs, and its Delay adds 2 more, so the scene changes about
		// 6 seconds after death.
		StartCoroutine(Delay_for_Character_Death());
	}
	 
	IEnumerator Delay_for_Character_Death()
	{
		yield return new WaitForSeconds(4f);
		LevelFailed();
	}

	IEnumerator Delay_for_Message()
	{
		yield return new WaitForSeconds(3);
		ObjectiveDialogue.SetActive(false);
	}

	/// <summary>
	/// Marks the result as "GameOver" for the LevelComplet scene before loading it.
	/// </summary>
	IEnumerator Delay()
	{
		yield return new WaitForSeconds(2);
		PlayerPrefs.SetString("LevelEnd","GameOver"); 
		PlayerPrefs.Save();
		SceneManager.LoadScene("LevelComplet");
	}

	/// <summary>
	/// Waits 2 + 2 + 3 = 7 seconds in total. It freezes the vehicle's Rigidbody, shows "Mission
	/// Completed!!!", saves "complete" and adds 200 coins just before the load.
	/// </summary>
	IEnumerator LevelCompleteDelay()
	{
		yield return new WaitForSeconds(2);
		
		if(PlayerPrefs.GetInt("mode") == 1)
		{
		Vehicle.transform.GetChild(PlayerPrefs.GetInt("SelectedCArs")).GetComponent<Rigidbody>().isKinematic = true;
		}
		else if(PlayerPrefs.GetInt("mode") == 2)
		{
		// In mode 2 the saved index is shifted by 4, so a saved 3 freezes child 7.
		Vehicle.transform.GetChild(PlayerPrefs.GetInt("SelectedCArs")+4).GetComponent<Rigidbody>().isKinematic = true;
		}
		
		MAinCanvas.SetActive(false);
		foreach(GameObject obj in GeneralCanvas_Objects)
		{
			obj.SetActive(false);
		}
		yield return new WaitForSeconds(2);
		FailDialogue.SetActive(true);
		FailDialogue.transform.GetChild(2).GetComponent<Text>().text = "Mission Completed!!!";
		
		PlayerPrefs.SetString("LevelEnd","complete");
		PlayerPrefs.Save();
		yield return new WaitForSeconds(3);
		PlayerPrefs.SetFloat("TotalCoins",PlayerPrefs.GetFloat("TotalCoins") + 200);
		SceneManager.LoadScene("LevelComplet");
		
	}
	public void weartherButtonClick()
	{
		// activeInHierarchy is also false when a parent is inactive; in that case this branch
		// activates the bar.
		if(weartherBar.activeInHierarchy)
		{
			weartherBar.SetActive(false);
		}else
		{
		weartherBar.SetActive(true);
		}
	}
	public void groundButtonClick()
	{
		if(groundBar.activeInHierarchy)
		{
			groundBar.SetActive(false);
		}else
		{
		groundBar.SetActive(true);
		}
	}

	/// <summary>
	/// Closes both bars, then plays the opening animation on the first click. After that, the speed
	/// stored on "SettingBar Animation" records the state: 1 plays "SettingBar1 Animation" and
	/// stores -1, and -1 plays "SettingBar Animation" and stores 1.
	/// </summary>
	public void showButtonClick()
	{
		groundBar.SetActive(false);
		weartherBar.SetActive(false);
		if(firsttime)
		{
		    settingBar.GetComponent<Animation>().Play ("SettingBar Animation");
			settingBar.GetComponent<Animation> ()["SettingBar Animation"].speed = 1f;
					firsttime = false;
		}
		else{
			if (settingBar.GetComponent<Animation> ()["SettingBar Animation"].speed == 1f)
			{
				settingBar.GetComponent<Animation> ().Play ("SettingBar1 Animation");
				settingBar.GetComponent<Animation> ()["SettingBar Animation"].speed = -1f;
			}
			else if (settingBar.GetComponent<Animation> ()["SettingBar Animation"].speed == -1f)
			{
				settingBar.GetComponent<Animation> ().Play ("SettingBar Animation");
				settingBar.GetComponent<Animation> ()["SettingBar Animation"].speed = 1f;
			}		
			}
	}
}
