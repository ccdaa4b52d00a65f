/*
 * Handles the mode-choice screen. A button plays a click through the main camera, stores its
 * number in "mode", shows the loading image, and 0.1 seconds later loads the scene for that
 * number. Buttons 1 and 2 both open "CarChooseScene" and button 3 opens "LevelSelection4". Any
 * other number still stores the mode and shows the loading image but loads nothing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class ModeSelection : MonoBehaviour {
	public AudioClip clickSound;
	public GameObject loadingImage;
	RaycastHit hit;
	Ray myRay ;
	public GameObject[] Buttons;
    public int unlocking_no;

    private int levelNum = 1;

	void Awake(){

	}

	void Start () {

        if(PlayerPrefs.GetInt("mode") == 0)
        {
            PlayerPrefs.SetInt("mode", 1);
        }
        // Runs unconditionally after the check above, so "mode" is 2 when Start finishes,
        // whichever branch ran.
        PlayerPrefs.SetInt("mode", 2);
    }

	public void Back_Butten(){

		SceneManager.LoadScene("Home");
	}

	public void myBtnUpFunctions(int btn){

            // Requires the main camera to carry an AudioSource.
            Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);

        // Stored before the scene loads, so the next scene can read the chosen mode.
        PlayerPrefs.SetInt("mode",btn);

        loadingImage.SetActive(true);
        StartCoroutine(delay(btn));
       
    }

    IEnumerator delay(int btn)
    {
        // The short wait lets the loading image and click sound start before the scene change.
        yield return new WaitForSeconds(0.1f);

        if (btn == 1)
        {
            Debug.Log("mode is 1");
            SceneManager.LoadScene("CarChooseScene");
        }
        else
        {
            if (btn == 2)
            {
                Debug.Log("mode is 2");
                SceneManager.LoadScene("CarChooseScene");
            }
            else
            {
                if (btn == 3)
                {
                    SceneManager.LoadScene("LevelSelection4");
                   
                }
            }
        }
    }
	
	private void myBtnDownFunctions(RaycastHit mhit){
	}
	private void levelSelect(int level){
		levelNum = level + 1;
		Debug.Log("(levelSelect)Level Number "+levelNum+" is Clicked ");
	}
	private void unlockLevels(int num)
	{
		// Hides the first child of Buttons[0] to Buttons[num-1]; num 0 changes nothing.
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
