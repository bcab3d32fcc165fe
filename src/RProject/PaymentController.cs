/*
 * Connects the game to the Unibill in-app purchase library. Start checks that the inventory
 * resource exists, subscribes the handlers to Unibiller events, initialises the biller and caches
 * its purchasable items. A button click picks an item by enum index, opens a tracking session and
 * asks Unibiller to start the purchase. Unibiller later calls one of the handlers: a completed
 * purchase grants a boost amount taken from ConfigManager to GameManager, while a cancelled or
 * failed one only reports. Each of these three outcomes ends the tracking session and shows a
 * one-button notice.
 */
namespace RProject
{
    using UnityEngine;

    public class PaymentController : SingletonMono<PaymentController>
    {

        /// <summary>
        /// The items.
        /// </summary>
        private PurchasableItem[] items;

        /// <summary>
        /// Determines is the United Biller initialized success at the first time
        /// </summary>
        private bool firstTimeInitialize;

        /// <summary>
        /// Determines is the United Biller initialized success
        /// </summary>
        private bool initialzingSuccess;

        private void Start()
        {
            // Resources.Load returns null when no resource exists at that path. The GameObject is
            // then disabled before any event is subscribed, so no handler here ever runs and items
            // stays null.
            if(Resources.Load("unibillInventory.json") == null)
            {
                Debug.LogError("You must define your purchasable inventory within the inventory editor!");
                this.gameObject.SetActive(false);
                return;
            }

            // The handlers are attached before Initialise, so a ready or purchase event raised
            // during or after initialisation reaches this controller.
            Unibiller.onBillerReady += this.onBillerReady;
            Unibiller.onTransactionsRestored += this.onTransactionsRestored;
            Unibiller.onPurchaseCancelled += this.onCancelled;
            Unibiller.onPurchaseFailed += this.onFailed;
            Unibiller.onPurchaseComplete += this.onPurchased;
            Unibiller.Initialise();

            // purchaseItemClick indexes this array with a PurchaseItems value cast to int. The
            // array order returned by Unibiller must therefore line up with the enum values.
            this.items = Unibiller.AllPurchasableItems;
        }

        /// <summary>
        /// Update this instance.
        /// </summary>
        private void Update()
        {

        }

        /// <summary>
        /// Occurs when purchase item button clicked, based on the id the correct item will be purchased
        /// </summary>
        /// <param name="itemidx">The purchased item index</param>
        public void purchaseItemClick(PurchaseItems itemidx)
        {
            // The enum value maps directly to an array slot, so a value of 2 reads items[2]. A
            // value outside the array length throws IndexOutOfRangeException before tracking
            // starts. The item read again at the purchase call is the same one.
            PurchasableItem targetItem = this.items[(int)itemidx];

            // start iap session
            SingletonMono<RSystem>.instance.trackingManager.OnIAPSessionStarted(targetItem);

            Unibiller.initiatePurchase(this.items[(int)itemidx]);
        }

        /// <summary>
        /// Only the first ready callback decides initialzingSuccess and may show the failure
        /// notice. Later callbacks just log the state. Any state other than CRITICAL_ERROR counts
        /// as success.
        /// </summary>
        private void onBillerReady(UnibillState state)
        {
            // First initialize, the initializing result will be handled to check is successfull even
            // user enter the game the internet connection is not ready.
            if (!this.firstTimeInitialize)
            {
                if (state == UnibillState.CRITICAL_ERROR)
                {
                    // The delegate runs when the OK button is pressed and only hides the notice.
                    SingletonMono<NoticeViewController>.instance.ShowMe(RMessageType.OKBtnOnly,
                                                                        "Notice",
                                                                        "Payment was failed to initialize.", delegate()
                    {
                        SingletonMono<NoticeViewController>.instance.Hide();
                    }, null);

                    this.initialzingSuccess = false;
                }
                else 
                {
                    this.initialzingSuccess = true;
                }

                this.firstTimeInitialize = true;
            }

            Debug.Log("onBillerReady:" + state);
        }

        /// <summary>
        /// The success flag is not inspected, so a failed restore logs the same message as a
        /// successful one.
        /// </summary>
        private void onTransactionsRestored(bool success)
        {
            Debug.Log("Transactions restored.");
        }

        /// <summary>
        /// The product id selects a boost config id: fireball uses 2, extrascore uses 1 and shield
        /// uses 3. The amountsell of that config is then granted. For an id matching none of the
        /// cases, no boost is added and boostConfig reaches the tracking call as null.
        /// </summary>
        private void onPurchased(PurchasableItem item)
        {
            Debug.Log("Purchase OK: " + item.Id);
            // GetPurchaseCount is read after the purchase completed, so the logged count includes
            // this purchase.
            Debug.Log(string.Format("{0} has now been purchased {1} times.", item.name, Unibiller.GetPurchaseCount(item)));

            BoostConfig boostConfig = null;
            switch ( item.Id )
            {
                case "com.oblerex.worldcuprun.fireball":
                    if (boostConfig == null)
                        boostConfig = Singleton<ConfigManager>.instance.configBoost.GetConfigById(2);
                    // A fireball purchase adds amountsell fire balls from config 2, so an
                    // amountsell of 5 gives five.
                    SingletonMono<GameManager>.instance.AddBoot(ItemType.FireBall, boostConfig.amountsell);
                break;

                case "com.oblerex.worldcuprun.extrascore":
                    if (boostConfig == null)
                        boostConfig = Singleton<ConfigManager>.instance.configBoost.GetConfigById(1);
                    SingletonMono<GameManager>.instance.AddBoot(ItemType.ExtraScore, boostConfig.amountsell);
                break;

                case "com.oblerex.worldcuprun.shield":
                    if (boostConfig == null)
                        boostConfig = Singleton<ConfigManager>.instance.configBoost.GetConfigById(3);
                    SingletonMono<GameManager>.instance.AddBoot(ItemType.Shield, boostConfig.amountsell);
                break;
            }

            // show purchase OK message.
            SingletonMono<NoticeViewController>.instance.ShowMe(RMessageType.OKBtnOnly,
                                                                "Notice",
                                                                "Thank you. Your purchase was successful.", delegate()
                {
                    SingletonMono<NoticeViewController>.instance.Hide();
                }, null);

            // Iap session ended
            SingletonMono<RSystem>.instance.trackingManager.OnIAPSessionEnded(TrackingManager.PurchaseResult.SUCCEEDED, item, boostConfig);
            
        }

        /// <summary>
        /// This uses the same id-to-config lookup as onPurchased, but only so the tracking session
        /// can report which boost was cancelled. Nothing is granted. Unlike onPurchased, the
        /// session is ended before the notice is shown.
        /// </summary>
        private void onCancelled(PurchasableItem item)
        {
            BoostConfig boostConfig = null;
            switch ( item.Id )
            {
                case "com.oblerex.worldcuprun.fireball":
                    if (boostConfig == null)
                        boostConfig = Singleton<ConfigManager>.instance.configBoost.GetConfigById(2);
                break;

                case "com.oblerex.worldcuprun.extrascore":
                    if (boostConfig == null)
                        boostConfig = Singleton<ConfigManager>.instance.configBoost.GetConfigById(1);
                break;

                case "com.oblerex.worldcuprun.shield":
                    if (boostConfig == null)
                        boostConfig = Singleton<ConfigManager>.instance.configBoost.GetConfigById(3);
                break;
            }

            // Iap session ended
            SingletonMono<RSystem>.instance.trackingManager.OnIAPSessionEnded(TrackingManager.PurchaseResult.CANCELLED, item, boostConfig);

            // show purchase canceled message.
            SingletonMono<NoticeViewController>.instance.ShowMe(RMessageType.OKBtnOnly,
                                                                "Notice",
                                                                "Your purchase was canceled.", delegate()
                {
                    SingletonMono<NoticeViewController>.instance.Hide();
                }, null);

            Debug.Log("Purchase canceled: " + item.Id);
        }

        /// <summary>
        /// This mirrors onCancelled, but reports FAILED to tracking and shows the failure message
        /// instead.
        /// </summary>
        private void onFailed(PurchasableItem item)
        {
            BoostConfig boostConfig = null;
            switch( item.Id )
            {
                case "com.oblerex.worldcuprun.fireball":
                    if (boostConfig == null)
                        boostConfig = Singleton<ConfigManager>.instance.configBoost.GetConfigById(2);
                break;

                case "com.oblerex.worldcuprun.extrascore":
                    if (boostConfig == null)
                        boostConfig = Singleton<ConfigManager>.instance.configBoost.GetConfigById(1);
                break;

                case "com.oblerex.worldcuprun.shield":
                    if (boostConfig == null)
                        boostConfig = Singleton<ConfigManager>.instance.configBoost.GetConfigById(3);
                break;
            }

            // Iap session ended
            SingletonMono<RSystem>.instance.trackingManager.OnIAPSessionEnded(TrackingManager.PurchaseResult.FAILED, item, boostConfig);

            SingletonMono<NoticeViewController>.instance.ShowMe(RMessageType.OKBtnOnly,
                                                                "Notice",
                                                                "Your purchase was failed.", delegate()
                {
                    SingletonMono<NoticeViewController>.instance.Hide();
                }, null);

            Debug.Log("Purchase failed: " + item.Id);
        }

    }
}
