using UnityEngine;

/// <summary>
/// Sits on the object "GoogleKit": asks the store's billing plug-in whether payments can be made,
/// buys a mode and restores the modes bought before. A bought mode is unlocked by its PlayerPrefs
/// key, purchase2 to purchase4, which scripTitle reads when Title loads again.
/// </summary>
[System.Serializable]
public class googleIABUI : MonoBehaviour {

	// In the order of scripTitle.pNameFunction, so a product's index + 2 names its key.
	string[] products = { "p02_shape", "p02_monster", "p02_hide" };

	public virtual void canmakePay () {
		Debug.Log("can make payments: " + BillingStore.canMakePayments());
	}

	public virtual void buyItem (string productId) {
		if (BillingStore.purchase(productId)) {
			unlock(productId);
			Application.LoadLevel("Title");
		} else {
			Debug.Log("purchase refused: " + productId);
		}
	}

	public virtual void confirmItem () {
		bool restored = false;
		foreach (string productId in products) {
			if (BillingStore.owns(productId)) {
				unlock(productId);
				restored = true;
			}
		}
		if (restored) Application.LoadLevel("Title");
	}

	void unlock (string productId) {
		PlayerPrefs.SetInt("purchase" + (System.Array.IndexOf(products, productId) + 2), 1);
	}
}
