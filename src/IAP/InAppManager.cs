/*
 * Sells in-game items through Unity IAP and shows their store prices. Each of 29 items is
 * registered as a consumable product under a generic ID, with one App Store ID and one Google Play
 * ID. Start begins store initialization, which finishes asynchronously. On success, OnInitialized
 * stores the static controller and fills the public price strings. BuyProductID starts a purchase.
 * The store then calls back into ProcessPurchase, which grants the item through a sibling
 * managerGame component and shows a confirmation window, or into OnPurchaseFailed. A failed
 * initialization or a failed purchase calls InitializePurchasing again.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

namespace IAP
{
    /// <summary>
    /// Unity IAP delivers all four callbacks (OnInitialized, OnInitializeFailed, ProcessPurchase,
    /// OnPurchaseFailed) to this component, because InitializePurchasing passes `this` to
    /// UnityPurchasing.Initialize. Those callbacks then act on this instance's fields and
    /// GameObject.
    /// </summary>
    public class InAppManager : MonoBehaviour, IStoreListener 
    {
        /// <summary>
        /// Static, so every instance shares it and it stays set after the instance that initialized
        /// is destroyed. Start and IsInitialized read it to avoid a second initialization once one
        /// has completed.
        /// </summary>
        private static IStoreController m_StoreController; 
        /// <summary>
        /// Kept alongside the controller because IsInitialized needs both to be non-null. In the
        /// shown code it is only read by RestorePurchases, to fetch the Apple extension.
        /// </summary>
        private static IExtensionProvider m_StoreExtensionProvider; 

        /// <summary>
        /// Price labels, one per product, empty until OnInitialized runs on this instance. Each is
        /// "&lt;localizedPrice&gt; &lt;isoCurrencyCode&gt;"; for example, metadata of 0.99 and USD
        /// gives "0.99 USD". The decimal is formatted with the current culture, so it may read
        /// "0,99". These are instance fields, so an instance created after initialization keeps
        /// empty strings: its InitializePurchasing returns early and OnInitialized is not called
        /// for it.
        /// </summary>
        public string pGoldenKnuckleCoin = string.Empty;
        public string pGoldenPilotsCoin = string.Empty;
        public string pWaterGunCoin = string.Empty;
        public string pOldPhoneCoin = string.Empty;
        public string pFamilyUnderpantsCoin = string.Empty;
        public string pAxeCoin = string.Empty;
        public string pPanamaCoin = string.Empty;
        public string pLuckTreeCoin = string.Empty;
        public string pTrinketCoin = string.Empty;
        public string pOxygenCoin = string.Empty;
        public string pTamagotchiCoin = string.Empty;
        public string pHeadphonesCoin = string.Empty;
        public string pFashionCapCoin = string.Empty;
        public string pFashionGlassesCoin = string.Empty;
        public string pAxeHypeBookCoin = string.Empty;
        public string pFashionHoodieCoin = string.Empty;
        public string pUSBCoin = string.Empty;
        public string pVapeCoin = string.Empty;
        public string pWaistBagCoin = string.Empty;
        public string pFashionWaistBagCoin = string.Empty;
        public string pDads_StashCoin = string.Empty;
        public string pLittle_PiggyCoin = string.Empty;
        public string pMoney_BagCoin = string.Empty;
        public string pNoob_KitCoin = string.Empty;
        public string pLost_CacheCoin = string.Empty;
        public string pLibrarian_StockCoin = string.Empty;
        public string pGold_PigCoin = string.Empty;
        public string pReal_SafeCoin = string.Empty;
        public string pBC_SSDCoin = string.Empty;

        // ID
        public const string pGoldenKnuckle = "Golden_Knuckle";
        public const string pGoldenPilots = "Golden_Pilots";
        public const string pWaterGun = "Water_Gun";
        public const string pOldPhone = "Old_Phone";
        public const string pFamilyUnderpants = "Family_underpants";
        public const string pAxe = "Axe";
        public const string pPanama = "Panama";
        public const string pLuckTree = "Luck_tree";
        public const string pTrinket = "Trinket";
        public const string pOxygen = "Oxygen";
        public const string pTamagotchi = "Tamagotchi";
        public const string pHeadphones = "Headphones";
        public const string pFashionCap = "Fashion_Cap";
        public const string pFashionGlasses = "Fashion_Glasses";
        public const string pAxeHypeBook = "Hype_Book";
        public const string pFashionHoodie = "Fashion_Hoodie";
        public const string pUSB = "USB";
        public const string pVape = "Vape";
        public const string pWaistBag = "Waist_Bag";
        public const string pFashionWaistBag = "Fashion_waist_bag";
        public const string pDads_Stash = "Dads_stash";
        public const string pLittle_Piggy = "Little_Piggy";
        public const string pMoney_Bag = "Money_bag";
        public const string pNoob_Kit = "Noob_Kit";
        public const string pLost_Cache = "Lost_cache";
        public const string pLibrarian_Stock = "Librarian_stock";
        public const string pGold_Pig = "Gold_pig";
        public const string pReal_Safe = "Real_safe";
        public const string pBC_SSD = "BC_SSD";
       
        /// <summary>
        /// Apple store-specific IDs, each paired with the generic ID of the same item in
        /// InitializePurchasing. Only the store sees these. The game's own code (WithID,
        /// ProcessPurchase, managerGame) works with the generic ID.
        /// </summary>
        public const string pGoldenKnuckleAppStore = "app_Golden_Knuckle"; 
        public const string pGoldenPilotsAppStore = "app_Golden_Pilots"; 
        public const string pWaterGunAppStore = "app_Water_Gun"; 
        public const string pOldPhoneAppStore = "app_Old_Phone"; 
        public const string pFamilyUnderpantsAppStore = "app_Family_underpants"; 
        public const string pAxeAppStore = "app_Axe"; 
        public const string pPanamaAppStore = "app_Panama"; 
        public const string pLuckTreeAppStore = "app_Luck_tree"; 
        public const string pTrinketAppStore = "app_Trinket"; 
        public const string pOxygenAppStore = "app_Oxygen"; 
        public const string pTamagotchiAppStore = "app_Tamagotchi"; 
        public const string pHeadphonesAppStore = "app_Headphones"; 
        public const string pFashionCapAppStore = "app_Fashion_Cap"; 
        public const string pFashionGlassesAppStore = "app_Fashion_Glasses"; 
        public const string pAxeHypeBookAppStore = "app_Hype_Book"; 
        public const string pFashionHoodieAppStore = "app_Fashion_Hoodie"; 
        public const string pUSBAppStore = "app_USB"; 
        public const string pVapeAppStore = "app_Vape"; 
        public const string pWaistBagAppStore = "app_Waist_Bag"; 
        public const string pFashionWaistBagAppStore = "app_Fashion_waist_bag"; 
        public const string pDads_StashAppStore = "app_Dads_stash"; 
        public const string pLittle_PiggyAppStore = "app_Little_Piggy"; 
        public const string pMoney_BagAppStore = "app_Money_bag"; 
        public const string pNoob_KitAppStore = "app_Noob_Kit"; 
        public const string pLost_CacheAppStore = "app_Lost_cache"; 
        public const string pLibrarian_StockAppStore = "app_Librarian_stock"; 
        public const string pGold_PigAppStore = "app_Gold_pig"; 
        public const string pReal_SafeAppStore = "app_Real_safe"; 
        public const string pBC_SSDAppStore = "app_BC_SSD"; 

        /// <summary>
        /// Google Play store-specific IDs, all lowercase with a "_pro" suffix. Each is a literal,
        /// not derived from the generic ID, so renaming an item means changing all three constants
        /// together.
        /// </summary>
        public const string pGoldenKnuckleGooglePlay = "gp_golden_knuckle_pro"; 
        public const string pGoldenPilotsGooglePlay = "gp_golden_pilots_pro"; 
        public const string pWaterGunGooglePlay = "gp_water_gun_pro"; 
        public const string pOldPhoneGooglePlay = "gp_old_phone_pro"; 
        public const string pFamilyUnderpantsGooglePlay = "gp_family_underpants_pro"; 
        public const string pAxeGooglePlay = "gp_axe_pro"; 
        public const string pPanamaGooglePlay = "gp_panama_pro"; 
        public const string pLuckTreeGooglePlay = "gp_luck_tree_pro"; 
        public const string pTrinketGooglePlay = "gp_trinket_pro"; 
        public const string pOxygenGooglePlay = "gp_oxygen_pro"; 
        public const string pTamagotchiGooglePlay = "gp_tamagotchi_pro"; 
        public const string pHeadphonesGooglePlay = "gp_headphones_pro"; 
        public const string pFashionCapGooglePlay = "gp_fashion_cap_pro"; 
        public const string pFashionGlassesGooglePlay = "gp_fashion_glasses_pro"; 
        public const string pAxeHypeBookGooglePlay = "gp_hype_book_pro"; 
        public const string pFashionHoodieGooglePlay = "gp_fashion_hoodie_pro"; 
        public const string pUSBGooglePlay = "gp_usb_pro"; 
        public const string pVapeGooglePlay = "gp_vape_pro"; 
        public const string pWaistBagGooglePlay = "gp_waist_bag_pro"; 
        public const string pFashionWaistBagGooglePlay = "gp_fashion_waist_bag_pro"; 
        public const string pDads_StashGooglePlay = "gp_dads_stash_pro"; 
        public const string pLittle_PiggyGooglePlay = "gp_little_piggy_pro"; 
        public const string pMoney_BagGooglePlay = "gp_money_bag_pro"; 
        public const string pNoob_KitGooglePlay = "gp_noob_kit_pro"; 
        public const string pLost_CacheGooglePlay = "gp_lost_cache_pro"; 
        public const string pLibrarian_StockGooglePlay = "gp_librarian_stock_pro"; 
        public const string pGold_PigGooglePlay = "gp_gold_pig_pro"; 
        public const string pReal_SafeGooglePlay = "gp_real_safe_pro"; 
        public const string pBC_SSDGooglePlay = "gp_bc_ssd_pro"; 

        private int initFailWatchdog;
        private float timer;

        /// <summary>
        /// Both must be assigned before any purchase completes. ProcessPurchase writes the item's
        /// localized name into buy and then shows buyFinalWindow, after the item has already been
        /// granted.
        /// </summary>
        public Text buy;
        public GameObject buyFinalWindow;

        /// <summary>
        /// Checks only the static controller, so a component starting after a completed
        /// initialization does nothing. If initialization is still pending, the controller is still
        /// null and this instance starts another one.
        /// </summary>
        private void Start()
        {
            if (m_StoreController == null)
            {
                InitializePurchasing();
            }
        }

        #region InAppInit
        /// <summary>
        /// Builds one configuration holding all 29 products and hands it to
        /// UnityPurchasing.Initialize, which returns at once. The outcome arrives later through
        /// OnInitialized or OnInitializeFailed. OnInitializeFailed and OnPurchaseFailed also call
        /// this method. When both store references are already set, it only zeroes initFailWatchdog
        /// and returns without touching the store.
        /// </summary>
        public void InitializePurchasing() 
        {
            if (IsInitialized())
            {
                initFailWatchdog = 0;
                return;
            }

            // StandardPurchasingModule selects the store for the current platform, so the matching
            // entry in each IDs table is the one used at run time.
            var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());           
            
            // Every AddProduct follows the same pattern: the generic ID, ProductType.Consumable,
            // and an IDs table mapping the Apple and Google store names to that item's
            // store-specific IDs. Because the product is consumable, it can be bought repeatedly,
            // and each completed buy reaches ProcessPurchase.
            builder.AddProduct(pGoldenKnuckle, ProductType.Consumable, new IDs
            {           
                { pGoldenKnuckleAppStore,AppleAppStore.Name },
                { pGoldenKnuckleGooglePlay, GooglePlay.Name },
            });

            builder.AddProduct(pGoldenPilots, ProductType.Consumable, new IDs
            {           
                { pGoldenPilotsAppStore,AppleAppStore.Name },
                { pGoldenPilotsGooglePlay, GooglePlay.Name },
            });

            builder.AddProduct(pWaterGun, ProductType.Consumable, new IDs
            {           
                { pWaterGunAppStore,AppleAppStore.Name },
                { pWaterGunGooglePlay, GooglePlay.Name },
            });

            builder.AddProduct(pOldPhone, ProductType.Consumable, new IDs
            {           
                { pOldPhoneAppStore,AppleAppStore.Name },
                { pOldPhoneGooglePlay, GooglePlay.Name },
            });

            builder.AddProduct(pFamilyUnderpants, ProductType.Consumable, new IDs
            {           
                { pFamilyUnderpantsAppStore,AppleAppStore.Name },
                { pFamilyUnderpantsGooglePlay, GooglePlay.Name },
            });

            builder.AddProduct(pAxe, ProductType.Consumable, new IDs
            {           
                { pAxeAppStore,AppleAppStore.Name },
                { pAxeGooglePlay, GooglePlay.Name },
            });

            builder.AddProduct(pPanama, ProductType.Consumable, new IDs
            {           
                { pPanamaAppStore,AppleAppStore.Name },
                { pPanamaGooglePlay, GooglePlay.Name },
            });

            builder.AddProduct(pLuckTree, ProductType.Consumable, new IDs
            {           
                { pLuckTreeAppStore,AppleAppStore.Name },
                { pLuckTreeGooglePlay, GooglePlay.Name },
            });

            builder.AddProduct(pTrinket, ProductType.Consumable, new IDs
            {           
                { pTrinketAppStore,AppleAppStore.Name },
                { pTrinketGooglePlay, GooglePlay.Name },
            });

            builder.AddProduct(pOxygen, ProductType.Consumable, new IDs
            {           
                { pOxygenAppStore,AppleAppStore.Name },
                { pOxygenGooglePlay, GooglePlay.Name },
            });

            builder.AddProduct(pTamagotchi, ProductType.Consumable, new IDs
            {           
                { pTamagotchiAppStore,AppleAppStore.Name },
                { pTamagotchiGooglePlay, GooglePlay.Name },
            });

            builder.AddProduct(pHeadphones, ProductType.Consumable, new IDs
            {           
                { pHeadphonesAppStore,AppleAppStore.Name },
                { pHeadphonesGooglePlay, GooglePlay.Name },
            });

            builder.AddProduct(pFashionCap, ProductType.Consumable, new IDs
            {           
                { pFashionCapAppStore,AppleAppStore.Name },
                { pFashionCapGooglePlay, GooglePlay.Name },
            });

            builder.AddProduct(pFashionGlasses, ProductType.Consumable, new IDs
            {           
                { pFashionGlassesAppStore,AppleAppStore.Name },
                { pFashionGlassesGooglePlay, GooglePlay.Name },
            });

            builder.AddProduct(pAxeHypeBook, ProductType.Consumable, new IDs
            {           
                { pAxeHypeBookAppStore,AppleAppStore.Name },
                { pAxeHypeBookGooglePlay, GooglePlay.Name },
            });

            builder.AddProduct(pFashionHoodie, ProductType.Consumable, new IDs
            {           
                { pFashionHoodieAppStore,AppleAppStore.Name },
                { pFashionHoodieGooglePlay, GooglePlay.Name },
            });

            builder.AddProduct(pUSB, ProductType.Consumable, new IDs
            {           
                { pUSBAppStore,AppleAppStore.Name },
                { pUSBGooglePlay, GooglePlay.Name },
            });

            builder.AddProduct(pVape, ProductType.Consumable, new IDs
            {           
                { pVapeAppStore,AppleAppStore.Name },
                { pVapeGooglePlay, GooglePlay.Name },
            });

            builder.AddProduct(pWaistBag, ProductType.Consumable, new IDs
            {           
                { pWaistBagAppStore,AppleAppStore.Name },
                { pWaistBagGooglePlay, GooglePlay.Name },
            });

            builder.AddProduct(pFashionWaistBag, ProductType.Consumable, new IDs
            {           
                { pFashionWaistBagAppStore,AppleAppStore.Name },
                { pFashionWaistBagGooglePlay, GooglePlay.Name },
            });

            // Same pattern as the entries above, only formatted differently. This entry and the
            // ones below it still need all three constants of the item to line up.
            builder.AddProduct(pDads_Stash, ProductType.Consumable, new IDs
            {
                {pDads_StashAppStore, AppleAppStore.Name},
                {pDads_StashGooglePlay, GooglePlay.Name} 
            });

            builder.AddProduct(pLittle_Piggy, ProductType.Consumable, new IDs
            {
                {pLittle_PiggyAppStore, AppleAppStore.Name},
                {pLittle_PiggyGooglePlay, GooglePlay.Name}
            });

            builder.AddProduct(pMoney_Bag, ProductType.Consumable, new IDs
            {
                {pMoney_BagAppStore, AppleAppStore.Name},
                {pMoney_BagGooglePlay, GooglePlay.Name}
            });

            builder.AddProduct(pNoob_Kit, ProductType.Consumable, new IDs
            {
                {pNoob_KitAppStore, AppleAppStore.Name},
                {pNoob_KitGooglePlay, GooglePlay.Name}
            });

            builder.AddProduct(pLost_Cache, ProductType.Consumable, new IDs
            {
                {pLost_CacheAppStore, AppleAppStore.Name},
                {pLost_CacheGooglePlay, GooglePlay.Name}
            });

            builder.AddProduct(pLibrarian_Stock, ProductType.Consumable, new IDs
            {
                {pLibrarian_StockAppStore, AppleAppStore.Name},
                {pLibrarian_StockGooglePlay, GooglePlay.Name}
            });

            builder.AddProduct(pGold_Pig, ProductType.Consumable, new IDs
            {
                {pGold_PigAppStore, AppleAppStore.Name},
                {pGold_PigGooglePlay, GooglePlay.Name}
            });

            builder.AddProduct(pReal_Safe, ProductType.Consumable, new IDs
            {
                {pReal_SafeAppStore, AppleAppStore.Name},
                {pReal_SafeGooglePlay, GooglePlay.Name}
            });

            builder.AddProduct(pBC_SSD, ProductType.Consumable, new IDs
            {
                {pBC_SSDAppStore, AppleAppStore.Name},
                {pBC_SSDGooglePlay, GooglePlay.Name}
            });
            
            // The builder must hold every product before this call, because OnInitialized later
            // looks up each generic ID by WithID.
            UnityPurchasing.Initialize(this, builder);
        }


        /// <summary>
        /// True only after OnInitialized has set both static references. Until then, BuyProductID
        /// and RestorePurchases just log a failure.
        /// </summary>
        private bool IsInitialized()
        {
            return m_StoreController != null && m_StoreExtensionProvider != null;
        }

        /// <summary>
        /// Expects the generic ID, such as "Axe" (pAxe), not "gp_axe_pro", because WithID matches
        /// definition.id. The method only starts a purchase. The result comes later through
        /// ProcessPurchase or OnPurchaseFailed. Every failure path logs and returns normally, so
        /// the caller is never told of it.
        /// </summary>
        public void BuyProductID(string productId)
        {
            try
            {
                if (IsInitialized())
                {
                    // WithID yields null for an ID not registered in InitializePurchasing, hence
                    // the null check. availableToPurchase covers a product the store did not
                    // offer.
                    Product product = m_StoreController.products.WithID(productId);

                    if (product != null && product.availableToPurchase)
                    {
                        Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                        // Asynchronous. The store's UI takes over from here, and no item is
                        // granted in this method.
                        m_StoreController.InitiatePurchase(product);
                    }
                    else
                    {
                        Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                    }
                }
                else
                {
                    Debug.Log("BuyProductID FAIL. Not initialized.");
                }
            }
            catch (Exception e)
            {
                Debug.Log("BuyProductID: FAIL. Exception during purchase. " + e);
            }
        }

        /// <summary>
        /// Needs a completed initialization, and does its work only on iOS and macOS players,
        /// through the Apple extension. On any other platform it logs and returns.
        /// </summary>
        public void RestorePurchases()
        {
            if (!IsInitialized())
            {
                Debug.Log("RestorePurchases FAIL. Not initialized.");
                return;
            }

            if (Application.platform == RuntimePlatform.IPhonePlayer ||
                Application.platform == RuntimePlatform.OSXPlayer)
            {
                Debug.Log("RestorePurchases started ...");
                
                var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
                // The callback only receives a success flag. Any restored transactions would
                // arrive separately through ProcessPurchase, which is why the log message says to
                // watch for further messages.
                apple.RestoreTransactions((result) => {
                    Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
                });
            }
            else
            {
                Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
            }
        }

        /// <summary>
        /// Stores the controller and the extension provider first, since IsInitialized and the
        /// price lookups below depend on them. It then builds one price label per product from that
        /// product's store metadata.
        /// </summary>
        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            Debug.Log("OnInitialized: Completed!");
            m_StoreController = controller;
            m_StoreExtensionProvider = extensions;

            // Each label looks the product up twice by its generic ID and joins the localized
            // price and the ISO currency code with one space. For example, a price of 1.99 in EUR
            // gives "1.99 EUR".
            pGoldenKnuckleCoin = m_StoreController.products.WithID(pGoldenKnuckle).metadata.localizedPrice.ToString() + " " + m_StoreController.products.WithID(pGoldenKnuckle).metadata.isoCurrencyCode;
            pGoldenPilotsCoin = m_StoreController.products.WithID(pGoldenPilots).metadata.localizedPrice.ToString() + " " + m_StoreController.products.WithID(pGoldenPilots).metadata.isoCurrencyCode;
            pWaterGunCoin = m_StoreController.products.WithID(pWaterGun).metadata.localizedPrice.ToString() + " " + m_StoreController.products.WithID(pWaterGun).metadata.isoCurrencyCode;
            pOldPhoneCoin = m_StoreController.products.WithID(pOldPhone).metadata.localizedPrice.ToString() + " " + m_StoreController.products.WithID(pOldPhone).metadata.isoCurrencyCode;
            pFamilyUnderpantsCoin = m_StoreController.products.WithID(pFamilyUnderpants).metadata.localizedPrice.ToString() + " " + m_StoreController.products.WithID(pFamilyUnderpants).metadata.isoCurrencyCode;
            pAxeCoin = m_StoreController.products.WithID(pAxe).metadata.localizedPrice.ToString() + " " + m_StoreController.products.WithID(pAxe).metadata.isoCurrencyCode;
            pPanamaCoin = m_StoreController.products.WithID(pPanama).metadata.localizedPrice.ToString() + " " + m_StoreController.products.WithID(pPanama).metadata.isoCurrencyCode;
            pLuckTreeCoin = m_StoreController.products.WithID(pLuckTree).metadata.localizedPrice.ToString() + " " + m_StoreController.products.WithID(pLuckTree).metadata.isoCurrencyCode;
            pTrinketCoin = m_StoreController.products.WithID(pTrinket).metadata.localizedPrice.ToString() + " " + m_StoreController.products.WithID(pTrinket).metadata.isoCurrencyCode;                        
            pOxygenCoin = m_StoreController.products.WithID(pOxygen).metadata.localizedPrice.ToString() + " " + m_StoreController.products.WithID(pOxygen).metadata.isoCurrencyCode;            
            pTamagotchiCoin = m_StoreController.products.WithID(pTamagotchi).metadata.localizedPrice.ToString() + " " + m_StoreController.products.WithID(pTamagotchi).metadata.isoCurrencyCode;
            pHeadphonesCoin = m_StoreController.products.WithID(pHeadphones).metadata.localizedPrice.ToString() + " " + m_StoreController.products.WithID(pHeadphones).metadata.isoCurrencyCode;
            pFashionCapCoin = m_StoreController.products.WithID(pFashionCap).metadata.localizedPrice.ToString() + " " + m_StoreController.products.WithID(pFashionCap).metadata.isoCurrencyCode;
            pFashionGlassesCoin = m_StoreController.products.WithID(pFashionGlasses).metadata.localizedPrice.ToString() + " " + m_StoreController.products.WithID(pFashionGlasses).metadata.isoCurrencyCode;
            pAxeHypeBookCoin = m_StoreController.products.WithID(pAxeHypeBook).metadata.localizedPrice.ToString() + " " + m_StoreController.products.WithID(pAxeHypeBook).metadata.isoCurrencyCode;
            pFashionHoodieCoin = m_StoreController.products.WithID(pFashionHoodie).metadata.localizedPrice.ToString() + " " + m_StoreController.products.WithID(pFashionHoodie).metadata.isoCurrencyCode;
            pUSBCoin = m_StoreController.products.WithID(pUSB).metadata.localizedPrice.ToString() + " " + m_StoreController.products.WithID(pUSB).metadata.isoCurrencyCode;
            pVapeCoin = m_StoreController.products.WithID(pVape).metadata.localizedPrice.ToString() + " " + m_StoreController.products.WithID(pVape).metadata.isoCurrencyCode;
            pWaistBagCoin = m_StoreController.products.WithID(pWaistBag).metadata.localizedPrice.ToString() + " " + m_StoreController.products.WithID(pWaistBag).metadata.isoCurrencyCode;
            pFashionWaistBagCoin = m_StoreController.products.WithID(pFashionWaistBag).metadata.localizedPrice.ToString() + " " + m_StoreController.products.WithID(pFashionWaistBag).metadata.isoCurrencyCode;
            pDads_StashCoin = m_StoreController.products.WithID(pDads_Stash).metadata.localizedPrice.ToString() + " " + m_StoreController.products.WithID(pDads_Stash).metadata.isoCurrencyCode;
            pLittle_PiggyCoin = m_StoreController.products.WithID(pLittle_Piggy).metadata.localizedPrice.ToString() + " " + m_StoreController.products.WithID(pLittle_Piggy).metadata.isoCurrencyCode;
            pMoney_BagCoin = m_StoreController.products.WithID(pMoney_Bag).metadata.localizedPrice.ToString() + " " + m_StoreController.products.WithID(pMoney_Bag).metadata.isoCurrencyCode;
            pNoob_KitCoin = m_StoreController.products.WithID(pNoob_Kit).metadata.localizedPrice.ToString() + " " + m_StoreController.products.WithID(pNoob_Kit).metadata.isoCurrencyCode;
            pLost_CacheCoin = m_StoreController.products.WithID(pLost_Cache).metadata.localizedPrice.ToString() + " " + m_StoreController.products.WithID(pLost_Cache).metadata.isoCurrencyCode;
            pLibrarian_StockCoin = m_StoreController.products.WithID(pLibrarian_Stock).metadata.localizedPrice.ToString() + " " + m_StoreController.products.WithID(pLibrarian_Stock).metadata.isoCurrencyCode;
            pGold_PigCoin = m_StoreController.products.WithID(pGold_Pig).metadata.localizedPrice.ToString() + " " + m_StoreController.products.WithID(pGold_Pig).metadata.isoCurrencyCode;
            pReal_SafeCoin = m_StoreController.products.WithID(pReal_Safe).metadata.localizedPrice.ToString() + " " + m_StoreController.products.WithID(pReal_Safe).metadata.isoCurrencyCode;
            pBC_SSDCoin = m_StoreController.products.WithID(pBC_SSD).metadata.localizedPrice.ToString() + " " + m_StoreController.products.WithID(pBC_SSD).metadata.isoCurrencyCode;
        }

        /// <summary>
        /// Logs the reason and then calls InitializePurchasing at once. This builds a fresh
        /// configuration and starts another initialization, with no delay and no count of attempts,
        /// so failures keep repeating the cycle.
        /// </summary>
        public void OnInitializeFailed(InitializationFailureReason error)
        {
            Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
            InitializePurchasing();
        }

        /// <summary>
        /// Runs once for each completed transaction. The item is granted before Complete is
        /// returned, and Complete tells Unity IAP the transaction is finished so it is not
        /// delivered again. If the method throws before the return, that transaction is not marked
        /// complete.
        /// </summary>
        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
        {
             Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            // Requires a managerGame component on this same GameObject. It receives the generic
            // ID, for example "Gold_pig", not the store-specific one.
            base.GetComponent<managerGame>().AddItemPlayerDonate(args.purchasedProduct.definition.id);
            // langM is reached through the managerGame type, not the component instance. The
            // generic product ID doubles as the text key for the item's display name.
            buy.text = managerGame.langM.GetText(args.purchasedProduct.definition.id);
            // Moves the window to the end of its parent's child list so that, in the UI, it draws
            // over its siblings before it is activated.
            buyFinalWindow.transform.SetAsLastSibling();
            buyFinalWindow.SetActive(true);
            
            return PurchaseProcessingResult.Complete;
        }

        /// <summary>
        /// Calls InitializePurchasing before logging. While the store stays initialized, that call
        /// only zeroes initFailWatchdog and returns. The log shows the store-specific ID, such as
        /// "gp_axe_pro" on Google Play, not the generic one.
        /// </summary>
        public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
        {
            InitializePurchasing();
            Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
        }
        #endregion
    }
}
