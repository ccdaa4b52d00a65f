/*
 * Shows a load button while a player in its IK state touches this object in mode 1, and hides it
 * on any contact exit. loadToTrolley then moves the load: it turns on a level-chosen child under
 * this object's first child, hides the player's last child and asks Vehicle_Shift to update arrows
 * for the level.
 */
using UnityEngine;
using UnityEngine.UI;

public class Detection : MonoBehaviour {

	public GameObject bu;

	public GameObject player;
	public Text object_Text;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnCollisionEnter(Collision collision)
	{
		
		Debug.Log("Enter in Load Trolley");
		// All three conditions must hold, and ikActive is read from the player's IKControl.
		if(collision.gameObject.CompareTag("Player") && PlayerPrefs.GetInt("mode") == 1 && player.GetComponent<IKControl>().ikActive)
			bu.SetActive(true);
		
	}
	void OnCollisionExit(Collision collision)
	{
		Debug.Log("Exit in Load Trolley");
		// Any collider leaving hides the button, not only the player.
		bu.SetActive(false);
	}

	public void loadToTrolley()
	{
		bu.SetActive(false);
		Debug.Log(gameObject.transform.GetChild(0).gameObject.name);
		
		 // The grandchild index is Level + 3, so Level 2 turns on child 5 of the first child.
		 gameObject.transform.GetChild(0).transform.GetChild(PlayerPrefs.GetInt("Level") + 3).gameObject.SetActive(true);
		 // Hides whichever child is last under the player.
		 player.transform.GetChild(player.transform.childCount - 1).gameObject.SetActive(false);
		player.GetComponent<Vehicle_Shift>().Arrow_Object_On_Off(PlayerPrefs.GetInt("Level") - 1);
		object_Text.text = "Go To Destination In Time!";
	}

}
