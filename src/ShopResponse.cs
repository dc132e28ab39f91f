/*
 * Pairs a shop outcome kind with an optional payload, which is null unless one is given.
 */
using UnityEngine;

public class ShopResponse {

	public enum Type
	{
		PRODUCT_LIST_RECEIVED,
		PURCHASE_FAILED,
		SHOP_NOT_CONNECTED,
		PURCHASE_CANCELED,
		PURCHASE_SUCCESSFUL
	};

	public Type type;
	public object data;
	public ShopResponse( Type type, object data = null )
	{
		this.type = type;
		this.data = data;
	}

}
