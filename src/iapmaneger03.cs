/*
 * Purchase callback that adds 5000 to the saved coin total when the product id is coin5000; it
 * ignores null or other products.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class iapmaneger03 : MonoBehaviour
{
	public void OnPurchaseCompleted(Product product) {
		if (product != null) {
			switch (product.definition.id) {
				case "coin5000": {
					int numberCoin = PlayerPrefs.GetInt("coinkey");
					numberCoin += 5000;
					PlayerPrefs.SetInt("coinkey", numberCoin);
					break;
				}
			}
		}
	}
}
