// Stand-in for the Simple IAP System (SIS) plug-in: not its code, only the members the game calls.
// Funds are kept for real, in PlayerPrefs. Billing is not rebuilt: a purchase request answers
// unpaid and raises purchaseFailedEvent; nothing here ever raises purchaseSucceededEvent.
using System;
using System.Linq;
using UnityEngine;

namespace SIS {
	public enum IAPType { consumable, nonConsumable, subscription, consumableVirtual, nonConsumableVirtual }

	public static class DBManager {
		public static int GetFunds(string currency) { return PlayerPrefs.GetInt("funds_" + currency); }
		public static void IncreaseFunds(string currency, int value) { PlayerPrefs.SetInt("funds_" + currency, GetFunds(currency) + value); }
	}

	public class IAPManager : MonoBehaviour {
		public static bool isDebug;
		public static event Action<string> purchaseSucceededEvent;
		public static event Action<string> purchaseFailedEvent;
		public static event Action<string> inventoryRequestFailedEvent;

		void Start() { SendMessage("Init"); }

		/// <summary>The store is not reached: every purchase answers unpaid.</summary>
		public static void PurchaseProduct(string id) {
			Debug.Log("Purchase " + id + ": billing not available");
			purchaseFailedEvent?.Invoke("Purchase of " + id + " failed: billing not available.");
		}
	}

	public class ShopManager : MonoBehaviour {
		static ShopManager instance;
		public static event Action<string> itemSelectedEvent;
		public static event Action<string> itemDeselectedEvent;

		void Awake() { instance = this; }
		/// <summary>Null when no shop is in the scene.</summary>
		public static ShopManager GetInstance() { return instance ? instance : null; }
		public static IAPItem GetIAPItem(string id) { return FindObjectsOfType<IAPItem>().FirstOrDefault(i => i.id == id); }
		public static void ShowMessage(string text) { Debug.Log("Shop message: " + text); }
	}

	public class IAPItem : MonoBehaviour {
		public string id;
		public IAPType type;
		public bool purchased;
		public void Purchased(bool state) { purchased = state; }
	}
}
