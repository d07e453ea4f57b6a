using UnityEngine;

/// <summary>
/// Buys shop items through the app store and records each paid one in PlayerPrefs under its id.
/// </summary>
public class advalue : MonoBehaviour {

	public static advalue instance;

	void Awake (){

		instance = this;
	}

	/// <summary>
	/// Nothing is recorded unless the store answers that item id is paid.
	/// </summary>
	public void BuyButtonClick(int id){

		if (Billing.Buy (id)) {

			PlayerPrefs.SetInt (id.ToString (), 1);
		}
	}
}
