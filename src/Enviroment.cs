/*
 * Handles the ground and weather pickers, whose buttons are numbered from 1. Selecting an unlocked
 * item puts back the previous button's saved sprite, saves this button's current sprite, swaps in
 * the matching Image_* sprite and stores the number in PlayerPrefs. A locked item passes the click
 * to its Items_.Button_Click. The two pickers keep separate state.
 */
using UnityEngine;
using UnityEngine.UI;

public class Enviroment : MonoBehaviour {


	public GameObject[] Item_Weather;
	public Sprite[] Image_Weather;
	public GameObject[] Item_Ground;
	public Sprite[] Image_Ground;


	public GameObject unlockDialogue;
	/// <summary>
	/// Stays 0 until the first pick; because picks are numbered from 1, the check for a value above
	/// 0 skips the sprite restore on the first choice.
	/// </summary>
	private int privousGround;
	private Sprite privousGroundImage,privousWeatherImage;
	private int privousWeather;
	public CurrentCash current_cash;
	// Use this for initialization
	void Start () {
		
	}
	
	public void selectGround(int g) {

		Debug.Log("ground");
		// The number is 1-based, so g = 1 reads Item_Ground[0]. Picking 2 and then 3 puts back
		// button 2's saved sprite at Item_Ground[1].
		if(Item_Ground[g-1].GetComponent<Items_>().Item_Status) {
		 	unlockDialogue.SetActive(false);
			
			if(privousGround > 0) {
				Item_Ground[privousGround-1].GetComponent<Image>().sprite = privousGroundImage;
				
			}
			privousGround = g;
			privousGroundImage = Item_Ground[g-1].GetComponent<Image>().sprite;
			Item_Ground[g-1].GetComponent<Image>().sprite = Image_Ground[g-1];
			
			PlayerPrefs.SetInt("Ground",g);
			if(current_cash)
			{
				current_cash.ClickSound();
			}
		} else {
			Item_Ground[g-1].GetComponent<Items_>().Button_Click();
		}
		
	}
	
	public void selectWeather(int w) {	
		Debug.Log("weather");

		if(Item_Weather[w-1].GetComponent<Items_>().Item_Status) {
		 	unlockDialogue.SetActive(false);
			// Same as the ground picker: picking 1 and then 2 restores Item_Weather[0] before
			// highlighting Item_Weather[1].
			if(privousWeather > 0) {
				Item_Weather[privousWeather-1].GetComponent<Image>().sprite = privousWeatherImage;
				
			}
			privousWeather = w;
			privousWeatherImage = Item_Weather[w-1].GetComponent<Image>().sprite;
			Item_Weather[w-1].GetComponent<Image>().sprite = Image_Weather[w-1];
			
			PlayerPrefs.SetInt("Weather",w);
			if(current_cash)
			{
				current_cash.ClickSound();
			}
		} else {
			Item_Weather[w-1].GetComponent<Items_>().Button_Click();
		}
		
	}

}
