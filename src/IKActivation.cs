/*
 * With activation set, a Player collision hides the first child and shows ikButton. When the
 * Player leaves, setIk(false) is sent to it and the child reappears. ikButton is hidden on any
 * exit.
 */
using UnityEngine;

public class IKActivation : MonoBehaviour {


	
	public GameObject ikButton;
	public GameObject player;
    public bool activation;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnCollisionEnter(Collision collision)
	{
		Debug.Log("Activation for IK");
	if(collision.gameObject.CompareTag("Player") && activation)
		{
		gameObject.transform.GetChild(0).gameObject.SetActive(false);
		
		ikButton.SetActive(true);
		
		}
		
	}

	void OnCollisionExit(Collision collision)
	{
		
		if(collision.gameObject.CompareTag("Player") && activation)
		{
			// SendMessage reaches IKControl.setIk on the player's components and turns its IK off.
			player.SendMessage("setIk",false);
		 	gameObject.transform.GetChild(0).gameObject.SetActive(true);
		}

		// Runs for every exit, whatever the tag.
		ikButton.SetActive(false);
	}

	


}
