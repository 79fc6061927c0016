/*
 * Sells eight consumable packs, four of coins and four of gold, through Unity IAP. Start registers
 * each pack under a generic product ID mapped to per-store IDs, then passes this listener to
 * UnityPurchasing.Initialize. OnInitialized stores the controller and extension provider in static
 * fields that every instance shares. The Buy methods look a product up by its generic ID and start
 * a purchase only once both fields are set. ProcessPurchase matches the bought ID, credits net
 * worth or gold bars in PlayerData, refreshes the info panel and car selection screen, and reports
 * the purchase complete.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

public class Purchaser : MonoBehaviour, IStoreListener
{


    /// <summary>
    /// Static, so a store initialized by one Purchaser is reused by later instances, and Start
    /// skips initialization when it is already set.
    /// </summary>
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;

    // for coins purchase
    private static string starterCoinConsumable = "startercoinconsumable";

    /// <summary>
    /// Store-specific IDs for the starter coin pack. AddProduct maps each one to its store name, so
    /// code elsewhere only uses the generic ID for Apple, Google Play and WinRT alike.
    /// </summary>
    private static string starterCoinNameAppleConsumable = "startercoinpack";
    private static string starterCoinGooglePlayConsumable = "startercoinpack";
    private static string starterCoinNameWindowsConsumable = "startercoinpack";

    // for coins purchase
    private static string kiloCoinConsumable = "kilocoinconsumable";

    private static string kiloCoinNameAppleConsumable = "kilocoinpack";
    private static string kiloCoinNameGooglePlayConsumable = "kilocoinpack";
    private static string kiloCoinNameWindowsConsumable = "kilocoinpack";

    // for coins purchase
    private static string megaCoinPackConsumable = "megacoinconsumable";

    private static string megaCoinNameAppleConsumable = "megacoinpack";
    private static string megaCoinNameGooglePlayConsumable = "megacoinpack";
    private static string megaCoinNameWindowsConsumable = "megacoinpack";

    // for coins purchase
    private static string superCoinPackConsumable = "supercoinconsumable";

    private static string superCoinNameAppleConsumable = "supercoinpack";
    private static string superCoinNameGooglePlayConsumable = "supercoinpack";
    private static string superCoinNameWindowsConsumable = "supercoinpack";

    // for gold purchase
    private static string starterGoldPackConsumable = "startergoldconsumable";

    private static string starterGoldNameAppleConsumable = "startergoldpack";
    private static string starterGoldNameGooglePlayConsumable = "startergoldpack";
    private static string starterGoldNameWindowsConsumable = "startergoldpack";

    // for gold purchase
    private static string kiloGoldPackConsumable = "kilogoldconsumable";
    private static string kiloGoldNameAppleConsumable = "kilogoldpack";
    private static string kiloGoldNameGooglePlayConsumable = "kilogoldpack";
    private static string kiloGoldNameWindowsConsumable = "kilogoldpack";

    //for gold purchase
    private static string megaGoldPackConsumable = "megagoldconsumable";

    private static string megaGoldNameAppleConsumable = "megagoldpack";
    private static string megaGoldNameGooglePlayConsumable = "megagoldpack";
    private static string megaGoldNameWindowsConsumable = "megagoldpack";

    // for gold purchase
    private static string superGoldPackConsumable = "supergoldconsumable";

    private static string superGoldNameAppleConsumable = "supergoldpack";
    private static string superGoldNameGooglePlayConsumable = "supergoldpack";
    private static string superGoldNameWindowsConsumable = "supergoldpack";


    // Use this for initialization
    void Start()
    {
        // InitializePurchasing repeats a fuller check on both static fields, so a direct call to
        // it is guarded as well.
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }
    }

    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }

        // The standard purchasing module picks the store for the platform the game runs on.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Add coins product
        builder.AddProduct(starterCoinConsumable, ProductType.Consumable, new IDs{
            {starterCoinNameAppleConsumable, AppleAppStore.Name},
            {starterCoinGooglePlayConsumable, GooglePlay.Name},
            {starterCoinNameWindowsConsumable, WinRT.Name},
        });

        builder.AddProduct(kiloCoinConsumable, ProductType.Consumable, new IDs{
            {kiloCoinNameAppleConsumable, AppleAppStore.Name},
            {kiloCoinNameGooglePlayConsumable, GooglePlay.Name},
            {kiloCoinNameWindowsConsumable, WinRT.Name},
        });

        builder.AddProduct(megaCoinPackConsumable, ProductType.Consumable, new IDs{
            {megaCoinNameAppleConsumable, AppleAppStore.Name},
            {megaCoinNameGooglePlayConsumable, GooglePlay.Name},
            {megaCoinNameWindowsConsumable, WinRT.Name},
        });

        builder.AddProduct(superCoinPackConsumable, ProductType.Consumable, new IDs{
            {superCoinNameAppleConsumable, AppleAppStore.Name},
            {superCoinNameGooglePlayConsumable, GooglePlay.Name},
            {superCoinNameWindowsConsumable, WinRT.Name},
        });

        // Add gold product
        builder.AddProduct(starterGoldPackConsumable, ProductType.Consumable, new IDs{
            {starterGoldNameAppleConsumable, AppleAppStore.Name},
            {starterGoldNameGooglePlayConsumable, GooglePlay.Name},
            {starterGoldNameWindowsConsumable, WinRT.Name},
        });

        builder.AddProduct(kiloGoldPackConsumable, ProductType.Consumable, new IDs{
            {kiloGoldNameAppleConsumable, AppleAppStore.Name},
            {kiloGoldNameGooglePlayConsumable, GooglePlay.Name},
            {kiloGoldNameWindowsConsumable, WinRT.Name},
        });

        builder.AddProduct(megaGoldPackConsumable, ProductType.Consumable, new IDs{
            {megaGoldNameAppleConsumable, AppleAppStore.Name},
            {megaGoldNameGooglePlayConsumable, GooglePlay.Name},
            {megaGoldNameWindowsConsumable, WinRT.Name},
        });

        builder.AddProduct(superGoldPackConsumable, ProductType.Consumable, new IDs{
            {superGoldNameAppleConsumable, AppleAppStore.Name},
            {superGoldNameGooglePlayConsumable, GooglePlay.Name},
            {superGoldNameWindowsConsumable, WinRT.Name},
        });

        // Initialization completes asynchronously, and until OnInitialized is called back,
        // IsInitialized stays false and every Buy method does nothing.
        UnityPurchasing.Initialize(this, builder);
    }


    private bool IsInitialized()
    {
        // Both fields are assigned together in OnInitialized, so either being null means setup has
        // not succeeded yet.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    /// <summary>
    /// Each public Buy method passes its pack's generic product ID to BuyProductID; all the others
    /// also play the light click sound first.
    /// </summary>
    public void BuyStarterCoinPack()
    {

        BuyProductID(starterCoinConsumable);
    }

    public void BuyKiloCoinPackConsumable()
    {
        ClickSound();
        BuyProductID(kiloCoinConsumable);
    }


    public void BuyMegaCoinPackConsumable()
    {
        ClickSound();
        BuyProductID(megaCoinPackConsumable);
    }

    public void BuySuperCoinPackConsumable()
    {
        ClickSound();
        BuyProductID(superCoinPackConsumable);
    }

    // start of gold methods
    public void BuyStarterGold()
    {
        ClickSound();

        BuyProductID(starterGoldPackConsumable);
    }


    public void BuyKiloGold()
    {
        ClickSound();
        BuyProductID(kiloGoldPackConsumable);
    }

    public void BuyMegaGold()
    {
        ClickSound();
        BuyProductID(megaGoldPackConsumable);
    }

    public void BuySuperGold()
    {
        ClickSound();
        BuyProductID(superGoldPackConsumable);
    }

    /// <summary>
    /// The outcome of a purchase arrives later through ProcessPurchase or OnPurchaseFailed. Nothing
    /// happens if the store is not initialized, the ID is not registered, or the product is not
    /// available to purchase.
    /// </summary>
    void BuyProductID(string productId)
    {

        if (IsInitialized())
        {

            // WithID yields null for an ID that InitializePurchasing did not register, which the
            // availability check below also covers.
            Product product = m_StoreController.products.WithID(productId);

            if (product != null && product.availableToPurchase)
            {

                m_StoreController.InitiatePurchase(product);
            }
            else
            {

            }
        }
        else
        {

        }
    }

    /// <summary>
    /// Asks the Apple store to replay earlier transactions, which come back through
    /// ProcessPurchase. It runs only on iOS and macOS players, and only after initialization.
    /// </summary>
    public void RestorePurchases()
    {

        if (!IsInitialized())
        {
            return;
        }

        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            IAppleExtensions apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();

            apple.RestoreTransactions((result) =>
            {
            });
        }
        else
        {

        }
    }
    /// <summary>
    /// Called by Unity IAP when setup succeeds; storing both values makes IsInitialized return
    /// true, which enables buying and restoring.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {

        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }


    public void OnInitializeFailed(InitializationFailureReason error)
    {

    }


    /// <summary>
    /// Called by Unity IAP for each purchase, including restored ones. The generic ID picks the
    /// reward: coin packs add 20000, 60000, 160000 or 400000 to net worth, and gold packs add 100,
    /// 300, 800 or 2000 gold bars. For example, an ID of kilocoinconsumable misses the starter
    /// branch, matches the second one and adds 60000.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // A consumable product has been purchased by this user.
        if (String.Equals(args.purchasedProduct.definition.id, starterCoinConsumable, StringComparison.Ordinal))
        {
            PlayerData.Instance.AddToNetWorth(20000);
            // The info panel may not exist in the current scene, so its refresh is skipped when
            // the instance is null.
            if (InfoPanel.instance != null)
            {
                InfoPanel.instance.UpdateText();
            }
            // GameController's carSelection flag decides whether CarSelectionScreen's UpdateQR
            // runs after the credit.
            if (GameController.instance.carSelection)
            {
                CarSelectionScreen.m_Instance.UpdateQR();
            }
        }

        else if (String.Equals(args.purchasedProduct.definition.id, kiloCoinConsumable, StringComparison.Ordinal))
        {
            PlayerData.Instance.AddToNetWorth(60000);
            if (InfoPanel.instance != null)
            {

                InfoPanel.instance.UpdateText();
            }
            if (GameController.instance.carSelection)
            {
                CarSelectionScreen.m_Instance.UpdateQR();
            }
        }

        else if (String.Equals(args.purchasedProduct.definition.id, megaCoinPackConsumable, StringComparison.Ordinal))
        {
            PlayerData.Instance.AddToNetWorth(160000);
            if (InfoPanel.instance != null)
            {
                InfoPanel.instance.UpdateText();
            }
            if (GameController.instance.carSelection)
            {
                CarSelectionScreen.m_Instance.UpdateQR();
            }
        }

        else if (String.Equals(args.purchasedProduct.definition.id, superCoinPackConsumable, StringComparison.Ordinal))
        {
            PlayerData.Instance.AddToNetWorth(400000);
            if (InfoPanel.instance != null)
            {
                InfoPanel.instance.UpdateText();
            }
            if (GameController.instance.carSelection)
            {
                CarSelectionScreen.m_Instance.UpdateQR();
            }
        }

        // start of gold products
        else if (String.Equals(args.purchasedProduct.definition.id, starterGoldPackConsumable, StringComparison.Ordinal))
        {
            // Gold packs call AddToGoldBar instead of AddToNetWorth and are followed by the same
            // two UI refreshes.
            PlayerData.Instance.AddToGoldBar(100);
            if (InfoPanel.instance != null)
            {
                InfoPanel.instance.UpdateText();
            }
            if (GameController.instance.carSelection)
            {
                CarSelectionScreen.m_Instance.UpdateQR();
            }
        }

        else if (String.Equals(args.purchasedProduct.definition.id, kiloGoldPackConsumable, StringComparison.Ordinal))
        {
            PlayerData.Instance.AddToGoldBar(300);
            if (InfoPanel.instance != null)
            {
                InfoPanel.instance.UpdateText();
            }
            if (GameController.instance.carSelection)
            {
                CarSelectionScreen.m_Instance.UpdateQR();
            }
        }

        else if (String.Equals(args.purchasedProduct.definition.id, megaGoldPackConsumable, StringComparison.Ordinal))
        {
            PlayerData.Instance.AddToGoldBar(800);
            if (InfoPanel.instance != null)
            {
                InfoPanel.instance.UpdateText();
            }
            if (GameController.instance.carSelection)
            {
                CarSelectionScreen.m_Instance.UpdateQR();
            }
        }

        else if (String.Equals(args.purchasedProduct.definition.id, superGoldPackConsumable, StringComparison.Ordinal))
        {
            PlayerData.Instance.AddToGoldBar(2000);
            if (InfoPanel.instance != null)
            {
                InfoPanel.instance.UpdateText();
            }
            if (GameController.instance.carSelection)
            {
                CarSelectionScreen.m_Instance.UpdateQR();
            }
        }

        else
        {

        }

        // Also reached when no branch matches, so an unrecognized product is marked complete
        // without any reward.
        return PurchaseProcessingResult.Complete;
    }


    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {

    }

    /// <summary>
    /// Plays the light button sound through the ButtonClickSounds singleton before the purchase
    /// request goes out.
    /// </summary>
    void ClickSound()
    {
        ButtonClickSounds.instance.PlayButtonLight();
    }
}
