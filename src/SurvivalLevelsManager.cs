/*
 * Sets up a survival level from saved settings and handles the player getting into and out of the
 * chosen vehicle. ActivateLevels runs on Start: it reads the mode, selected car and level, enables
 * one vehicle child and binds the dashboard to it. It then enables that level's object and moves
 * the player and the vehicle container to the level's spawn points. GetIn and GetOut forward to
 * the enter/exit component found during activation, so activation must run first.
 */
using UnityEngine;
using UnityEngine.UI;

public delegate void ObjectiveType_dele(string name);

public class SurvivalLevelsManager : MonoBehaviour
{
    public GameObject[] AllLevels;
    public GameController game_Controller;
    public Text ObjectiveDialogue_text;
    public Animation fade_Anim;
    private Levels_Objectives levels_objectives_obj;
    public AudioSource audio_;
    public RectTransform Quest_Bg;
    public Text Objective_Text;

    public GameObject vehicle;
    public GameObject player;
    public GameObject playerCamera;
    /// <summary>
    /// Assigned in ActivateLevels; a mode other than 1 or 2 leaves this and exit unset.
    /// </summary>
    private GameObject Active_vehicle;

    private RCCEnterExitCar exit;

    public static event ObjectiveType_dele ObjectiveType_Name_Event;

    public GameObject Tutorial;


    // Use this for initialization
    void Start()
    {
        ActivateLevels();
    }

    public void ActivateLevels()
    {
        Debug.Log(PlayerPrefs.GetInt("Level"));
        if (PlayerPrefs.GetInt("mode") == 1)
        {
            // Mode 1 uses SelectedCArs as the child index directly, while mode 2 adds 4, so
            // SelectedCArs 2 picks child 2 in mode 1 and child 6 in mode 2.
            vehicle.transform.GetChild(PlayerPrefs.GetInt("SelectedCArs")).gameObject.SetActive(true);
            Active_vehicle = vehicle.transform.GetChild(PlayerPrefs.GetInt("SelectedCArs")).gameObject;
            exit = Active_vehicle.GetComponent<RCCEnterExitCar>();
        }
        else if (PlayerPrefs.GetInt("mode") == 2)
        {
            vehicle.transform.GetChild(PlayerPrefs.GetInt("SelectedCArs") + 4).gameObject.SetActive(true);
            Active_vehicle = vehicle.transform.GetChild(PlayerPrefs.GetInt("SelectedCArs") + 4).gameObject;
            exit = Active_vehicle.GetComponent<RCCEnterExitCar>();
        }

        // The dashboard is bound to the vehicle activated above.
        player.GetComponent<Vehicle_Shift>().Vehicle_Object[0].GetComponent<RCC_DashboardInputs>().currentCarController = Active_vehicle.GetComponent<RCC_CarControllerV3>();

        // The saved level is 1-based: level 1 enables AllLevels[0]. Child 0 of the level object
        // gives the player's spawn pose.
        AllLevels[PlayerPrefs.GetInt("Level") - 1].gameObject.SetActive(true);
        player.transform.position = AllLevels[PlayerPrefs.GetInt("Level") - 1].gameObject.transform.GetChild(0).position;
        player.transform.rotation = AllLevels[PlayerPrefs.GetInt("Level") - 1].gameObject.transform.GetChild(0).rotation;

        // Child 1 gives the vehicle spawn, applied to the whole vehicle container rather than only
        // the active child.
        vehicle.transform.position = AllLevels[PlayerPrefs.GetInt("Level") - 1].gameObject.transform.GetChild(1).position;
        vehicle.transform.rotation = AllLevels[PlayerPrefs.GetInt("Level") - 1].gameObject.transform.GetChild(1).rotation;
    }

    public void Level_wise_Targets(Levels_Objectives levels_Objects)
    {
        if (levels_Objects.Is_Tractor_Level1 || levels_Objects.Is_Tractor_Level2 || levels_Objects.Is_Tractor_Level3 || levels_Objects.Is_Tractor_Level4 ||
            levels_Objects.Is_Tractor_Level5 || levels_Objects.Is_Tractor_Level6 || levels_Objects.Is_Tractor_Level7 || levels_Objects.Is_Tractor_Level8 ||
            levels_Objects.Is_Tractor_Level9 || levels_Objects.Is_Tractor_Level10)
        {
            Objective_Text.GetComponent<Text>().text = "Find And Drive Truck!";
            Debug.Log("Tractor Survival");
        }

        // Checked after the tractor flags, so if both kinds of flag are set the jeep text is what
        // remains.
        if (levels_Objects.Is_Jeep_Level1 || levels_Objects.Is_Jeep_Level2 || levels_Objects.Is_Jeep_Level3 || levels_Objects.Is_Jeep_Level4 ||
            levels_Objects.Is_Jeep_Level5 || levels_Objects.Is_Jeep_Level6 || levels_Objects.Is_Jeep_Level7 || levels_Objects.Is_Jeep_Level8 ||
            levels_Objects.Is_Jeep_Level9 || levels_Objects.Is_Jeep_Level10)
        {
            Objective_Text.GetComponent<Text>().text = "Find And Drive Jeep!";
            Debug.Log("Jeep Survival");
        }

        levels_objectives_obj = levels_Objects;
        ObjectiveDialogue_text.text = levels_Objects.msg;
    }

    public void GetIn()
    {
        exit.GetIn();
        // The flag is written and saved on the first entry, so the tutorial shows once across
        // sessions.
        if (PlayerPrefs.GetInt("tutorial_cam1") != 1)
        {
            Tutorial.gameObject.SetActive(true);
            PlayerPrefs.SetInt("tutorial_cam1", 1);
            PlayerPrefs.Save();
        }

    }

    public void GetOut()
    {
        exit.GetOut();
    }

}
