/*
 * Purchase callback that adds 1000 to the saved coin total when the product id is coin1000; it
 * ignores null or other products.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class iapmaneger02 : MonoBehaviour
{
	public void OnPurchaseCompleted(Product product) {
		if (product != null) {
			switch (product.definition.id) {
				case "coin1000": {
					int numberCoin = PlayerPrefs.GetInt("coinkey");
					numberCoin += 1000;
					PlayerPrefs.SetInt("coinkey", numberCoin);
					break;
				}
			}
		}
	}
}
