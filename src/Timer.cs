/*
 * Runs a per-level countdown shown as "minutes : seconds" on this object's Text. When it reaches
 * zero, it records a game over in PlayerPrefs and calls the game controller's TimesUp. Start
 * resets the end flags and picks the starting minutes from the saved Level, and Update then counts
 * down from frame time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    private float minutes;
    /// <summary>
    /// seconds and miliseconds start at 0, so the first Update borrows a minute: level 3 starts at
    /// 6 minutes and first shows "5 : 59".
    /// </summary>
    private float seconds;
    private float miliseconds;
    public GameController game_contr;

    // Use this for initialization
    void Start()
    {
        // Time.deltaTime is scaled by timeScale, so this restores normal speed in case it was left
        // changed; at 0 the countdown would not move.
        Time.timeScale = 1;

        // Clears the end-of-level flags that the timeout below sets, so values from an earlier run
        // don't carry into this one.
        PlayerPrefs.SetString("LevelEnd", string.Empty);
        PlayerPrefs.SetInt("timeUp", 0);
        PlayerPrefs.Save();

        string level = PlayerPrefs.GetInt("Level").ToString();

        // A Level outside 1–20 matches no case and leaves minutes at 0.
        switch (level)
        {
            case "1":
                minutes = 5f;
                break;
            case "2":
                minutes = 5f;
                break;
            case "3":
                minutes = 6f;
                break;
            case "4":
                minutes = 5f;
                break;
            case "5":
                minutes = 8f;
                break;
            case "6":
                minutes = 8f;
                break;
            case "7":
                minutes = 5f;
                break;
            case "8":
                minutes = 5f;
                break;
            case "9":
                minutes = 5f;
                break;
            case "10":
                minutes = 5f;
                break;
            case "11":
                minutes = 5f;
                break;
            case "12":
                minutes = 5f;
                break;
            case "13":
                minutes = 6f;
                break;
            case "14":
                minutes = 5f;
                break;
            case "15":
                minutes = 8f;
                break;
            case "16":
                minutes = 8f;
                break;
            case "17":
                minutes = 5f;
                break;
            case "18":
                minutes = 5f;
                break;
            case "19":
                minutes = 5f;
                break;
            case "20":
                minutes = 5f;
                break;
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (miliseconds <= 0)                // if ms = 0 then sec-- && ms = 100
        {
            if (seconds <= 0)                // if sec = 0 then minute-- && sec = 59
            {
                minutes--;
                seconds = 59;
            }
            else if (seconds >= 0)            //Checks if sec = or >0
            {
                seconds--;
            }
            miliseconds = 100;
        }

        // Drains 100 units per second of scaled time, so the rollover above fires about once per
        // second.
        miliseconds -= Time.deltaTime * 100;        //subtracts from ms every  frame
        this.gameObject.GetComponent<Text>().text = (string.Format("{0} : {1}", minutes, seconds));

        // This stays true for about a second, so the timer stops itself after the first frame.
        if (minutes == 0 && seconds == 0)
        {
            enabled = false;
            PlayerPrefs.SetString("LevelEnd", "GameOver");
            PlayerPrefs.SetInt("timeUp", 1);
            PlayerPrefs.Save();
            game_contr.TimesUp();
        }
    }

    IEnumerator TimesUp_Delay()
    {
        yield return new WaitForSeconds(3f);
    }


}
