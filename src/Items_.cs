using UnityEngine;

/// <summary>
/// One button of a picker: a vehicle, a ground or a weather. It is free when the scene marks it so
/// or when its "&lt;name&gt;_Item_Status" pref is 1; a locked one opens the unlock dialogue.
/// </summary>
public class Items_ : MonoBehaviour {

	public bool Item_Status;
	public GameObject UnlockDialogue;

	void Awake () {
		// A free item stores its status, the key Terrian reads for the setting-bar entries.
		if (Item_Status)
		{
			PlayerPrefs.SetInt(gameObject.name + "_Item_Status", 1);
		}
		else
		{
			Item_Status = PlayerPrefs.GetInt(gameObject.name + "_Item_Status") == 1;
		}
	}

	public void Button_Click () {
		UnlockDialogue.SetActive(true);
	}
}
