/*
 * Singleton base: subclasses assign _instance themselves, as ShopManager does in Awake, and until
 * then Instance is null.
 */
using UnityEngine;

public class ManagerBase<T> : MonoBehaviour where T : MonoBehaviour {
	protected static T _instance;

	public static T Instance {
		get { return _instance; }
	}
}
