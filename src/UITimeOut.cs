using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Time-out popup: hidden at Start, shown from Update once SetActiveUITimeOut has been called, and
/// OK returns to the world map.
/// </summary>
public class UITimeOut : MonoBehaviour {

	public GameObject ButtonOk;
	public Image Image1;
	public Image ImageQuitGame;
	public Image ImageWhite;
	public Text TextQuit;
	public AudioClip ClickSound;

	bool active;


	// Use this for initialization
	void Start (){

		ButtonOk.SetActive (false);
		Image1.GetComponent<Image> ().enabled = false;
		ImageQuitGame.GetComponent<Image> ().enabled = false;
		ImageWhite.GetComponent<Image> ().enabled = false;
		TextQuit.GetComponent<Text> ().enabled = false;

}

	// Update is called once per frame
	void Update () {

		// Once active is set it is never cleared here, so the popup is re-enabled every frame
		// until SetActiveUITimeOut(false).
		if (active) {
		
			ButtonOk.SetActive (true);
			Image1.GetComponent<Image> ().enabled = true;
			ImageQuitGame.GetComponent<Image> ().enabled = true;
			ImageWhite.GetComponent<Image> ().enabled = true;
			TextQuit.GetComponent<Text> ().enabled = true;
		}
	}

	public void PressButtonOK(){


		if (ClickSound != null)	
		{
			PersistentSingleton<SoundsManager>.Instance.PlaySound(ClickSound, transform.position);
		}
		// The delay lets the click sound start before the scene load tears down the scene.
		Invoke ("ClickButtonOk", 0.3f);

	}

	void ClickButtonOk(){


		Application.LoadLevel("World map");
	}

	/// <summary>
	/// true shows the popup from the next Update on; false stops Update from showing it.
	/// </summary>
	public void SetActiveUITimeOut(bool x){


		active = x;
	}





}
