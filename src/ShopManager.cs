/*
 * Sells the products in PRODUCT_IDS. Start asks GoogleIAB for their inventory and keeps it,
 * PurchaseItem buys one by id, and every answer is passed to UIManager.OnShopResponse.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopManager : ManagerBase<ShopManager> {
	/// <summary>
	/// The ad removal comes first.
	/// </summary>
	public static string[] PRODUCT_IDS = { "remove_ads" };

	private static List<GoogleSkuInfo> products;

	void Awake() {
		_instance = this;
	}

	void Start() {
		GoogleIAB.queryInventory(PRODUCT_IDS, list => {
			// A null list is kept too, so later purchases answer SHOP_NOT_CONNECTED; no response
			// is sent for the null case itself.
			products = list;
			if (list != null) {
				Respond(new ShopResponse(ShopResponse.Type.PRODUCT_LIST_RECEIVED, list));
			}
		});
	}

	/// <summary>
	/// Null until the store has answered.
	/// </summary>
	public static List<GoogleSkuInfo> getProducts() {
		return products;
	}

	public void PurchaseItem(string id) {
		// Also covers a purchase made before the store has answered.
		if (products == null) {
			Respond(new ShopResponse(ShopResponse.Type.SHOP_NOT_CONNECTED));
			return;
		}
		// On success the response carries the product found by id, or null if the id is not among
		// the products.
		GoogleIAB.purchaseProduct(id, paid => Respond(paid
			? new ShopResponse(ShopResponse.Type.PURCHASE_SUCCESSFUL, products.Find(p => p.productId == id))
			: new ShopResponse(ShopResponse.Type.PURCHASE_FAILED)));
	}

	void Respond(ShopResponse response) {
		UIManager.Instance.OnShopResponse(response);
	}
}
