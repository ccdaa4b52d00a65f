/*
 * Runs the level-select screen for the game mode stored under "mode". On Start, mode 1 uses the
 * "unlocking_tractor_pref" progress value and any other mode uses "unlocking_jeep_pref". A missing
 * value is seeded to 1, along with a starting "Level", and the value then sets how many level
 * buttons are unlocked. A level button stores its level in "Level" and loads "GamePlay", but only
 * if that level is within the progress for the current mode.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class MissionSelection : MonoBehaviour {
	public AudioClip clickSound;
	public GameObject loadingImage;
	RaycastHit hit;
	Ray myRay ;
	public GameObject[] Buttons;
    /// <summary>
    /// Count of unlocked levels for the current mode, filled in Start and passed to unlockLevels.
    /// </summary>
    public int unlocking_no;

    private int levelNum = 1;

	void Awake(){

	}

	void Start () {
        if (PlayerPrefs.GetInt("mode") == 1)
        {
            // GetInt returns 0 for a missing key, so 0 means the first visit to this mode's
            // levels.
            if (PlayerPrefs.GetInt("unlocking_tractor_pref") == 0)
            {
                PlayerPrefs.SetInt("unlocking_tractor_pref", 1);
                PlayerPrefs.SetInt("Level", 1);
                unlocking_no = PlayerPrefs.GetInt("unlocking_tractor_pref");
            }
            else
            {
                unlocking_no = PlayerPrefs.GetInt("unlocking_tractor_pref");
            }

        }
        else
        {
            if (PlayerPrefs.GetInt("unlocking_jeep_pref") == 0)
            {
                PlayerPrefs.SetInt("unlocking_jeep_pref", 1);
                // Mode 2 levels are numbered from 11, so the first one stored here is 11, not 1.
                PlayerPrefs.SetInt("Level", 11);
                unlocking_no = PlayerPrefs.GetInt("unlocking_jeep_pref");
            }
            else
            {
                unlocking_no = PlayerPrefs.GetInt("unlocking_jeep_pref");
            }

        }

		// Needs Buttons to hold at least unlocking_no entries, or indexing throws.
		unlockLevels (unlocking_no);

        Debug.Log("mode on level is"+ PlayerPrefs.GetInt("mode"));
    }

	public void Back_Butten(){

		SceneManager.LoadScene("ModeSelection");
	}

	/// <summary>
	/// btn is the level number. In mode 2 it is shifted down by 10 before comparing: with jeep
	/// progress 3, btn 13 passes (3 &gt;= 3) and btn 14 does nothing.
	/// </summary>
	public void myBtnUpFunctions(int btn){

        if(PlayerPrefs.GetInt("unlocking_tractor_pref") >= btn  && PlayerPrefs.GetInt("mode") == 1)
        {
            Debug.Log("ffffff");
            PlayerPrefs.SetInt("Level", btn);
            PlayerPrefs.Save();

           loadingImage.SetActive(true);
            SceneManager.LoadScene("GamePlay");

            Debug.Log("Button---Level_No." + btn);
        }
        else
        {
            if(PlayerPrefs.GetInt("unlocking_jeep_pref") >= (btn - 10) && PlayerPrefs.GetInt("mode") == 2)
            {
                Debug.Log("ffffff");
                PlayerPrefs.SetInt("Level", btn);
                PlayerPrefs.Save();

                loadingImage.SetActive(true);
                SceneManager.LoadScene("GamePlay");

                Debug.Log("Button---Level_No." + PlayerPrefs.GetInt("Level"));
            }
        }
	}
	private void myBtnDownFunctions(RaycastHit mhit){
	}
	private void levelSelect(int level){
		// Only stores level + 1 (4 becomes 5) and logs it.
		levelNum = level + 1;
		Debug.Log("(levelSelect)Level Number "+levelNum+" is Clicked ");
	}
	private void unlockLevels(int num)
	{
		// Hides the first child of Buttons[0] to Buttons[num-1]. For example, num 3 affects
		// buttons 0, 1 and 2, and num 0 affects none.
		for(int a=0;a<num;a++)
        {
            Buttons[a].transform.GetChild(0).gameObject.SetActive(false);
        }
	}

    public void BackButton_OnClickListener()
    {
        loadingImage.SetActive(true);
        SceneManager.LoadScene("MAinMenu");

    }
}
