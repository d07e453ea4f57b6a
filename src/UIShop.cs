/*
 * Drives a shop screen where the player picks one of nine items and then buys it. Each ButtonN
 * handler (N empty or 1 to 8) writes the item's description into textChiTiet, marks its own
 * checkButtonN as the current selection while clearing the other eight, and shows only its
 * matching ButtonItemN object. ButtonBuy later reads those flags to decide which id goes to
 * advalue.instance.BuyButtonClick, so a selection must be made before buying does anything.
 * ButtonBack leaves the shop by loading the world map scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIShop : MonoBehaviour {

	/// <summary>
	/// Set in Awake to the most recently woken UIShop so other code can reach the shop through
	/// UIShop.instance; nothing in this class clears it again.
	/// </summary>
	public static UIShop instance;

	/// <summary>
	/// Label that each ButtonN handler overwrites with the chosen item's description; it must be
	/// assigned, because the handlers use it without a null check.
	/// </summary>
	public Text textChiTiet;
    
	/// <summary>
	/// One flag per item, at most one true after any ButtonN call. They record the current
	/// selection, which ButtonBuy buys.
	/// </summary>
	bool checkButton = false;
	bool checkButton1 = false;
	bool checkButton2 = false;
	bool checkButton3 = false;
	bool checkButton4 = false;
	bool checkButton5 = false;
	bool checkButton6 = false;
	bool checkButton7 = false;
	bool checkButton8 = false;


	/// <summary>
	/// One object per item, paired by suffix with checkButtonN; each ButtonN handler shows its own
	/// and hides the other eight. A slot left unassigned is skipped by the null checks instead of
	/// throwing.
	/// </summary>
	public GameObject ButtonItem;
	public GameObject ButtonItem1;
	public GameObject ButtonItem2;
	public GameObject ButtonItem3;
	public GameObject ButtonItem4;
	public GameObject ButtonItem5;
	public GameObject ButtonItem6;
	public GameObject ButtonItem7;
	public GameObject ButtonItem8;


	void Awake(){

		// Assigned in Awake so the reference exists before other scripts' Start methods or any
		// button callback read UIShop.instance.
		instance = this;
	}


	/// <summary>
	/// Selects the first item, the bonus-map key, which ButtonBuy sends as id 1. The description is
	/// written first, then all nine flags are assigned, and finally only ButtonItem is made
	/// visible.
	/// </summary>
	public void Button(){

		textChiTiet.GetComponent<Text> ().text = "This key allow you to enter bonus map again.";

		// Every flag is written, not just the new one, which keeps at most one true; ButtonBuy
		// tests them independently and would issue one purchase per true flag.
		checkButton = true;
		checkButton1 = false;
		checkButton2 = false;
		checkButton3 = false;
		checkButton4 = false;
		checkButton5 = false;
		checkButton6 = false;
		checkButton7 = false;
		checkButton8 = false;

		// Each object is checked on its own, so one unassigned slot does not stop the rest from
		// being shown or hidden.
		if (ButtonItem != null) {
			
			ButtonItem.SetActive (true);
		}
		if (ButtonItem1 != null) {

			ButtonItem1.SetActive (false);
		}
		if (ButtonItem2 != null) {

			ButtonItem2.SetActive (false);
		}
		if (ButtonItem3 != null) {

			ButtonItem3.SetActive (false);
		}
		if (ButtonItem4 != null) {

			ButtonItem4.SetActive (false);
		}
		if (ButtonItem5 != null) {

			ButtonItem5.SetActive (false);
		}
		if (ButtonItem6 != null) {

			ButtonItem6.SetActive (false);
		}
		if (ButtonItem7 != null) {

			ButtonItem7.SetActive (false);
		}
		if (ButtonItem8 != null) {

			ButtonItem8.SetActive (false);
		}

    }

	/// <summary>
	/// Selects the five-extra-lives item, bought as id 2, and shows only ButtonItem1; the steps
	/// match Button.
	/// </summary>
	public void Button1(){

		textChiTiet.GetComponent<Text> ().text = "This item give you 5 extra lives.";

		checkButton = false;
		checkButton1 = true;
		checkButton2 = false;
		checkButton3 = false;
		checkButton4 = false;
		checkButton5 = false;
		checkButton6 = false;
		checkButton7 = false;
		checkButton8 = false;

		if (ButtonItem != null) {
			
			ButtonItem.SetActive (false);
		}
		if (ButtonItem1 != null) {

			ButtonItem1.SetActive (true);
		}
		if (ButtonItem2 != null) {

			ButtonItem2.SetActive (false);
		}
		if (ButtonItem3 != null) {

			ButtonItem3.SetActive (false);
		}
		if (ButtonItem4 != null) {

			ButtonItem4.SetActive (false);
		}
		if (ButtonItem5 != null) {

			ButtonItem5.SetActive (false);
		}
		if (ButtonItem6 != null) {
				
			ButtonItem6.SetActive (false);
		}
		if (ButtonItem7 != null) {

			ButtonItem7.SetActive (false);
		}
		if (ButtonItem8 != null) {

			ButtonItem8.SetActive (false);
		}

	}      

	/// <summary>
	/// Selects the flying item, bought as id 3, and shows only ButtonItem2.
	/// </summary>
	public void Button2(){

		textChiTiet.GetComponent<Text> ().text = "This item give you ability to fly.";

		checkButton = false;
		checkButton1 = false;
		checkButton2 = true;
		checkButton3 = false;
		checkButton4 = false;
		checkButton5 = false;
		checkButton6 = false;
		checkButton7 = false;
		checkButton8 = false;

		if (ButtonItem != null) {

			ButtonItem.SetActive (false);
		}
		if (ButtonItem1 != null) {

			ButtonItem1.SetActive (false);
		}
		if (ButtonItem2 != null) {

			ButtonItem2.SetActive (true);
		}
		if (ButtonItem3 != null) {

			ButtonItem3.SetActive (false);
		}
		if (ButtonItem4 != null) {

			ButtonItem4.SetActive (false);
		}
		if (ButtonItem5 != null) {

			ButtonItem5.SetActive (false);
		}
		if (ButtonItem6 != null) {

			ButtonItem6.SetActive (false);
		}
		if (ButtonItem7 != null) {

			ButtonItem7.SetActive (false);
		}
		if (ButtonItem8 != null) {

			ButtonItem8.SetActive (false);
		}

	}

	/// <summary>
	/// Selects the next-stage unlock, bought as id 4, and shows only ButtonItem3.
	/// </summary>
	public void Button3(){

		textChiTiet.GetComponent<Text> ().text = "This item allow you to unlock your next stage.";

		checkButton = false;
		checkButton1 = false;
		checkButton2 = false;
		checkButton3 = true;
		checkButton4 = false;
		checkButton5 = false;
		checkButton6 = false;
		checkButton7 = false;
		checkButton8 = false;

		if (ButtonItem != null) {

			ButtonItem.SetActive (false);
		}
		if (ButtonItem1 != null) {

			ButtonItem1.SetActive (false);
		}
		if (ButtonItem2 != null) {

			ButtonItem2.SetActive (false);
		}
		if (ButtonItem3 != null) {

			ButtonItem3.SetActive (true);
		}
		if (ButtonItem4 != null) {

			ButtonItem4.SetActive (false);
		}
		if (ButtonItem5 != null) {

			ButtonItem5.SetActive (false);
		}
		if (ButtonItem6 != null) {

			ButtonItem6.SetActive (false);
		}
		if (ButtonItem7 != null) {

			ButtonItem7.SetActive (false);
		}
		if (ButtonItem8 != null) {

			ButtonItem8.SetActive (false);
		}

	}

	/// <summary>
	/// Selects the ten-extra-lives item, bought as id 5, and shows only ButtonItem4.
	/// </summary>
	public void Button4(){

		textChiTiet.GetComponent<Text> ().text = "This item give you 10 extra lives.";

		checkButton = false;
		checkButton1 = false;
		checkButton2 = false;
		checkButton3 = false;
		checkButton4 = true;
		checkButton5 = false;
		checkButton6 = false;
		checkButton7 = false;
		checkButton8 = false;

		if (ButtonItem != null) {
			
			ButtonItem.SetActive (false);
		}
		if (ButtonItem1 != null) {

			ButtonItem1.SetActive (false);
		}
		if (ButtonItem2 != null) {

			ButtonItem2.SetActive (false);
		}
		if (ButtonItem3 != null) {

			ButtonItem3.SetActive (false);
		}
		if (ButtonItem4 != null) {

			ButtonItem4.SetActive (true);
		}
		if (ButtonItem5 != null) {
			
			ButtonItem5.SetActive (false);
		}
		if (ButtonItem6 != null) {

			ButtonItem6.SetActive (false);
		}
		if (ButtonItem7 != null) {

			ButtonItem7.SetActive (false);
		}
		if (ButtonItem8 != null) {

			ButtonItem8.SetActive (false);
		}

	}  

	/// <summary>
	/// Selects the snow ball item, bought as id 6, and shows only ButtonItem5.
	/// </summary>
	public void Button5(){

		textChiTiet.GetComponent<Text> ().text = "With this item you can thow snow ball.";

		checkButton = false;
		checkButton1 = false;
		checkButton2 = false;
		checkButton3 = false;
		checkButton4 = false;
		checkButton5 = true;
		checkButton6 = false;
		checkButton7 = false;
		checkButton8 = false;


		if (ButtonItem != null) {
			
			ButtonItem.SetActive (false);
		}
		if (ButtonItem1 != null) {

			ButtonItem1.SetActive (false);
		}
		if (ButtonItem2 != null) {

			ButtonItem2.SetActive (false);
		}
		if (ButtonItem3 != null) {
			
			ButtonItem3.SetActive (false);
		}
		if (ButtonItem4 != null) {

			ButtonItem4.SetActive (false);
		}
		if (ButtonItem5 != null) {

			ButtonItem5.SetActive (true);
		}
		if (ButtonItem6 != null) {

			ButtonItem6.SetActive (false);
		}
		if (ButtonItem7 != null) {

			ButtonItem7.SetActive (false);
		}
		if (ButtonItem8 != null) {

			ButtonItem8.SetActive (false);
		}

	}  

	/// <summary>
	/// Selects the unlock for all stages, bought as id 7, and shows only ButtonItem6.
	/// </summary>
	public void Button6(){

		textChiTiet.GetComponent<Text> ().text = "This item allow you to unlock all your stage.";

		checkButton = false;
		checkButton1 = false;
		checkButton2 = false;
		checkButton3 = false;
		checkButton4 = false;
		checkButton5 = false;
		checkButton6 = true;
		checkButton7 = false;
		checkButton8 = false;

		if (ButtonItem != null) {
			
			ButtonItem.SetActive (false);
		}
		if (ButtonItem1 != null) {

			ButtonItem1.SetActive (false);
		}
		if (ButtonItem2 != null) {

			ButtonItem2.SetActive (false);
		}
		if (ButtonItem3 != null) {
			
			ButtonItem3.SetActive (false);
		}
		if (ButtonItem4 != null) {

			ButtonItem4.SetActive (false);
		}
		if (ButtonItem5 != null) {

			ButtonItem5.SetActive (false);
		}
		if (ButtonItem6 != null) {

			ButtonItem6.SetActive (true);
		}
		if (ButtonItem7 != null) {
			
			ButtonItem7.SetActive (false);
		}
		if (ButtonItem8 != null) {

			ButtonItem8.SetActive (false);
		}

	}

	/// <summary>
	/// Selects the twenty-extra-lives item, bought as id 8, and shows only ButtonItem7.
	/// </summary>
	public void Button7(){

		textChiTiet.GetComponent<Text> ().text = "This item give you 20 extra lives.";

		checkButton = false;
		checkButton1 = false;
		checkButton2 = false;
		checkButton3 = false;
		checkButton4 = false;
		checkButton5 = false;
		checkButton6 = false;
		checkButton7 = true;
		checkButton8 = false;

		if (ButtonItem != null) {
			
			ButtonItem.SetActive (false);
		}
		if (ButtonItem1 != null) {

			ButtonItem1.SetActive (false);
		}
		if (ButtonItem2 != null) {

			ButtonItem2.SetActive (false);
		}
		if (ButtonItem3 != null) {
			
			ButtonItem3.SetActive (false);
		}
		if (ButtonItem4 != null) {

			ButtonItem4.SetActive (false);
		}
		if (ButtonItem5 != null) {
			
			ButtonItem5.SetActive (false);
		}
		if (ButtonItem6 != null) {

			ButtonItem6.SetActive (false);
		}
		if (ButtonItem7 != null) {
			
			ButtonItem7.SetActive (true);
		}
		if (ButtonItem8 != null) {

			ButtonItem8.SetActive (false);
		}

	} 

	/// <summary>
	/// Selects the fire ball item, bought as id 9, and shows only ButtonItem8. As in every handler,
	/// each assignment is absolute, so pressing the same button twice leaves the state unchanged.
	/// </summary>
	public void Button8(){

		textChiTiet.GetComponent<Text> ().text = "With this item you can thow fire ball.";

		checkButton = false;
		checkButton1 = false;
		checkButton2 = false;
		checkButton3 = false;
		checkButton4 = false;
		checkButton5 = false;
		checkButton6 = false;
		checkButton7 = false;
		checkButton8 = true;


		if (ButtonItem != null) {
			
			ButtonItem.SetActive (false);
		}
		if (ButtonItem1 != null) {

			ButtonItem1.SetActive (false);
		}
		if (ButtonItem2 != null) {

			ButtonItem2.SetActive (false);
		}
		if (ButtonItem3 != null) {
			
			ButtonItem3.SetActive (false);
		}
		if (ButtonItem4 != null) {

			ButtonItem4.SetActive (false);
		}
		if (ButtonItem5 != null) {

			ButtonItem5.SetActive (false);
		}
		if (ButtonItem6 != null) {

			ButtonItem6.SetActive (false);
		}
		if (ButtonItem7 != null) {
			
			ButtonItem7.SetActive (false);
		}
		if (ButtonItem8 != null) {

			ButtonItem8.SetActive (true);
		}

	}


	/// <summary>
	/// Buys the selected item alone: checkButton asks advalue.instance.BuyButtonClick for id 1,
	/// checkButton1 for 2, and so on to checkButton8 for 9; with nothing selected it buys nothing.
	/// </summary>
	public void ButtonBuy(){


		// Writes a marker to the console on every press, whether or not an item is selected.
		Debug.LogError ("========ButtonBuy");

		// With the flags kept exclusive by the ButtonN handlers, at most one of these nine calls
		// runs per press. The selection is not cleared after buying, so pressing again sends the
		// same id again.
		if (checkButton) advalue.instance.BuyButtonClick (1);
		if (checkButton1) advalue.instance.BuyButtonClick (2);
		if (checkButton2) advalue.instance.BuyButtonClick (3);
		if (checkButton3) advalue.instance.BuyButtonClick (4);
		if (checkButton4) advalue.instance.BuyButtonClick (5);
		if (checkButton5) advalue.instance.BuyButtonClick (6);
		if (checkButton6) advalue.instance.BuyButtonClick (7);
		if (checkButton7) advalue.instance.BuyButtonClick (8);
		if (checkButton8) advalue.instance.BuyButtonClick (9);



	}



	/// <summary>
	/// Leaves the shop without touching the selection; the scene is loaded by the name "World map",
	/// which has to match a scene included in the build.
	/// </summary>
	public void ButtonBack(){

		Application.LoadLevel ("World map"); 
	}






}
