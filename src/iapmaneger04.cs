/*
 * Purchase callback that adds 10000 to the saved coin total when the product id is coin10000; it
 * ignores null or other products.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class iapmaneger04 : MonoBehaviour
{
	public void OnPurchaseCompleted(Product product) {
		if (product != null) {
			switch (product.definition.id) {
				case "coin10000": {
					int numberCoin = PlayerPrefs.GetInt("coinkey");
					numberCoin += 10000;
					PlayerPrefs.SetInt("coinkey", numberCoin);
					break;
				}
			}
		}
	}
}
