/*
 * Purchase callback that adds 500 to the saved coin total when the product id is coin500; it
 * ignores null or other products.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class iapmaneger : MonoBehaviour
{
	public void OnPurchaseCompleted(Product product) {
		if (product != null) {
			switch (product.definition.id) {
				case "coin500": {
					int numberCoin = PlayerPrefs.GetInt("coinkey");
					numberCoin += 500;
					PlayerPrefs.SetInt("coinkey", numberCoin);
					break;
				}
			}
		}
	}
}
