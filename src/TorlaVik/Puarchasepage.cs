/*
 * A Unity shop screen that spends coins from the saved player profile on hoverboards, mystery
 * boxes and upgrade levels for magnet, super shoes and booster, and falls back to an in-app
 * purchase when coins are short or offline help is needed. Show loads the profile into pf, fills
 * the coin, key and price labels and picks a level sprite for each upgrade through ChangeSprite.
 * Each coin purchase changes pf, saves it, reloads the labels and hands the profile to
 * Listeners.instance.profile. Each in-app path sets Utils.current_buy_state before calling
 * InAppPurchase.instance.PurchaseProduct, and shows an error popup when there is no internet.
 */
using UnityEngine;
using UnityEngine.UI;
using RunnerGame;





namespace TorlaVik

{




    /// <summary>
    /// The page passes its own type to the generic base, and its Show override receives that same
    /// type.
    /// </summary>
    public class Puarchasepage : TargetViewerBase<Puarchasepage>

    {




        [SerializeField]
        private Button HomeBtn;
        [SerializeField]
        private Button BuyMagnet;
        [SerializeField]
        private Button BuyShoes;
        [SerializeField]
        private Button Login;
        [SerializeField]
        private Button Doublecoins;
        [SerializeField]
        private Button starterpack;
        [SerializeField]
        private Button BuySkate;
        [SerializeField]
        private Button Mystery;
        [SerializeField]
        private Text buyhoverboardtext;
        [SerializeField]
        private Text buymysteryboxtext;


        [SerializeField]
        private Button MagnetCoin;

        [SerializeField]
        private Button ShoesCoin;

        [SerializeField]
        private Button BuyBooster;

        [SerializeField]
        private Sprite blanksprite;
        [SerializeField]
        private Sprite sprite1;
        [SerializeField]
        private Sprite sprite2;
        [SerializeField]
        private Sprite sprite3;
        [SerializeField]
        private Sprite sprite4;
        [SerializeField]
        private Sprite sprite5;


        [SerializeField] private Image MagnetImage;
        [SerializeField] private Image SuperShoesImage;
        [SerializeField] private Image BoosterImage;

        [SerializeField]
        private Text buymagnettext;
        [SerializeField]
        private Text buysupershoestext;
        [SerializeField]
        private Text buyboostertext;


        [SerializeField]
        private Text keytext;
        [SerializeField]
        private Text cointext;

        /// <summary>
        /// Starts as an empty lambda, so invoking it does nothing until Start adds
        /// InAppChangeSprite and is never a null call; code that invokes it gets a reload of the
        /// stored profile and a redraw of sprites and labels.
        /// </summary>
        public System.Action changesprite = () => { };



        /// <summary>
        /// Coin price of one hoverboard; Show sets it to 300 and CutHoverboardCoins deducts it.
        /// </summary>
        int x1;
        int x2;
        /// <summary>
        /// Working copy of the saved profile; the coin handlers read it, so it must be loaded by
        /// Show, InAppEvent or UpdateCoinAndKeys before any button is used.
        /// </summary>
        private PlayerProfile pf;



        /// <summary>
        /// Wires the buttons once; the upgrade and item buttons go to the coin handlers, which only
        /// use in-app purchase as a fallback.
        /// </summary>
        void Start()

        {

            HomeBtn.onClick.AddListener(HomeAction);
            Login.onClick.AddListener(FacebookGiftLogin);
            BuySkate.onClick.AddListener(CutHoverboardCoins);
            Mystery.onClick.AddListener(CutMysteryBoxCoins);

            MagnetCoin.onClick.AddListener(CutMagnetCoin);
            ShoesCoin.onClick.AddListener(CutShoesCoin);
            BuyBooster.onClick.AddListener(CutBoosterCoin);

            Doublecoins.onClick.AddListener(dblcoin);
            starterpack.onClick.AddListener(startpack);


            // Added with += so the empty starting lambda stays in the chain and both run on
            // invoke.
            changesprite += InAppChangeSprite;
        }

        private void HomeAction()

        {
            
            // The page is looked up by namespace-qualified type name, so renaming or moving the
            // Homepage class changes this string too; the shop hides itself after the home page is
            // asked to display.
            Displayer.Instance.Display(System.Type.GetType("TorlaVik.Homepage"));
            Hide();
        }



        /// <summary>
        /// PurchaseProduct takes no product argument, so the static Utils.current_buy_state set
        /// just before it is the only thing telling it what to buy; the two lines must stay in this
        /// order.
        /// </summary>
        void MagnetPurchase()
        {
            if (Utils.IsInternetAvailable)
            {

                Utils.current_buy_state = PURCHASE_STATE.MAGNET_DURABILITY;
                InAppPurchase.instance.PurchaseProduct();
            }
            else
            {
                // Offline, nothing is bought and only a popup with two empty callbacks is shown.
                Displayer.Instance.Display(new ErrorPopup.PopupData("No Internet Available", () => { }, () => { }));
            }
        }

        /// <summary>
        /// Same online check and state-then-purchase order as the other in-app helpers, with
        /// STARTER_PACK as the state.
        /// </summary>
        void ShoesPaurChase()
        {
            if (Utils.IsInternetAvailable)
            {

                Utils.current_buy_state = PURCHASE_STATE.STARTER_PACK;
                InAppPurchase.instance.PurchaseProduct();
            }
            else
            {
                Displayer.Instance.Display(new ErrorPopup.PopupData("No Internet Available", () => { }, () => { }));
            }
        }

        /// <summary>
        /// Starts the login of Invite_FR only when online; otherwise shows the same offline popup.
        /// </summary>
        void FacebookGiftLogin()
        {
            if (Utils.IsInternetAvailable)
            {
                Invite_FR.instance.FBlogin();
            }
            else
            {
                Displayer.Instance.Display(new ErrorPopup.PopupData("No Internet Available", () => { }, () => { }));
            }
        }

        /// <summary>
        /// Buys a hoverboard with real money rather than coins, again through the buy state.
        /// </summary>
        void SkateBoard()
        {
            if (Utils.IsInternetAvailable)
            {
                Utils.current_buy_state = PURCHASE_STATE.HOVERBOARD;
                InAppPurchase.instance.PurchaseProduct();
            }
            else
            {
                Displayer.Instance.Display(new ErrorPopup.PopupData("No Internet Available", () => { }, () => { }));
            }
        }

        /// <summary>
        /// In-app route for a mystery box, kept in line with the coin route in CutMysteryBoxCoins.
        /// </summary>
        void MysteryBox()
        {

            if (Utils.IsInternetAvailable)
            {

                Utils.current_buy_state = PURCHASE_STATE.MYSTERYBOX;
                InAppPurchase.instance.PurchaseProduct();
            }
            else
            {
                Displayer.Instance.Display(new ErrorPopup.PopupData("No Internet Available", () => { }, () => { }));
            }
        }


        /// <summary>
        /// Sets VAULT_OF_COINS as the buy state, then starts the purchase.
        /// </summary>
        void CoinMagnet()
        {
            if (Utils.IsInternetAvailable)
            {

                Utils.current_buy_state = PURCHASE_STATE.VAULT_OF_COINS;
                InAppPurchase.instance.PurchaseProduct();
            }
            else
            {
                Displayer.Instance.Display(new ErrorPopup.PopupData("No Internet Available", () => { }, () => { }));
            }
        }


        /// <summary>
        /// In-app route for a shoes level, the same state used by the fallback in CutShoesCoin.
        /// </summary>
        void CoinShoes()
        {
            if (Utils.IsInternetAvailable)
            {

                Utils.current_buy_state = PURCHASE_STATE.SHOES_DURABILITY;
                InAppPurchase.instance.PurchaseProduct();
            }
            else
            {
                Displayer.Instance.Display(new ErrorPopup.PopupData("No Internet Available", () => { }, () => { }));
            }
        }


        /// <summary>
        /// In-app route for a booster level, the same state used by the fallback in CutBoosterCoin.
        /// </summary>
        void BoosterBuy()
        {
            if (Utils.IsInternetAvailable)
            {

                Utils.current_buy_state = PURCHASE_STATE.BOOSTER_DURABILITY;
                InAppPurchase.instance.PurchaseProduct();
            }
            else
            {
                Displayer.Instance.Display(new ErrorPopup.PopupData("No Internet Available", () => { }, () => { }));
            }
        }


        /// <summary>
        /// Handler of the Doublecoins button; the product is chosen only by the DOUBLE_COINS state.
        /// </summary>
        void dblcoin()
        {
            if (Utils.IsInternetAvailable)
            {
                Utils.current_buy_state = PURCHASE_STATE.DOUBLE_COINS;
                InAppPurchase.instance.PurchaseProduct();

            }
            else
            {
                Displayer.Instance.Display(new ErrorPopup.PopupData("No Internet Available", () => { }, () => { }));
            }
        }

        /// <summary>
        /// Handler of the starterpack button, using the STARTER_PACK state.
        /// </summary>
        void startpack()
        {
            if (Utils.IsInternetAvailable)
            {
                Utils.current_buy_state = PURCHASE_STATE.STARTER_PACK;
                InAppPurchase.instance.PurchaseProduct();

            }
            else
            {
                Displayer.Instance.Display(new ErrorPopup.PopupData("No Internet Available", () => { }, () => { }));
            }
        }



        /// <summary>
        /// Reloads the profile on every opening, so coins earned elsewhere show up; the page
        /// argument is not used and the base receives this instance.
        /// </summary>
        protected override void Show(Puarchasepage page)

        {

            pf = new PlayerProfile();
            // LoadPlayerProfile returns the stored profile, which replaces the empty one just
            // created.
            pf = pf.LoadPlayerProfile();
            base.Show(this);
            // The hoverboard price is reset here, so a hoverboard bought before the first Show
            // would deduct 0 from pf.
            x1 = 300;
            x2 = 0;


            cointext.text = pf.coins.ToString();
            keytext.text = pf.playerKeys.ToString();
            // Fixed prices shown on the labels; they must match the literals checked in
            // CutHoverboardCoins and CutMysteryBoxCoins.
            buyhoverboardtext.text = (300).ToString();
            buymysteryboxtext.text = (500).ToString();


            // Sets sprites and upgrade prices from pf, and may save pf if a progress value is
            // still 0.
            ChangeSprite();

            // Logs the raw stored profile string kept under the PlayerPrefs key PlayerProfile.
            MyDebug.Log(PlayerPrefs.GetString("PlayerProfile"));

            if (Utils.IsInternetAvailable)
            {
                // Restore is only requested when online.
                Utils.RestoreProducts();
            }
        }




        /// <summary>
        /// Refreshes the page after an in-app change without calling the base Show or restoring
        /// products; it runs at the end of InAppChangeSprite.
        /// </summary>
        public void InAppEvent()
        {
            pf = new PlayerProfile();
            pf = pf.LoadPlayerProfile();

            cointext.text = pf.coins.ToString();
            keytext.text = pf.playerKeys.ToString();
            buyhoverboardtext.text = (300).ToString();
            buymysteryboxtext.text = (500).ToString();

            ChangeSprite();
        }

        /// <summary>
        /// Replaces pf with a fresh load from storage, so anything not yet saved in pf is lost; the
        /// coin handlers call it only after saving.
        /// </summary>
        void UpdateCoinAndKeys()
        {
            pf = new PlayerProfile();
            pf = pf.LoadPlayerProfile();
            cointext.text = pf.coins.ToString();
            keytext.text = pf.playerKeys.ToString();
        }

        void CutHoverboardCoins()
        {
            // Check uses the literal 300 while the deduction uses x1; both are 300 after Show.
            // Example: 450 coins leaves 150 and adds one skateboard.
            if (pf.coins >= 300)
            {
                pf.coins -= x1;
                pf.skateboard++;
                pf.SavePlayerProfile();
                UpdateCoinAndKeys();
                // The reloaded profile is shared with Listeners, so other code sees the new
                // counts.
                Listeners.instance.profile = pf;
            }
            else
            {
                // Not enough coins: offers the hoverboard for real money instead.
                if (Utils.IsInternetAvailable)
                {
                    Utils.current_buy_state = PURCHASE_STATE.HOVERBOARD;
                    InAppPurchase.instance.PurchaseProduct();
                }
                else
                {
                    Displayer.Instance.Display(new ErrorPopup.PopupData("Internet Not Available", () => { }));
                }
            }
        }

        void CutMysteryBoxCoins()
        {
            // Example: 520 coins leaves 20 and one more mystery box, then the prize page opens and
            // this page hides.
            if (pf.coins >= 500)
            {
                pf.coins -= 500;
                pf.player_mystery_box++;
                pf.SavePlayerProfile();
                UpdateCoinAndKeys();
                Displayer.Instance.Display(System.Type.GetType("TorlaVik.BoxPrizePage"));
                Hide();
                Listeners.instance.profile = pf;
            }
            else
            {
                if (Utils.IsInternetAvailable)
                {
                    Utils.current_buy_state = PURCHASE_STATE.MYSTERYBOX;
                    InAppPurchase.instance.PurchaseProduct();
                }
                else
                {
                    Displayer.Instance.Display(new ErrorPopup.PopupData("Internet Not Available", () => { }));
                }
            }
        }


        /// <summary>
        /// Works on the profile held by Listeners, reloaded from storage. A level of 0 is raised to
        /// 1, saved, and falls through to case 1; level 6 only logs and leaves the current sprite;
        /// any other value changes nothing.
        /// </summary>
        void InAppChangeSprite()
        {
            var profile = Listeners.instance.profile;
            profile = profile.LoadPlayerProfile();
            switch (profile.booster_progress)
            {
                case 0:
                    profile.booster_progress = 1;
                    profile.SavePlayerProfile();
                    goto case 1;
                case 1:
                    BoosterImage.sprite = sprite1;
                    break;
                case 2:
                    BoosterImage.sprite = sprite2;
                    break;
                case 3:
                    BoosterImage.sprite = sprite3;
                    break;

                case 4:
                    BoosterImage.sprite = sprite4;
                    break;
                case 5:
                    BoosterImage.sprite = sprite5;
                    break;
                case 6:
                    MyDebug.Log("In 6 Booster image operation ");

                    break;
            }
            // Same level-to-sprite mapping for the magnet, using the shared sprite1 to sprite5.
            switch (profile.magnet_progress)
            {
                case 0:
                    profile.magnet_progress = 1;
                    profile.SavePlayerProfile();
                    goto case 1;

                case 1:
                    MagnetImage.sprite = sprite1;
                    break;
                case 2:
                    MagnetImage.sprite = sprite2;
                    break;
                case 3:
                    MagnetImage.sprite = sprite3;
                    break;

                case 4:
                    MagnetImage.sprite = sprite4;
                    break;
                case 5:
                    MagnetImage.sprite = sprite5;
                    break;
                case 6:
                    MyDebug.Log("Magnet 6 drop ");

                    break;
            }
            // Same mapping for super shoes.
            switch (profile.supershoes_progress)
            {
                case 0:
                    profile.supershoes_progress = 1;
                    profile.SavePlayerProfile();
                    goto case 1;

                case 1:
                    SuperShoesImage.sprite = sprite1;
                    break;
                case 2:
                    SuperShoesImage.sprite = sprite2;
                    break;
                case 3:
                    SuperShoesImage.sprite = sprite3;
                    break;

                case 4:
                    SuperShoesImage.sprite = sprite4;
                    break;
                case 5:
                    SuperShoesImage.sprite = sprite5;
                    break;
                case 6:
                    MyDebug.Log("Super shoes 6 drop ");

                    break;
            }


            // Reloads again so Listeners holds what was saved, then InAppEvent reloads pf and
            // repeats the sprite and price update through ChangeSprite.
            Listeners.instance.profile = profile.LoadPlayerProfile();
            InAppEvent();


        }


        /// <summary>
        /// Same mapping as InAppChangeSprite but on pf, followed by the price labels. Because a
        /// level of 0 is raised to 1 first, the lowest shown price is a full unit, never 0.
        /// </summary>
        void ChangeSprite()
        {





            int temp;

            temp = pf.booster_progress;
            switch (temp)
            {
                case 0:
                    pf.booster_progress = 1;
                    pf.SavePlayerProfile();
                    goto case 1;
                case 1:
                    BoosterImage.sprite = sprite1;
                    break;
                case 2:
                    BoosterImage.sprite = sprite2;
                    break;
                case 3:
                    BoosterImage.sprite = sprite3;
                    break;

                case 4:
                    BoosterImage.sprite = sprite4;
                    break;
                case 5:
                    BoosterImage.sprite = sprite5;
                    break;
                case 6:
                    MyDebug.Log("In 6 Booster image operation ");

                    break;
            }

            temp = pf.magnet_progress;
            switch (temp)
            {
                case 0:
                    pf.magnet_progress = 1;
                    pf.SavePlayerProfile();
                    goto case 1;

                case 1:
                    MagnetImage.sprite = sprite1;
                    break;
                case 2:
                    MagnetImage.sprite = sprite2;
                    break;
                case 3:
                    MagnetImage.sprite = sprite3;
                    break;

                case 4:
                    MagnetImage.sprite = sprite4;
                    break;
                case 5:
                    MagnetImage.sprite = sprite5;
                    break;
                case 6:
                    MyDebug.Log("Magnet 6 drop ");

                    break;
            }
            temp = pf.supershoes_progress;
            switch (temp)
            {
                case 0:
                    pf.supershoes_progress = 1;
                    pf.SavePlayerProfile();
                    goto case 1;

                case 1:
                    SuperShoesImage.sprite = sprite1;
                    break;
                case 2:
                    SuperShoesImage.sprite = sprite2;
                    break;
                case 3:
                    SuperShoesImage.sprite = sprite3;
                    break;

                case 4:
                    SuperShoesImage.sprite = sprite4;
                    break;
                case 5:
                    SuperShoesImage.sprite = sprite5;
                    break;
                case 6:
                    MyDebug.Log("Super shoes 6 drop ");

                    break;
            }

            // Price of the next level is the unit price times the current level. Example: magnet
            // level 3 shows 4500, booster level 2 shows 1600.
            buymagnettext.text = ((1500) * pf.magnet_progress).ToString();
            buysupershoestext.text = ((1500) * pf.supershoes_progress).ToString();
            buyboostertext.text = ((800 )* pf.booster_progress).ToString();
        }




        /// <summary>
        /// Buys one magnet level with coins only while the level is below 5; at level 5 the button
        /// does nothing and shows no popup.
        /// </summary>
        void CutMagnetCoin()
        {
            if (pf.magnet_progress < 5)
            {

                int temp = pf.magnet_progress;
                // Cost grows with the level. Example: level 2 with 3500 coins costs 3000, leaving
                // 500 and level 3.
                if (pf.coins >= 1500 * temp)
                {
                    pf.coins -= 1500 * (temp);
                    pf.magnet_progress++;
                    // Redraws the sprite for the new level before the save on the next line;
                    // ChangeSprite also rewrites the price label.
                    ChangeSprite();
                    pf.SavePlayerProfile();
                    // Adding one and then subtracting one gives the new level, so the label shows
                    // the next price. Example: level 3 shows 4500.
                    temp = pf.magnet_progress + 1;
                    buymagnettext.text = ((1500) * (temp - 1)).ToString();
                    // Reloads pf from what was just saved, and that reloaded profile is what
                    // Listeners receives.
                    UpdateCoinAndKeys();
                    Listeners.instance.profile = pf;
                }

                else
                {
                    // Not enough coins: falls back to buying the magnet level for real money.
                    MyDebug.Log("Purchase Operation of ");
                    if (Utils.IsInternetAvailable)
                    {
                        Utils.current_buy_state = PURCHASE_STATE.MAGNET_DURABILITY;
                        InAppPurchase.instance.PurchaseProduct();
                    }
                    else
                    {
                        Displayer.Instance.Display(new ErrorPopup.PopupData("Internet Not Available", () => { }));
                    }
                }
            }
        }

        void CutShoesCoin()
        {
            // Shoes upgrade with the same cap of 5 and unit price 1500 as the magnet.
            if (pf.supershoes_progress < 5)
            {
                int temp = pf.supershoes_progress;
                if (pf.coins >= 1500 * temp)
                {
                    pf.coins -= 1500 * (temp);
                    pf.supershoes_progress++;
                    ChangeSprite();
                    pf.SavePlayerProfile();
                    // Yields the new level, so the label shows the cost of the next step.
                    temp = pf.supershoes_progress + 1;
                    buysupershoestext.text = ((1500) * (temp - 1)).ToString();
                    UpdateCoinAndKeys();
                    Listeners.instance.profile = pf;
                }
                else
                {

                    // Short on coins, so the shoes level is offered as an in-app purchase.
                    MyDebug.Log("In App Operation of Shoes  ");
                    if (Utils.IsInternetAvailable)
                    {
                        Utils.current_buy_state = PURCHASE_STATE.SHOES_DURABILITY;
                        InAppPurchase.instance.PurchaseProduct();
                    }
                    else
                    {
                        Displayer.Instance.Display(new ErrorPopup.PopupData("Internet Not Available", () => { }));
                    }
                }
            }
        }
        void CutBoosterCoin()
        {
            // Booster upgrade with a cap of 5 and a cheaper unit price of 800. Example: level 4
            // costs 3200 and raises it to 5, after which the handler no longer acts.
            if (pf.booster_progress < 5)
            {
                int temp = pf.booster_progress;
                if (pf.coins >= 800 * temp)
                {
                    pf.coins -= 800 * (temp);
                    pf.booster_progress++;
                    ChangeSprite();
                    pf.SavePlayerProfile();
                    // Same plus-one, minus-one step as the other upgrades; the label ends at 800
                    // times the new level.
                    temp = pf.booster_progress + 1;
                    buyboostertext.text = ((800) * (temp - 1)).ToString();
                    UpdateCoinAndKeys();
                    Listeners.instance.profile = pf;
                }
                else
                {

                    // Falls back to the in-app booster purchase when coins are short.
                    MyDebug.Log("In App Operation of booster ");
                    if (Utils.IsInternetAvailable)
                    {
                        Utils.current_buy_state = PURCHASE_STATE.BOOSTER_DURABILITY;
                        InAppPurchase.instance.PurchaseProduct();
                    }
                    else
                    {
                        Displayer.Instance.Display(new ErrorPopup.PopupData("Internet Not Available", () => { }));
                    }
                }
            }
        }

     }
}
