using UnityEngine;

/// <summary>
/// The HUD: its pause and tutorial buttons, and the flags that say whether play is paused and
/// whether the menu or the world map is showing.
/// </summary>
public class UIManager : MonoBehaviour {

	public static UIManager Instance;

	public bool pauseGame;
	public bool atMenu;
	public bool atWorldMap;

	public GameObject ButtonPause;
	public GameObject ButtonTutorial;

	void Awake (){

		Instance = this;
	}

	public void TurnOnOffTutorial(bool x){

		ButtonTutorial.SetActive (x);
	}

	public void SetActiveUIButtonPause(bool x){

		ButtonPause.SetActive (x);
	}
}
