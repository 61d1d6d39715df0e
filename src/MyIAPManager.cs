using System.Linq;
using UnityEngine;

/// <summary>
/// In-app purchases, asked of the store's billing service. Products, in purchaseIDController
/// order: 0 to 3 coin packs, 4 all missions, 5 everything, 6 no ads, 7 all cars. A refused
/// purchase grants nothing.
/// </summary>
public class MyIAPManager : MonoBehaviour
{
	[System.Serializable]
	public class Product
	{
		public string purchaseID;
		public Product(string id) { purchaseID = id; }
	}

	public static Product[] purchaseIDController =
	{
		new Product("coins_pack_1"), new Product("coins_pack_2"), new Product("coins_pack_3"), new Product("coins_pack_4"),
		new Product("unlock_all_missions"), new Product("unlock_everything"), new Product("remove_ads"), new Product("unlock_all_cars")
	};

	public ObjectSelection characters;
	public VehicleSelection vehicles;
	public LevelSelectionController missions;

	public void BuyProductID(string productId, int coins)
	{
		if (!BillingStore.Purchase(productId))
		{
			Debug.Log("Purchase of " + productId + " failed");
			return;
		}
		Data.Instance.SetCoins(Data.Instance.GetCoins() + coins);
		int product = System.Array.FindIndex(purchaseIDController, p => p.purchaseID == productId);
		if (product == 5)
			Data.Instance.SetPurchasedPlayer(Enumerable.Range(0, characters.character.Length).ToArray());
		if (product == 4 || product == 5)
			missions.UnlockAllLevel();
		if (product == 7 || product == 5)
			vehicles.UnlockAllCars();
		Debug.Log("Purchase of " + productId + " granted");
	}
}
