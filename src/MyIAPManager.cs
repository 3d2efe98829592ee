using UnityEngine;

/// <summary>
/// Coin packs sold through the in-app store; the video store finds it on the object named
/// "MyIAPManager".
/// </summary>
public class MyIAPManager : MonoBehaviour
{
	public class Product
	{
		public string purchaseID;
	}

	public static Product[] purchaseIDController = {
		new Product { purchaseID = "coins_pack_1" },
		new Product { purchaseID = "coins_pack_2" },
		new Product { purchaseID = "coins_pack_3" },
		new Product { purchaseID = "coins_pack_4" }
	};

	/// <summary>
	/// The coins are added only when the store says the product was paid for.
	/// </summary>
	public void BuyProductID(string productId, int coins)
	{
		if (InAppStore.Buy (productId))
		{
			Preferences.Instance.Coins += coins;
		}
	}
}
