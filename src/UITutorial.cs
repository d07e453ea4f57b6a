/*
 * Shows a tutorial overlay in one of two modes and pages one image through the sprite array.
 * SetActiveTutirial(true) opens it with only an OK button, while SetHelpTutorial(true) also shows
 * the page bar and back/forward buttons. While either flag is set, Update copies
 * sprite[numberSprite] into tut every frame, so paging only moves the index. UIButtonOK hides
 * everything and hands control back to GameManager and UIManager.
 */
using UnityEngine;
using UnityEngine.UI;


public class UITutorial : MonoBehaviour {

	public Sprite[] sprite;

	public GameObject TitleTutorial;
	public Image TutBackground1;
	public Image TutBackGround2; 

	public GameObject PointBar;
	public GameObject tut;

	public GameObject ButtonBack;
	public GameObject ButtonForward;
	public GameObject ButtonOk;

	public Image image5;
	public Image image4;
	public Image image3;
	public Image image2;
	public Image image1;

	public Image image6;
	public Image image7;

	public Image image8;
	public Image image9;

	public Image WhiteSpite;

	bool activeTutorial;
	bool helpTutorial;
	/// <summary>
	/// Current page index, starting at 0; only the paging buttons clamp it, so SetSpriteTutorial
	/// can store a value out of range.
	/// </summary>
	int numberSprite;

	// Use this for initialization
	void Start () {

		// Everything starts hidden except tut, which keeps its scene state until one of the Set
		// calls turns it on.
		TitleTutorial.SetActive (false);
		TutBackground1.GetComponent<Image> ().enabled = false;
		TutBackGround2.GetComponent<Image> ().enabled = false; 
		PointBar.SetActive (false);
		ButtonBack.SetActive (false);
		ButtonForward.SetActive (false);

		ButtonOk.SetActive (false);

		WhiteSpite.GetComponent<Image> ().enabled = false;

		image1.GetComponent<Image> ().enabled = false;
		image2.GetComponent<Image> ().enabled = false;
		image3.GetComponent<Image> ().enabled = false;
		image4.GetComponent<Image> ().enabled = false;
		image5.GetComponent<Image> ().enabled = false;
	
		image6.GetComponent<Image> ().enabled = false;
		image7.GetComponent<Image> ().enabled = false;

		image8.GetComponent<Image> ().enabled = false;
		image9.GetComponent<Image> ().enabled = false;
	}

	// Update is called once per frame
	void Update () {
		if (activeTutorial || helpTutorial) {

			// Guards against an empty array or an out-of-range index; with 3 sprites only 0, 1 and
			// 2 are applied, and any other value leaves the last page shown.
			if (numberSprite >= 0 && numberSprite < sprite.Length) {
			
				tut.GetComponent<Image> ().sprite = sprite [numberSprite];
			}

		}
		
	}

	/// <summary>
	/// Steps one page back, stopping at the first page.
	/// </summary>
	public void UIButtonBack(){

		// At page 0 nothing changes, so this button never takes the index below zero.
		if (numberSprite <= 0) {

			return;
		}

		if (numberSprite >= 0) {
			numberSprite = numberSprite - 1;
		}

	}

	/// <summary>
	/// Steps one page forward, stopping at the last page.
	/// </summary>
	public void UIButtonForward(){


		// With 4 pages the last index is 3, so pressing at 3 returns; with no pages, Length - 1 is
		// -1 and every index from 0 up returns as well.
		if (numberSprite >= sprite.Length - 1) {

			return;
		}

		if (numberSprite < sprite.Length) {
			numberSprite = numberSprite + 1;
		}

	}

	public void UIButtonOK(){

		WhiteSpite.GetComponent<Image> ().enabled = false;

		TitleTutorial.SetActive (false);
		TutBackground1.GetComponent<Image> ().enabled = false;
		TutBackGround2.GetComponent<Image> ().enabled = false; 
		PointBar.SetActive (false);
		tut.SetActive (false);
		ButtonBack.SetActive (false);
		ButtonForward.SetActive (false);
		ButtonOk.SetActive (false);

		// Closing always reports the tutorial as off, though only SetActiveTutirial reports it as
		// on.
		PersistentSingleton<GameManager>.Instance.ActiveTut (false);

		UIManager.Instance.TurnOnOffTutorial (true);

		image1.GetComponent<Image> ().enabled = false;
		image2.GetComponent<Image> ().enabled = false;
		image3.GetComponent<Image> ().enabled = false;
		image4.GetComponent<Image> ().enabled = false;
		image5.GetComponent<Image> ().enabled = false;
		image6.GetComponent<Image> ().enabled = false;
		image7.GetComponent<Image> ().enabled = false;
		image8.GetComponent<Image> ().enabled = false;
		image9.GetComponent<Image> ().enabled = false;

		UIManager.Instance.SetActiveUIButtonPause (true);

		UIManager.Instance.pauseGame = false;
		// The banner is hidden only during play; at the menu or world map it is left as it is.
		if (!UIManager.Instance.atMenu && !UIManager.Instance.atWorldMap)
			Advertisements.Instance.HideBanner ();

	}


	/// <summary>
	/// Passing false only clears the flag, which stops Update from changing the page; the elements
	/// stay visible until UIButtonOK hides them.
	/// </summary>
	public void SetActiveTutirial(bool x){

		activeTutorial = x;

		if (activeTutorial) {
			WhiteSpite.GetComponent<Image> ().enabled = true;

			TitleTutorial.SetActive (true);
			TutBackground1.GetComponent<Image> ().enabled = true;
			TutBackGround2.GetComponent<Image> ().enabled = true; 
			PointBar.SetActive (false);
			tut.SetActive (true);
			ButtonBack.SetActive (false);
			ButtonForward.SetActive (false);

			ButtonOk.SetActive (true);

			PersistentSingleton<GameManager>.Instance.ActiveTut (true);

			image1.GetComponent<Image> ().enabled = true;
			image2.GetComponent<Image> ().enabled = true;
			image3.GetComponent<Image> ().enabled = true;
			image4.GetComponent<Image> ().enabled = true;
			image5.GetComponent<Image> ().enabled = true;
			image6.GetComponent<Image> ().enabled = true;
			image7.GetComponent<Image> ().enabled = true;
			image8.GetComponent<Image> ().enabled = true;
			image9.GetComponent<Image> ().enabled = true;
			// PlayerPrefs.GetInt returns 0 for a missing key, so the banner shows unless NoAds has
			// been saved as 1.
			if(PlayerPrefs.GetInt("NoAds") != 1)
				Advertisements.Instance.ShowBanner (BannerPosition.TOP, BannerType.Banner);
		}


	}

	/// <summary>
	/// Same display as SetActiveTutirial plus the page bar and paging buttons, but without the
	/// GameManager.ActiveTut call.
	/// </summary>
	public void SetHelpTutorial(bool x){

		helpTutorial = x;

		if (helpTutorial) {


			WhiteSpite.GetComponent<Image> ().enabled = true;

			TitleTutorial.SetActive (true);
			TutBackground1.GetComponent<Image> ().enabled = true;
			TutBackGround2.GetComponent<Image> ().enabled = true; 
			PointBar.SetActive (true);
			tut.SetActive (true);
			ButtonBack.SetActive (true);
			ButtonForward.SetActive (true);
			ButtonOk.SetActive (true);

			image1.GetComponent<Image> ().enabled = true;
			image2.GetComponent<Image> ().enabled = true;
			image3.GetComponent<Image> ().enabled = true;
			image4.GetComponent<Image> ().enabled = true;
			image5.GetComponent<Image> ().enabled = true;
			image6.GetComponent<Image> ().enabled = true;
			image7.GetComponent<Image> ().enabled = true;
			image8.GetComponent<Image> ().enabled = true;
			image9.GetComponent<Image> ().enabled = true;
			if(PlayerPrefs.GetInt("NoAds") != 1)
				Advertisements.Instance.ShowBanner (BannerPosition.TOP, BannerType.Banner);
		}
	}

	public void SetSpriteTutorial(int i){


		numberSprite = i;

	}



}
