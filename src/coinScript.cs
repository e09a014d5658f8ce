/*
 * Runs the in-game store and the mission-progress display from a PlayerProfile held in pf. The
 * profile is loaded from storage in Start and on every enable, and can be replaced through
 * profileaction. Update then copies coins and keys to labels and redraws five progress markers
 * each for magnet, super shoes and booster every frame. The upgrade and item methods spend coins
 * from pf and save it. When coins fall short, they hand off to InAppPurchase after setting
 * Utils.current_buy_state, or show internetPanel when offline; the Buy methods go to that purchase
 * path directly.
 */
using UnityEngine;
using UnityEngine.UI;
using RunnerGame;

using System;

public class coinScript : Base {
	public static coinScript instance;
	public PlayerProfile pf;

	/// <summary>
	/// x1 is the per-level deduction unit, reset to 300 on every enable. x2 keeps the last amount
	/// an upgrade deducted.
	/// </summary>
	public int x1;
	public int x2;
	public Text mysteryBoxCoinText,mysteryeboxKeyText,
	buysupershoesText,buymagnetText,
	buyboosterText,buyhoverboardText,buymysteryboxText,coin,key;
	public GameObject internetPanel,mysteryBoxPage,inAppPanel;
	public GameObject magnet_missionProgress1,
	magnet_missionProgress2,magnet_missionProgress3,
	magnet_missionProgress4,magnet_missionProgress5;
	public GameObject supershoes_missionProgress1,
	supershoes_missionProgress2,supershoes_missionProgress3,
	supershoes_missionProgress4,supershoes_missionProgress5;
	public GameObject booster_missionProgress1,
	booster_missionProgress2,booster_missionProgress3,
	booster_missionProgress4,booster_missionProgress5;

	/// <summary>
	/// Starts as an empty delegate, so invoking it before Start is harmless. Once Start subscribes
	/// ProfileActionSetup, invoking it swaps in the given profile and redraws the markers.
	/// </summary>
	public Action<PlayerProfile> profileaction = delegate(PlayerProfile a) { };

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// OnEnable runs before Start and already calls LoadProfile, so on first activation the profile
	/// is read from storage twice.
	/// </summary>
	protected override void Start()
	{
		LoadProfile();
		profileaction += ProfileActionSetup;
	}

	void ProfileActionSetup(PlayerProfile obj) {
		pf = obj;
		MagnetLoadOperation();
		SuperShoesOperation();
		BoosterOperation();
	}
	/// <summary>
	/// Resets x1 before LoadProfile, so the deduction unit is 300 each time the object is enabled
	/// again.
	/// </summary>
	protected override void OnEnable()
	{
		x1 = 300;
		LoadProfile();

	}
	protected override void OnDisable()
	{

	}
	protected override void OnDestroy()
	{

	}
	/// <summary>
	/// Redraws from pf every frame, so labels and markers follow any change to pf without a
	/// callback.
	/// </summary>
	void Update()
	{
		if(pf != null){
			coin.text = pf.coins.ToString();
			key.text = pf.playerKeys.ToString();
			mysteryBoxCoinText.text = pf.coins.ToString();
			mysteryeboxKeyText.text = pf.playerKeys.ToString();
			SuperShoesOperation();
			BoosterOperation();
			MagnetLoadOperation();
		}


	}
	/// <summary>
	/// For progress N from 1 to 4, turns on the first N markers; for 5 or more it turns on all
	/// five, and for 0 or below none. Markers are only switched on here, so lowering progress does
	/// not hide them.
	/// </summary>
	void SuperShoesOperation()
	{
		if (pf.supershoes_progress == 1)
		{
			supershoes_missionProgress1.SetActive (true);
		}
		else if (pf.supershoes_progress == 2)
		{
			supershoes_missionProgress1.SetActive (true);
			supershoes_missionProgress2.SetActive (true);
		}
		if (pf.supershoes_progress == 3)
		{
			supershoes_missionProgress1.SetActive (true);
			supershoes_missionProgress2.SetActive (true);
			supershoes_missionProgress3.SetActive (true);
		}
		if (pf.supershoes_progress == 4)
		{
			supershoes_missionProgress1.SetActive (true);
			supershoes_missionProgress2.SetActive (true);
			supershoes_missionProgress3.SetActive (true);
			supershoes_missionProgress4.SetActive (true);
		}
		if (pf.supershoes_progress >= 5)
		{
			supershoes_missionProgress1.SetActive (true);
			supershoes_missionProgress2.SetActive (true);
			supershoes_missionProgress3.SetActive (true);
			supershoes_missionProgress4.SetActive (true);
			supershoes_missionProgress5.SetActive (true);
		}
	}
	/// <summary>
	/// Same marker rule as SuperShoesOperation, applied to booster_progress.
	/// </summary>
	void BoosterOperation()
	{
		if (pf.booster_progress == 1)
		{
			booster_missionProgress1.SetActive (true);
		}
		else if (pf.booster_progress == 2)
		{
			booster_missionProgress1.SetActive (true);
			booster_missionProgress2.SetActive (true);
		}
		if (pf.booster_progress == 3)
		{
			booster_missionProgress1.SetActive (true);
			booster_missionProgress2.SetActive (true);
			booster_missionProgress3.SetActive (true);
		}
		if (pf.booster_progress == 4)
		{
			booster_missionProgress1.SetActive (true);
			booster_missionProgress2.SetActive (true);
			booster_missionProgress3.SetActive (true);
			booster_missionProgress4.SetActive (true);
		}
		if (pf.booster_progress >= 5)
		{
			booster_missionProgress1.SetActive (true);
			booster_missionProgress2.SetActive (true);
			booster_missionProgress3.SetActive (true);
			booster_missionProgress4.SetActive (true);
			booster_missionProgress5.SetActive (true);
		}
	}
	/// <summary>
	/// Same marker rule for magnet_progress, e.g. progress 3 lights markers 1 to 3.
	/// </summary>
	void MagnetLoadOperation()
	{
		if (pf.magnet_progress == 1)
		{
			magnet_missionProgress1.SetActive (true);
		}
		else if (pf.magnet_progress == 2)
		{
			magnet_missionProgress1.SetActive (true);
			magnet_missionProgress2.SetActive (true);
		}
		if (pf.magnet_progress == 3)
		{
			magnet_missionProgress1.SetActive (true);
			magnet_missionProgress2.SetActive (true);
			magnet_missionProgress3.SetActive (true);
		}
		if (pf.magnet_progress == 4)
		{
			magnet_missionProgress1.SetActive (true);
			magnet_missionProgress2.SetActive (true);
			magnet_missionProgress3.SetActive (true);
			magnet_missionProgress4.SetActive (true);
		}
		if (pf.magnet_progress >= 5)
		{
			magnet_missionProgress1.SetActive (true);
			magnet_missionProgress2.SetActive (true);
			magnet_missionProgress3.SetActive (true);
			magnet_missionProgress4.SetActive (true);
			magnet_missionProgress5.SetActive (true);
		}
	}
	/// <summary>
	/// Upgrades are offered while progress is below 6, so the level can reach 6. The label and the
	/// coin check use 1500 × next level, while the amount deducted is x1 × next level. At progress
	/// 2, a = 3: the label reads 4500, 4500 coins are required and 900 are taken with x1 = 300.
	/// After saving, the label moves on to the following level's price.
	/// </summary>
	public void cutMagnetCoins ()
	{
		if (pf.magnet_progress < 6)
		{
			int a = pf.magnet_progress + 1;
			buymagnetText.text = (1500 * a).ToString ();
			if (pf.coins >= 1500 * a)
			{
				pf.coins -= x1 * 1 * a;
				x2 = x1 * 1 * a;
				pf.magnet_progress++;
				MagnetLoadOperation();
				BoosterOperation();
				SuperShoesOperation();
				pf.SavePlayerProfile ();
				a = pf.magnet_progress + 1;
				buymagnetText.text = (1500 * a).ToString ();
			}
			else
			{
				// PurchaseProduct takes no argument, so the product is carried by
				// Utils.current_buy_state, which is set first. Offline, only internetPanel is
				// shown.
				if(Utils.IsInternetAvailable)
				{
					Utils.current_buy_state = PURCHASE_STATE.MAGNET_DURABILITY;
					InAppPurchase.instance.PurchaseProduct();
				}
				else
				{
					internetPanel.SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// Same flow as cutMagnetCoins for super shoes at 1500 per level. Only the magnet markers are
	/// refreshed after the increment; Update redraws the shoe markers on the next frame.
	/// </summary>
	public void cutSuperShoesCoins ()
	{
		
		if (pf.supershoes_progress < 6)
		{
			int a = pf.supershoes_progress + 1;
			buysupershoesText.text = (1500 * a).ToString ();
			if (pf.coins >= 1500 * a)
			{
				pf.coins -= x1 * 1 * a;
				x2 = x1 * 1 * a;
				pf.supershoes_progress++;
				MagnetLoadOperation();
				pf.SavePlayerProfile ();
				a = pf.supershoes_progress + 1;
				buysupershoesText.text = (1500 * a).ToString ();
			}
			else
			{
				if(Utils.IsInternetAvailable)
				{
					Utils.current_buy_state = PURCHASE_STATE.SHOES_DURABILITY;
					InAppPurchase.instance.PurchaseProduct();
				}
				else
				{
					internetPanel.SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// Booster upgrade: the label and check use 800 × next level, while the deduction stays x1 ×
	/// next level. At progress 0 the label shows 800, 800 coins are needed and 300 are taken. Only
	/// magnet markers are refreshed here.
	/// </summary>
	public void cutBoosterCoins ()
	{

		if (pf.booster_progress < 6)
		{
			int a = pf.booster_progress + 1;
			buyboosterText.text = (800 * a).ToString ();
			if (pf.coins >= 800 * a)
			{
				pf.coins -= x1 * 1 * a;
				x2 = x1 * 1 * a;
				pf.booster_progress++;
				MagnetLoadOperation();
				pf.SavePlayerProfile ();
				a = pf.booster_progress + 1;
				buyboosterText.text = (800 * a).ToString ();
			}
			else
			{
				if(Utils.IsInternetAvailable)
				{
					Utils.current_buy_state = PURCHASE_STATE.BOOSTER_DURABILITY;
					InAppPurchase.instance.PurchaseProduct();
				}
				else
				{
					internetPanel.SetActive(true);
				}
			}
		}

	}

	/// <summary>
	/// The hoverboard is shown and checked at 300, and x1 is deducted for one more board. There is
	/// no upper limit on boards here.
	/// </summary>
	public void cuthoverboardcoins()
	{
		buyhoverboardText.text = 300.ToString ();
		if (pf.coins >= 300)
		{
			pf.coins -= x1;
			pf.skateboard++;
			pf.SavePlayerProfile ();
		}
		else
		{
			if(Utils.IsInternetAvailable)
			{
				Utils.current_buy_state = PURCHASE_STATE.HOVERBOARD;
				InAppPurchase.instance.PurchaseProduct();
			}
			else
			{
				internetPanel.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Checks against 500, deducts x1 and adds one box, then switches from the in-app panel to the
	/// mystery box page before saving.
	/// </summary>
	public void cutmysteryBoxcoins()
	{
		buymysteryboxText.text = 500.ToString ();
		if (pf.coins >= 500)
		{
			pf.coins -= x1;
			pf.player_mystery_box++;
			mysteryBoxPage.SetActive (true);
			inAppPanel.SetActive (false);
			pf.SavePlayerProfile ();
		}
		else
		{
			if(Utils.IsInternetAvailable)
			{
				Utils.current_buy_state = PURCHASE_STATE.MYSTERYBOX;
				InAppPurchase.instance.PurchaseProduct();
			}
			else
			{
				internetPanel.SetActive(true);
			}
		}
	}
	#region delayed function magnet
	/// <summary>
	/// Each of these turns on one magnet marker alone, without the lower ones.
	/// </summary>
	void instantiate_2()
	{
		magnet_missionProgress2.SetActive(true);
	}
	void instantiate_3()
	{
		magnet_missionProgress3.SetActive(true);
	}
	void instantiate_4()
	{
		magnet_missionProgress4.SetActive(true);
	}
	void instantiate_5()
	{
		magnet_missionProgress5.SetActive(true);
	}
	#endregion


	#region InAppPurchase
	/// <summary>
	/// Each Buy method below goes straight to the in-app purchase path with its own PURCHASE_STATE
	/// and no coin check, or shows internetPanel when offline.
	/// </summary>
	public void BuyDoubleCoins ()
	{
		if(Utils.IsInternetAvailable)
		{
			Utils.current_buy_state = PURCHASE_STATE.DOUBLE_COINS;
			InAppPurchase.instance.PurchaseProduct();
		}
		else
		{
			internetPanel.SetActive(true);
		}
	}
	public void BuyProPack ()
	{
		if(Utils.IsInternetAvailable)
		{
			Utils.current_buy_state = PURCHASE_STATE.PRO_PACK;
			InAppPurchase.instance.PurchaseProduct();
		}
		else
		{
			internetPanel.SetActive(true);
		}
	}
	public void BuyStackCoins ()
	{
		if(Utils.IsInternetAvailable)
		{
			Utils.current_buy_state = PURCHASE_STATE.STACK_OF_COINS;
			InAppPurchase.instance.PurchaseProduct();
		}
		else
		{
			internetPanel.SetActive(true);
		}
	}
	public void BuyPileCoins ()
	{
		if(Utils.IsInternetAvailable)
		{
			Utils.current_buy_state = PURCHASE_STATE.PILE_OF_COINS;
			InAppPurchase.instance.PurchaseProduct();
		}
		else
		{
			internetPanel.SetActive(true);
		}
	}
	public void BuyVaultOfCoins ()
	{
		if(Utils.IsInternetAvailable)
		{
			Utils.current_buy_state = PURCHASE_STATE.VAULT_OF_COINS;
			InAppPurchase.instance.PurchaseProduct();
		}
		else
		{
			internetPanel.SetActive(true);
		}
	}
	public void BuybagOfCoins ()
	{
		if(Utils.IsInternetAvailable)
		{
			Utils.current_buy_state = PURCHASE_STATE.BAG_OF_COINS;
			InAppPurchase.instance.PurchaseProduct();
		}
		else
		{
			internetPanel.SetActive(true);
		}
	}
	public void BuyChestOfCoins ()
	{
		if(Utils.IsInternetAvailable)
		{
			Utils.current_buy_state = PURCHASE_STATE.CHEST_OF_COINS;
			InAppPurchase.instance.PurchaseProduct();
		}
		else
		{
			internetPanel.SetActive(true);
		}
	}
	public void BuyBunchOfKeys()
	{
		if(Utils.IsInternetAvailable)
		{
			Utils.current_buy_state = PURCHASE_STATE.BUNCH_OF_KEYS;
			InAppPurchase.instance.PurchaseProduct();
		}
		else
		{
			internetPanel.SetActive(true);
		}
	}

	public void BuyHeapOfKeys()
	{
		if(Utils.IsInternetAvailable)
		{
			Utils.current_buy_state = PURCHASE_STATE.HEAP_OF_KEYS;
			InAppPurchase.instance.PurchaseProduct();
		}
		else
		{
			internetPanel.SetActive(true);
		}
	}

	public void BuyStackOfKeys()
	{
		if(Utils.IsInternetAvailable)
		{
			Utils.current_buy_state = PURCHASE_STATE.STACK_OF_COINS;
			InAppPurchase.instance.PurchaseProduct();
		}
		else
		{
			internetPanel.SetActive(true);
		}
	}

	public void BuyCrateOfKeys()
	{
		if(Utils.IsInternetAvailable)
		{
			Utils.current_buy_state = PURCHASE_STATE.CRATE_OF_KEYS;
			InAppPurchase.instance.PurchaseProduct();
		}
		else
		{
			internetPanel.SetActive(true);
		}
	}

	public void closeIntenetPanel()
	{
		internetPanel.SetActive(false);
	}
	/// <summary>
	/// Replaces pf with the stored profile, sets the three upgrade labels to the next level's price
	/// and redraws the markers. Progress 0, 0, 0 gives labels 1500, 1500 and 800.
	/// </summary>
	void LoadProfile()
	{
		pf = new PlayerProfile ();
		pf = pf.LoadPlayerProfile ();
		int a = pf.magnet_progress + 1;
		int b = pf.supershoes_progress + 1;
		int c = pf.booster_progress + 1;
		buymagnetText.text = (1500 * a).ToString ();
		buysupershoesText.text = (1500 * b).ToString ();
		buyboosterText.text = (800 * c).ToString ();
		MagnetLoadOperation();
		BoosterOperation();
		SuperShoesOperation();
	}
	#endregion
}
