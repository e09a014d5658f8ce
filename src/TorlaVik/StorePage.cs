/*
 * Drives the in-app store page. Nine purchase buttons each select a product by writing a
 * PURCHASE_STATE to the static RunnerGame.Utils.current_buy_state, then call
 * InAppPurchase.PurchaseProduct, which takes no argument. Every purchase first checks for a
 * connection and shows an error popup when offline. Showing the page restores earlier purchases
 * when online.
 */
using UnityEngine;
using TorlaVik;
using UnityEngine.UI;
using System;
using RunnerGame;

namespace TorlaVik
{
    public class StorePage : TargetViewerBase<StorePage> {

        [SerializeField]
        Button HomeBtn;

        [SerializeField]
		Button StackofCoin;

		[SerializeField]
		Button PileofCoin;

		[SerializeField]
		Button BagofCoins;

		[SerializeField]
		Button ChestofCoin;

		[SerializeField]
		Button VaultofCoin;

		[SerializeField]
		Button BunchofKey;

		[SerializeField]
		Button HeapofKey;

		[SerializeField]
		Button StackofKey;

		[SerializeField]
		Button CrateofKey;

        // Use this for initialization
		void Start () 
        {
            HomeBtn.onClick.AddListener(HomeAction);

			StackofCoin.onClick.AddListener (StackBuy);

			PileofCoin.onClick.AddListener (PileBuy);

			BagofCoins.onClick.AddListener (BagBuy);

			ChestofCoin.onClick.AddListener (ChestBuy);

			VaultofCoin.onClick.AddListener (VaultBuy);

			BunchofKey.onClick.AddListener (BunchBuy);

			HeapofKey.onClick.AddListener (HeapBuy);

			StackofKey.onClick.AddListener (StackKeyBuy);

			CrateofKey.onClick.AddListener (CrateBuy);
	    }

		
		void HomeAction()
        {
			Displayer.Instance.Display(System.Type.GetType("TorlaVik.Homepage"));
            Hide();
        }
        protected override void Show(StorePage page)
        {
            base.Show(this);
            // When offline, the restore is skipped and no message is shown.
            if (RunnerGame.Utils.IsInternetAvailable)
                RunnerGame.Utils.RestoreProducts();
                      
        }

        void StackBuy()
        {
            if (RunnerGame.Utils.IsInternetAvailable)
            {
                // The state is set before PurchaseProduct runs because that call takes no
                // argument.
                RunnerGame.Utils.current_buy_state = PURCHASE_STATE.STACK_OF_COINS;
                InAppPurchase.instance.PurchaseProduct();
            }
            else
            {
                // The coin purchases pass two empty callbacks to the error popup, while the key
                // purchases pass one.
                Displayer.Instance.Display(new ErrorPopup.PopupData("No Internet Available" , ()=> { }, ()=>{ }));
            }
        }

        void PileBuy()
        {
            if (RunnerGame.Utils.IsInternetAvailable)
            {
                RunnerGame.Utils.current_buy_state = PURCHASE_STATE.PILE_OF_COINS;
                InAppPurchase.instance.PurchaseProduct(); 
            }
            else
            {
				Displayer.Instance.Display(new ErrorPopup.PopupData("No Internet Available" , ()=> { }, ()=>{ }));
            }
        }

        void BagBuy()
        {
            if (RunnerGame.Utils.IsInternetAvailable)
            {
                RunnerGame.Utils.current_buy_state = PURCHASE_STATE.BAG_OF_COINS;
                InAppPurchase.instance.PurchaseProduct();
            }
            else
            {
				Displayer.Instance.Display(new ErrorPopup.PopupData("No Internet Available" , ()=> { }, ()=>{ }));
            }
        }

        void ChestBuy()
        {
            if (RunnerGame.Utils.IsInternetAvailable)
            {
                RunnerGame.Utils.current_buy_state = PURCHASE_STATE.CHEST_OF_COINS;
                InAppPurchase.instance.PurchaseProduct();
            }
            else
            {
				Displayer.Instance.Display(new ErrorPopup.PopupData("No Internet Available" , ()=> { }, ()=>{ }));
            }
        }

        void VaultBuy()
        {
            if (RunnerGame.Utils.IsInternetAvailable)
            {
                RunnerGame.Utils.current_buy_state = PURCHASE_STATE.VAULT_OF_COINS;
                InAppPurchase.instance.PurchaseProduct();
            }
            else
            {
				Displayer.Instance.Display(new ErrorPopup.PopupData("No Internet Available" , ()=> { }, ()=>{ }));
            }
        }


		void BunchBuy()
		{
			if (RunnerGame.Utils.IsInternetAvailable)
			{
				// The key purchases follow the same order as the coin ones: set the state, then
				// purchase.
				RunnerGame.Utils.current_buy_state = PURCHASE_STATE.BUNCH_OF_KEYS;
				InAppPurchase.instance.PurchaseProduct();
			}
			else
			{
				Displayer.Instance.Display(new ErrorPopup.PopupData("No Internet Available", ()=> { }));
			}
		}

		void HeapBuy()
		{
			if (RunnerGame.Utils.IsInternetAvailable)
			{
			    RunnerGame.Utils.current_buy_state = PURCHASE_STATE.HEAP_OF_KEYS;
				InAppPurchase.instance.PurchaseProduct();
			}
			else
			{
				Displayer.Instance.Display(new ErrorPopup.PopupData("No Internet Available", ()=> { }));
			}
		}

		void StackKeyBuy()
		{
			if (RunnerGame.Utils.IsInternetAvailable)
			{
				// This button selects PURCHASE_STATE.SACK_OF_KEYS.
				RunnerGame.Utils.current_buy_state = PURCHASE_STATE.SACK_OF_KEYS;
				InAppPurchase.instance.PurchaseProduct();
			}
			else
			{
				Displayer.Instance.Display(new ErrorPopup.PopupData("No Internet Available", ()=> { }));
			}
		}

		void CrateBuy()
		{
			if (RunnerGame.Utils.IsInternetAvailable)
			{
				RunnerGame.Utils.current_buy_state = PURCHASE_STATE.CRATE_OF_KEYS;
				InAppPurchase.instance.PurchaseProduct();
			}
			else
			{
				Displayer.Instance.Display(new ErrorPopup.PopupData("No Internet Available", ()=> { }));
			}
		}
    }

}
