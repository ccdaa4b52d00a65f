/*
 * Shows Control_Switch during each physics step of contact with a Vehicle-tagged object, and hides
 * it when the contact is with anything else.
 */
using UnityEngine;

public class GetIn : MonoBehaviour {


	public GameObject Control_Switch;
	
	void Start () {
		
	}
	
	void Update () {
		
	}
	void OnCollisionStay(Collision Stay){
		
		if (Stay.gameObject.CompareTag ("Vehicle"))
		{
			Control_Switch.SetActive(true);

			Debug.Log("Go head11");

		}else
		Control_Switch.SetActive(false);

		
	}

}
