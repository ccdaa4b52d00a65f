/*
 * Switches the player between walking and driving, and points them to the current level's
 * destination. Standing in a trigger tagged "Vehicle" shows the enter button for the saved mode,
 * and leaving it hides the button. Control_Shift toggles between the character objects and the
 * vehicle objects. On the first entry into a vehicle, MapON_Off finds the scene's
 * Levels_Objectives and lights one arrow in Arrow_Object for the active level flag. Level_Targets
 * applies a coarser mapping for a caller that passes the objectives object in. The static
 * VehicleNo records the last vehicle entered and is shared by every instance.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Vehicle_Shift : MonoBehaviour
{
	/// <summary>
	/// Set from the saved mode on each Control_Shift call: 1 gives "Tractor" and 2 gives "Jeep".
	/// Any other mode keeps the previous value, which is null at first.
	/// </summary>
	private string Name_Value;
	public GameObject Control_Switch;
	public GameObject Player_Switch_;
	public GameObject Jeep_Switch;


	// For Vehicle
	public static int VehicleNo;
	public GameObject level_manger;

	public GameObject[] Vehicle_Object;
	public GameObject[] charcter_object;
	/// <summary>
	/// True while the player is in a vehicle; Control_Shift reads it to choose between entering and
	/// exiting, then flips it.
	/// </summary>
	public bool Is_Player_Or_Vehicle;

	public GameObject Vehicle_;
	public GameObject ThirdPerson_;
	public GameObject Red_;
	public GameObject Blue_;
	public GameObject Bus_;

	/// <summary>
	/// Lets Control_Shift call MapON_Off only on the first entry; exiting never resets it, so later
	/// entries leave the arrows and objective text as they are.
	/// </summary>
	private bool map_activeness = true;
	private bool getIn = true;

	public GameObject[] Arrow_Object; 
	/// <summary>
	/// Index last passed to Arrow_Object_On_Off; it is public but hidden from the Inspector.
	/// </summary>
	[HideInInspector] public int active_Index;
	/// <summary>
	/// Cached by MapON_Off; when no Levels_Objectives is found, the earlier reference is kept.
	/// </summary>
	private Levels_Objectives levels_objectives_obj;
	public Text Objective_Text;

	private void Awake()
	{
		
	}
    // Use this for initialization
    void Start()
	{
	}
	/// <summary>
	/// Fires on every physics step while overlapping, so the button is shown again each step. Mode
	/// 1 shows Control_Switch, mode 2 shows Jeep_Switch, and other modes show neither.
	/// </summary>
	private void OnTriggerStay(Collider other)
	{
		if (other.gameObject.CompareTag("Vehicle"))
		{
			if (getIn == true)
			{
				if (PlayerPrefs.GetInt("mode") == 1)                // For Adventure Mode
				{
					Control_Switch.SetActive(true);
				}
				else if (PlayerPrefs.GetInt("mode") == 2)
				{
					Jeep_Switch.SetActive(true);
				}

				Debug.Log("Go head1");
			}
		}
	}
	/// <summary>
	/// Hides both enter buttons regardless of mode, since either may be the one that was shown.
	/// </summary>
	private void OnTriggerExit(Collider other)
	{
		if (other.gameObject.CompareTag("Vehicle"))
		{
			Control_Switch.SetActive(false);
			Jeep_Switch.SetActive(false);
		}
	}

	private void OnCollisionStay(Collision Stay)
	{
		if (Stay.gameObject.CompareTag("Vehicle"))
		{
			if (getIn == true)
			{
			}
		}
	}

	public void Control_Shift()
	{
		if (PlayerPrefs.GetInt("mode") == 1)
		{
			Name_Value = "Tractor";
		}
		else if (PlayerPrefs.GetInt("mode") == 2)
		{
			Name_Value = "Jeep";
		}

		// false means on foot, so this branch enters the vehicle chosen by the mode; with neither
		// mode set, Name_Value matches no case and nothing changes.
		if (Is_Player_Or_Vehicle == false)
		{
			switch (Name_Value)
			{
				case "Tractor":
					// VehicleNo is static, so the choice outlives this instance and decides which
					// arrow group MapON_Off uses.
					VehicleNo = 0;
					Control_Switch.SetActive(false);
					Player_Switch_.SetActive(true);
					ThirdPerson_.SetActive(false);

					// Characters are hidden and vehicle objects shown, handing control from the
					// walking player to the tractor.
					foreach (GameObject go in charcter_object)
					{
						go.SetActive(false);
					}
					foreach (GameObject go in Vehicle_Object)
					{
						go.SetActive(true);
					}
				  Is_Player_Or_Vehicle = true;
				   if(map_activeness == true)
					{
						MapON_Off();
						map_activeness = false;
					}
					Debug.Log("Vehicel selection");
					break;
				case "Jeep":
					// Unlike the tractor case, this leaves Vehicle_Object untouched and hides
					// Jeep_Switch instead of Control_Switch.
					VehicleNo = 1;
					Jeep_Switch.SetActive(false);
					Player_Switch_.SetActive(true);
					ThirdPerson_.SetActive(false);

					foreach (GameObject go in charcter_object)
					{
						go.SetActive(false);
					}
					Is_Player_Or_Vehicle = true;
					if (map_activeness == true)
					{
						MapON_Off();
						map_activeness = false;
					}
					Debug.Log("Vehicel selection");
					break;

				case "Bus":
					VehicleNo = 2;
					Control_Switch.SetActive(false);
					Player_Switch_.SetActive(true);
					ThirdPerson_.SetActive(false);

					foreach (GameObject go in charcter_object)
					{
						go.SetActive(false);
					}
					foreach (GameObject go in Vehicle_Object)
					{
						go.SetActive(true);
					}

					Is_Player_Or_Vehicle = true;
					foreach (Transform child in Vehicle_.transform)
					{
						if (child.gameObject.name.Equals(Name_Value))
						{
							ThirdPerson_.transform.parent = Bus_.gameObject.transform;
							ThirdPerson_.transform.position = Bus_.gameObject.transform.GetChild(0).transform.position;
							ThirdPerson_.transform.localRotation = Bus_.gameObject.transform.localRotation;
						}
					}
				  

					if (map_activeness == true)
					{
						MapON_Off();
						map_activeness = false;
					}
						break;


			}
		}
		else
		{
			// Exiting reverses the entry: the third-person player and characters come back, every
			// vehicle object is hidden, and the exit button is removed.
			ThirdPerson_.SetActive(true);
			foreach (GameObject go in charcter_object)
			{
				go.SetActive(true);
			}
			foreach (GameObject go in Vehicle_Object)
			{
				go.SetActive(false);
			}
			Is_Player_Or_Vehicle = false;
			Player_Switch_.SetActive(false);
			Debug.Log("Vehicel No selection");
		}
	}

	public void MapON_Off()
	{
		if (FindObjectOfType<Levels_Objectives>())
		{
			levels_objectives_obj = FindObjectOfType<Levels_Objectives>();
		}
		Debug.Log(levels_objectives_obj + ".........");
		Debug.Log(VehicleNo + "......");
		// Jeep level N lights arrow N + 9, so Is_Jeep_Level3 shows arrow 12. Each flag has its own
		// if, and each Arrow_Object_On_Off call turns the other arrows off. When several flags are
		// true, the highest level's arrow stays lit.
		if (VehicleNo == 1)
		{
			if (levels_objectives_obj.Is_Jeep_Level1 == true)
			{
			
						Arrow_Object_On_Off(10);
						// Every level sets the same objective text; only the arrow differs.
						Objective_Text.GetComponent<Text>().text = ("Go To Destination In Time!");
						Debug.Log("Jeep Level11 objective");
			}
			if (levels_objectives_obj.Is_Jeep_Level2 == true)
			{
				Debug.Log("Entering");
						Arrow_Object_On_Off(11);
						Objective_Text.GetComponent<Text>().text = ("Go To Destination In Time!");
						Debug.Log("Jeep Level12 objective");
			}
			if (levels_objectives_obj.Is_Jeep_Level3 == true)
			{
						Arrow_Object_On_Off(12);
						Objective_Text.GetComponent<Text>().text = ("Go To Destination In Time!");
						Debug.Log("Jeep Level13 objective");
			}
			if (levels_objectives_obj.Is_Jeep_Level4 == true)
			{
						Arrow_Object_On_Off(13);
						Objective_Text.GetComponent<Text>().text = ("Go To Destination In Time!");
						Debug.Log("Jeep Level14 objective");
			}
			if (levels_objectives_obj.Is_Jeep_Level5 == true)
			{
						Arrow_Object_On_Off(14);
						Objective_Text.GetComponent<Text>().text = ("Go To Destination In Time!");
						Debug.Log("Jeep Level15 objective");
			}
			if (levels_objectives_obj.Is_Jeep_Level6 == true)
			{
						Arrow_Object_On_Off(15);
						Objective_Text.GetComponent<Text>().text = ("Go To Destination In Time!");
						Debug.Log("Jeep Level16 objective");
			}
			if (levels_objectives_obj.Is_Jeep_Level7 == true)
			{
						Arrow_Object_On_Off(16);
						Objective_Text.GetComponent<Text>().text = ("Go To Destination In Time!");
						Debug.Log("Jeep Level17 objective");
			}
			if (levels_objectives_obj.Is_Jeep_Level8 == true)
			{
						Arrow_Object_On_Off(17);
						Objective_Text.GetComponent<Text>().text = ("Go To Destination In Time!");
						Debug.Log("Jeep Level18 objective");
			}
			if (levels_objectives_obj.Is_Jeep_Level9 == true)
			{
						Arrow_Object_On_Off(18);
						Objective_Text.GetComponent<Text>().text = ("Go To Destination In Time!");
						Debug.Log("Jeep Level19 objective");
			}
			if (levels_objectives_obj.Is_Jeep_Level10 == true)
			{
						Arrow_Object_On_Off(19);
						Objective_Text.GetComponent<Text>().text = ("Go To Destination In Time!");
						Debug.Log("Jeep Level20 objective");
			}
		}
		// Tractor level N lights arrow N - 1, so Is_Tractor_Level1 shows arrow 0; an index past
		// the end of Arrow_Object leaves every arrow off.
		if (VehicleNo == 0)
		{
			if (levels_objectives_obj.Is_Tractor_Level1 == true)
			{
				
						Arrow_Object_On_Off(0);
						Objective_Text.GetComponent<Text>().text = ("Go To Destination In Time!");
						Debug.Log("Tractor Level1 objective");
			}
			if (levels_objectives_obj.Is_Tractor_Level2 == true)
			{
				
						Arrow_Object_On_Off(1);
						Objective_Text.GetComponent<Text>().text = ("Go To Destination In Time!");
						Debug.Log("Tractor Level2 objective");
			}
			if (levels_objectives_obj.Is_Tractor_Level3 == true)
			{
				
						Arrow_Object_On_Off(2);
						Objective_Text.GetComponent<Text>().text = ("Go To Destination In Time!");
						Debug.Log("Tractor Level3 objective");
			}
			if (levels_objectives_obj.Is_Tractor_Level4 == true)
			{
				
						Arrow_Object_On_Off(3);
						Objective_Text.GetComponent<Text>().text = ("Go To Destination In Time!");
						Debug.Log("Tractor Level4 objective");
			}
			if (levels_objectives_obj.Is_Tractor_Level5 == true)
			{
				
						Arrow_Object_On_Off(4);
						Objective_Text.GetComponent<Text>().text = ("Go To Destination In Time!");
						Debug.Log("Tractor Level5 objective");
			}
			if (levels_objectives_obj.Is_Tractor_Level6 == true)
			{
				
						Arrow_Object_On_Off(5);
						Objective_Text.GetComponent<Text>().text = ("Go To Destination In Time!");
						Debug.Log("Tractor Level6 objective");
			}
			if (levels_objectives_obj.Is_Tractor_Level7 == true)
			{
				
						Arrow_Object_On_Off(6);
						Objective_Text.GetComponent<Text>().text = ("Go To Destination In Time!");
						Debug.Log("Tractor Level7 objective");
			}
			if (levels_objectives_obj.Is_Tractor_Level8 == true)
			{
				
						Arrow_Object_On_Off(7);
						Objective_Text.GetComponent<Text>().text = ("Go To Destination In Time!");
						Debug.Log("Tractor Level8 objective");
			}
			if (levels_objectives_obj.Is_Tractor_Level9 == true)
			{
				
						Arrow_Object_On_Off(8);
						Objective_Text.GetComponent<Text>().text = ("Go To Destination In Time!");
						Debug.Log("Tractor Level9 objective");
			}
			if (levels_objectives_obj.Is_Tractor_Level10 == true)
			{
				
						Arrow_Object_On_Off(9);
						Objective_Text.GetComponent<Text>().text = ("Go To Destination In Time!");
						Debug.Log("Tractor Level10 objective");
			}
		}
				
	}
	/// <summary>
	/// Activates only the arrow at index; an index outside the array turns every arrow off.
	/// </summary>
	public	void Arrow_Object_On_Off(int index)
	{
			// Kept so active_Index reflects the arrow now shown, or an unmatched index when none
			// is shown.
			active_Index = index;

			for (int i = 0; i < Arrow_Object.Length; i++)
			{
				// Every element must be assigned, since each one is touched on every call.
				Arrow_Object[i].SetActive(i == active_Index);
			}
	}
	/// <summary>
	/// Uses a coarser map than MapON_Off: tractor levels 1–5 and jeep level 1 light arrow 0, jeep
	/// levels 3–5 light arrow 1, and jeep level 2 changes nothing. As in MapON_Off, the last true
	/// flag decides the final arrow.
	/// </summary>
	public void Level_Targets(Levels_Objectives levels_Objects_Shifting)
	{
		/*Tractor's Level Cases*/
		if (levels_Objects_Shifting.Is_Tractor_Level1 == true)
		{
			Debug.Log("WOW Level1 tractor");
			Arrow_Object_On_Off(0);
		}
		if (levels_Objects_Shifting.Is_Tractor_Level2 == true)
		{
			Debug.Log("WOW Level2 tractor");
			Arrow_Object_On_Off(0);
		}
		if (levels_Objects_Shifting.Is_Tractor_Level3 == true)
		{
			Debug.Log("WOW Level3 tractor");
			Arrow_Object_On_Off(0);
		}
		if (levels_Objects_Shifting.Is_Tractor_Level4 == true)
		{
			Debug.Log("WOW Level4 tractor");
			Arrow_Object_On_Off(0);
		}
		if (levels_Objects_Shifting.Is_Tractor_Level5 == true)
		{
			Debug.Log("WOW Level5 tractor");
			Arrow_Object_On_Off(0);
		}

		/*Jeep's Level Cases*/
		if (levels_Objects_Shifting.Is_Jeep_Level1 == true)
		{
			Debug.Log("WOW Level1 jeeb2");
			Arrow_Object_On_Off(0);
		}
		if (levels_Objects_Shifting.Is_Jeep_Level2 == true)
		{
			Debug.Log("WOW Level7 jeeb2");
		}
		if (levels_Objects_Shifting.Is_Jeep_Level3 == true)
		{
			Debug.Log("WOW Level8 jeeb2");
			Arrow_Object_On_Off(1);
		}
		if (levels_Objects_Shifting.Is_Jeep_Level4 == true)
		{
			Debug.Log("WOW Level9 jeeb2");
			Arrow_Object_On_Off(1);
		}
		if (levels_Objects_Shifting.Is_Jeep_Level5 == true)
		{
			Debug.Log("WOW Level10 jeeb2");
			Arrow_Object_On_Off(1);
		}
	}
}
