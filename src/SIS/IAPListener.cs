/*
 * Reacts to store and shop events once Init subscribes its handlers to static events on IAPManager
 * and ShopManager. A successful purchase first marks non-consumable, virtual non-consumable and
 * subscription items as purchased. It then grants a reward chosen by product id: coin amounts go
 * to DBManager, and power-up counts go to MenuController together with the other current count.
 * Failure messages reach the shop's message display only when a ShopManager instance exists, and
 * selection events are only logged in debug mode. Init should run once, since each call adds
 * another subscription to every event.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace SIS {
	public class IAPListener : MonoBehaviour {
		/// <summary>
		/// Working copies of the autocomplete and freezeRudolph counts, reloaded from PlayerPrefs
		/// on every successful purchase before one of them is raised.
		/// </summary>
		int acCheat, rudiCheat;
		public void Init() {
			IAPManager.inventoryRequestFailedEvent += HandleFailedInventory;
			IAPManager.purchaseSucceededEvent += HandleSuccessfulPurchase;
			IAPManager.purchaseFailedEvent += HandleFailedPurchase;

			ShopManager.itemSelectedEvent += HandleSelectedItem;
			ShopManager.itemDeselectedEvent += HandleDeselectedItem;
		}
		
		/// <summary>
		/// An id that matches no case below grants and shows nothing. Without a ShopManager
		/// instance the item lookup is skipped, so no purchased flag is set either.
		/// </summary>
		public void HandleSuccessfulPurchase(string id) {
			if (IAPManager.isDebug) Debug.Log("HandleSuccessfulPurchase: " + id);
			
			IAPItem i = null;
			if(ShopManager.GetInstance()) {
				i = ShopManager.GetIAPItem(id);
			}
				
			if(i != null) {
				// Consumable types are left unflagged here; only their reward in the switch
				// applies.
				if(i.type == IAPType.nonConsumable || i.type == IAPType.nonConsumableVirtual || i.type == IAPType.subscription) {
					i.Purchased(true);
				}
			}
			
			// Both saved counts are read first (0 if the key is absent), so saving one power-up
			// keeps the other.
			acCheat = PlayerPrefs.GetInt ("autocomplete");
			rudiCheat = PlayerPrefs.GetInt ("freezeRudolph");
			// Coin packs add a fixed amount. no_ads, restore and bonus only show a message in this
			// handler.
			switch(id) {
				case "coins":
					DBManager.IncreaseFunds("coins", 5000);
					ShowMessage("5000 coins were added to your balance!");
					break;
					
				case "coin_pack":
					DBManager.IncreaseFunds("coins", 11000);
					ShowMessage("11000 coins were added to your balance!");
					break;
					
				case "big_coin_pack":
					DBManager.IncreaseFunds("coins", 20000);
					ShowMessage("20000 coins were added to your balance!");
					break;
					
				case "huge_coin_pack":
					DBManager.IncreaseFunds("coins", 50000);
					ShowMessage("50000 coins were added to your balance!");
					break;

				case "mega_coin_pack":
					DBManager.IncreaseFunds("coins", 100000);
					ShowMessage("100.000 coins were added to your balance!");
					break;
					
				case "no_ads":
					ShowMessage("Ads disabled!");
					break;
					
				case "restore":
					ShowMessage("Restored transactions!");
					break;
					
				case "autocomplete_1":
					// For example, 2 stored plus autocomplete_2 passes 5.
					acCheat += 1;
					MenuController.instance.SetCheatsClicks (acCheat, rudiCheat);
					ShowMessage("Autocomplete Cheat were added to your inventory!");
					break;
					
				case "autocomplete_2":
					// The three autocomplete packs add 1, 3 and 5; the rudighost packs raise the
					// other count by the same steps.
					acCheat += 3;
					MenuController.instance.SetCheatsClicks (acCheat, rudiCheat);
					ShowMessage("Autocomplete Cheats were added to your inventory!");
					break;
					
				case "autocomplete_3":
					acCheat += 5;
					MenuController.instance.SetCheatsClicks (acCheat, rudiCheat);
					ShowMessage("Autocomplete Cheats were added to your inventory!");
					break;
					
				case "bonus":
					ShowMessage("Bonus level unlocked!");
					break;

				case "rudighost_1":
					rudiCheat += 1;
					MenuController.instance.SetCheatsClicks (acCheat, rudiCheat);
					ShowMessage("Rudolph Ghost Cheat were added to your inventory!");
					break;

				case "rudighost_2":
					rudiCheat += 3;
					MenuController.instance.SetCheatsClicks (acCheat, rudiCheat);
					ShowMessage("Rudolph Ghost Cheats were added to your inventory!");
					break;

				case "rudighost_3":
					rudiCheat += 5;
					MenuController.instance.SetCheatsClicks (acCheat, rudiCheat);
					ShowMessage("Rudolph Ghost Cheats were added to your inventory!");
					break;
			}
		}
		
		/// <summary>
		/// When no ShopManager instance exists, the message is dropped without any error.
		/// </summary>
		private void ShowMessage(string text) {
			if(ShopManager.GetInstance()) {
				ShopManager.ShowMessage(text);
			}
		}
		
		
		/// <summary>
		/// Passes the error text unchanged to the shop's message display.
		/// </summary>
		private void HandleFailedInventory(string error) {
			
			if(ShopManager.GetInstance()) {
				ShopManager.ShowMessage(error);
			}
		}

		
		private void HandleFailedPurchase(string error) {
			if(ShopManager.GetInstance()) {
				ShopManager.ShowMessage(error);
			}
		}
		
		
		/// <summary>
		/// Only logs the id, and only while IAPManager.isDebug is set.
		/// </summary>
		private void HandleSelectedItem(string id) {
			if(IAPManager.isDebug) {
				Debug.Log("Selected: " + id); 
			}
		}
		
		
		private void HandleDeselectedItem(string id) {
			if(IAPManager.isDebug) {
				Debug.Log("Deselected: " + id); 
			}
		}
		
		static Dictionary<string, int> itemAmounts; 
	}
}
