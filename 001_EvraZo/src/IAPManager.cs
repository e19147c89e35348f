/*
 * Sells and delivers in-app products through Unity IAP from a singleton that survives scene loads.
 * Start registers twelve product ids with the store, and nothing can be bought, checked, priced or
 * restored until OnInitialized stores the controller; before that those calls return early or
 * report false. Each confirmed purchase arrives in ProcessPurchase, which updates the
 * AdjustIntegration counters, grants the goods through GiveProduct and raises an IAP game event. A
 * failed purchase reopens a shop panel chosen by product id. SetProductPrice copies localized
 * price strings into any open ShopPanel.
 */
using System;
using DG.Tweening;
using Garrero;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public partial class IAPManager : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// The first instance to run Awake sets this, and Instance returns it; it stays null until
    /// then.
    /// </summary>
    private static IAPManager instance;

    /// <summary>
    /// Stays null until OnInitialized runs. Buy, HasPurchasedProduct, SetProductPrice and Restore
    /// each check it, directly or through IsInitialized, before touching the store.
    /// </summary>
    private IStoreController m_StoreController;
    private IExtensionProvider m_StoreExtensionProvider;

    /// <summary>
    /// Store product ids. The same strings are registered in InitializePurchasing, chosen in Buy
    /// and HasPurchasedProduct, and matched in GiveProduct and OnPurchaseFailed, so a change here
    /// reaches all of them.
    /// </summary>
    private string noAds = "com.example.tileraza.noads";
    private string noAds_Coins = "com.example.tileraza.noads_coins";
    private string noAds_Extra_Coins = "com.example.tileraza.noads_extra_coins";
    private string onlyCoins1 = "com.example.tileraza.justcoins";
    private string onlyCoins2 = "com.example.tileraza.justcoins2";
    private string onlyCoins3 = "com.example.tileraza.justcoins3";
    private string energypack1 = "com.example.tileraza.energypack01";
    private string energypack2 = "com.example.tileraza.energypack02";
    private string energypack3 = "com.example.tileraza.energypack03";
    private string energypack4 = "com.example.tileraza.energypack04";
    private string skipitpack1 = "com.example.tileraza.skipitpack01";
    private string skipitpack2 = "com.example.tileraza.skipitpack02";

    /// <summary>
    /// GiveProduct invokes these after a purchase, but only for the no-ads, no-ads-with-coins and
    /// coin-only products. Energy and skip-it packs fire none of them.
    /// </summary>
    public UnityAction OnNoAdsPurchaseCompleted;
    public UnityEvent OnNoAdsCoinPurchaseCompleted;
    public UnityEvent OnNoAdsGoldCoinPurchaseCompleted;
    public UnityEvent OnOnlyCoinsPurchaseCompleted;
    public UnityEvent OnNoAdsPurchaseFailed;
    public UnityEvent OnNoAdsCoinPurchaseFailed;
    public UnityEvent OnNoAdsGoldCoinPurchaseFailed;
    public UnityEvent OnOnlyCoinsPurchaseFailed;
    public UnityEvent OnEnergyPack1PurchaseFailed;
    public UnityEvent OnEnergyPack2PurchaseFailed;
    public UnityEvent OnEnergyPack3PurchaseFailed;
    public UnityEvent OnEnergyPack4PurchaseFailed;
    public UnityEvent OnSkipItPack1PurchaseFailed;
    public UnityEvent OnSkipItPack2PurchaseFailed;

    /// <summary>
    /// Order matters. GiveProduct uses a product's position in its local coinPacks or energyPacks
    /// array as the index here, so these arrays need at least five and four entries, in the order
    /// of those lists.
    /// </summary>
    public int[] CoinPackAmounts; // noAds_Coins, noAds_Extra_Coins, onlyCoins1-3
    public int[] EnergyPackAmounts; // energypack1-4

    /// <summary>
    /// Cached in Awake and read by ProcessPurchase on every purchase.
    /// </summary>
    private AdjustIntegration _adjustIntegration;

    public static IAPManager Instance
    {
        get
        {
            return instance;
        }
    }

    private void Awake()
    {
        // Singleton guard. A later copy destroys its whole GameObject and returns, so the first
        // instance keeps its store controller and its subscribers.
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);

        // AdjustIntegration.Instance must already be set when this Awake runs, because
        // ProcessPurchase dereferences this cached value without a check.
        _adjustIntegration = AdjustIntegration.Instance;
    }

    private void Start()
    {
        InitializePurchasing();

        // Unless OnInitialized has already run, m_StoreController is still null here, so this logs
        // false.
        Debug.Log("IAPçž˘nĂ˝d: " + HasPurchasedProduct(ProductTypes.NOADS));

        // Called on every Start, so a Shop or OILT panel still open at launch is closed after a
        // short delay.
        CloseShopPanel();
    }

    public void BuyForDebug()
    {
        PanelManager.Show("TP");
        PanelManager.Show("Shop");
    }

    /// <summary>
    /// Starts a store purchase for the product's id. The result comes back later in ProcessPurchase
    /// or OnPurchaseFailed, not from this call. It does nothing before initialization or for a
    /// value no case matches.
    /// </summary>
    public void Buy(ProductTypes product)
    {
        if (m_StoreController == null) { return; }

        switch (product)
        {
            case ProductTypes.NOADS:
                m_StoreController.InitiatePurchase(noAds);
                break;
            case ProductTypes.NOADS_COINS:
                m_StoreController.InitiatePurchase(noAds_Coins);
                break;
            case ProductTypes.NOADS_GOLD_COINS:
                m_StoreController.InitiatePurchase(noAds_Extra_Coins);
                break;
            case ProductTypes.ONLY_COINS:
                m_StoreController.InitiatePurchase(onlyCoins1);
                break;
            case ProductTypes.ONLY_COINS2:
                m_StoreController.InitiatePurchase(onlyCoins2);
                break;
            case ProductTypes.ONLY_COINS3:
                m_StoreController.InitiatePurchase(onlyCoins3);
                break;
            case ProductTypes.ENERGY_PACK1:
                m_StoreController.InitiatePurchase(energypack1);
                break;
            case ProductTypes.ENERGY_PACK2:
                m_StoreController.InitiatePurchase(energypack2);
                break;
            case ProductTypes.ENERGY_PACK3:
                m_StoreController.InitiatePurchase(energypack3);
                break;
            case ProductTypes.ENERGY_PACK4:
                m_StoreController.InitiatePurchase(energypack4);
                break;
            case ProductTypes.SKIPIT_PACK1:
                m_StoreController.InitiatePurchase(skipitpack1);
                break;
            case ProductTypes.SKIPIT_PACK2:
                m_StoreController.InitiatePurchase(skipitpack2);
                break;
        }
    }

    /// <summary>
    /// Reports whether the store currently holds a receipt for the product's id. It returns false
    /// before initialization and for any unmatched value.
    /// </summary>
    public bool HasPurchasedProduct(ProductTypes product)
    {
        switch (product)
        {
            case ProductTypes.NOADS:
                return m_StoreController != null && m_StoreController.products.WithID(noAds).hasReceipt;
            case ProductTypes.NOADS_COINS:
                return m_StoreController != null && m_StoreController.products.WithID(noAds_Coins).hasReceipt;
            case ProductTypes.NOADS_GOLD_COINS:
                return m_StoreController != null && m_StoreController.products.WithID(noAds_Extra_Coins).hasReceipt;
            case ProductTypes.ONLY_COINS:
                return m_StoreController != null && m_StoreController.products.WithID(onlyCoins1).hasReceipt;
            case ProductTypes.ONLY_COINS2:
                return m_StoreController != null && m_StoreController.products.WithID(onlyCoins2).hasReceipt;
            case ProductTypes.ONLY_COINS3:
                return m_StoreController != null && m_StoreController.products.WithID(onlyCoins3).hasReceipt;
            case ProductTypes.ENERGY_PACK1:
                return m_StoreController != null && m_StoreController.products.WithID(energypack1).hasReceipt;
            case ProductTypes.ENERGY_PACK2:
                return m_StoreController != null && m_StoreController.products.WithID(energypack2).hasReceipt;
            case ProductTypes.ENERGY_PACK3:
                return m_StoreController != null && m_StoreController.products.WithID(energypack3).hasReceipt;
            case ProductTypes.ENERGY_PACK4:
                return m_StoreController != null && m_StoreController.products.WithID(energypack4).hasReceipt;
            case ProductTypes.SKIPIT_PACK1:
                return m_StoreController != null && m_StoreController.products.WithID(skipitpack1).hasReceipt;
            case ProductTypes.SKIPIT_PACK2:
                return m_StoreController != null && m_StoreController.products.WithID(skipitpack2).hasReceipt;
        }
        return false;
    }

    /// <summary>
    /// Waits 0.1 s in a DOTween sequence, then closes the Shop panel if GetPanel finds it, and
    /// otherwise OILT. At most one panel closes per call.
    /// </summary>
    private void CloseShopPanel()
    {
        DOTween.Sequence()
            .AppendInterval(0.1f)
            .AppendCallback(() =>
            {
                if (PanelManager.GetPanel("Shop"))
                {
                    PanelManager.Close("Shop");
                }
                else if (PanelManager.GetPanel("OILT"))
                {
                    PanelManager.Close("OILT");
                }
            });
    }

    /// <summary>
    /// Reads all twelve localized price strings first, then writes them into every open ShopPanel.
    /// It returns without changes if the store is not initialized.
    /// </summary>
    public void SetProductPrice()
    {
        if (m_StoreController == null)
            return;

        string noAdsPrice = FetchProduct(noAds);
        string noAdsCoinPrice = FetchProduct(noAds_Coins);
        string noAdsExtraCoinPrice = FetchProduct(noAds_Extra_Coins);
        string onlyCoinsPrice = FetchProduct(onlyCoins1);
        string onlyCoinsPrice2 = FetchProduct(onlyCoins2);
        string onlyCoinsPrice3 = FetchProduct(onlyCoins3);
        string energypackPrice1 = FetchProduct(energypack1);
        string energypackPrice2 = FetchProduct(energypack2);
        string energypackPrice3 = FetchProduct(energypack3);
        string energypackPrice4 = FetchProduct(energypack4);
        string skipitpackPrice1 = FetchProduct(skipitpack1);
        string skipitpackPrice2 = FetchProduct(skipitpack2);

        foreach (var panel in PanelManager.allOpenedPanels)
        {
            // Exact type comparison, so a panel whose runtime type is a subclass of ShopPanel is
            // skipped.
            if (panel.GetType() == typeof(ShopPanel))
            {
                ShopPanel shopPanelPanel = panel.GetComponent<ShopPanel>();
                ShopPanelTypeBase page = shopPanelPanel.GetActiveShopPanelType();
                shopPanelPanel.ShopPanelAdsActiveVersion.NoAdsCostText.text = noAdsPrice;
                // The onlyCoins1 price fills two texts: the coin-only text on the ads-active
                // layout and the first coin pack on the ads-removed layout.
                shopPanelPanel.ShopPanelAdsActiveVersion.OnlyCoinsCostText.text = onlyCoinsPrice;
                shopPanelPanel.shopPanelAdsRemovedVersion.CoinPack1CostText.text = onlyCoinsPrice;
                shopPanelPanel.shopPanelAdsRemovedVersion.CoinPack2CostText.text = onlyCoinsPrice2;
                shopPanelPanel.shopPanelAdsRemovedVersion.CoinPack3CostText.text = onlyCoinsPrice3;
                // Energy and skip-it prices go only to the page returned by
                // GetActiveShopPanelType. The no-ads and coin prices are written to both fixed
                // layouts.
                page.EnergyPack1CostText.text = energypackPrice1;
                shopPanelPanel.ShopPanelAdsActiveVersion.NoAdsCoinsCostText.text = noAdsCoinPrice;
                shopPanelPanel.ShopPanelAdsActiveVersion.NoAdsGoldCoinsCostText.text = noAdsExtraCoinPrice;
                page.EnergyPack2CostText.text = energypackPrice2;
                page.EnergyPack3CostText.text = energypackPrice3;
                page.EnergyPack4CostText.text = energypackPrice4;
                page.SkipItPack1CostText.text = skipitpackPrice1;
                page.SkipItPack2CostText.text = skipitpackPrice2;
            }
        }
    }

    /// <summary>
    /// Returns the store's localized price text for an id. Callers must have checked
    /// initialization, since it dereferences m_StoreController directly.
    /// </summary>
    private string FetchProduct(string id)
    {
        return m_StoreController.products.WithID(id).metadata.localizedPriceString;
    }

    private bool IsInitialized()
    {
        return m_StoreController != null;
    }

    /// <summary>
    /// Parameterless wrappers, one per product, that map to Buy with the matching ProductTypes
    /// value; ShopPanelEvents calls these.
    /// </summary>
    public void BuyNoAds()
    {
        Buy(ProductTypes.NOADS);
    }

    public void BuyNoAdsCoins()
    {
        Buy(ProductTypes.NOADS_COINS);
    }

    public void BuyNoAdsGoldCoins()
    {
        Buy(ProductTypes.NOADS_GOLD_COINS);
    }

    public void BuyOnlyCoins()
    {
        Buy(ProductTypes.ONLY_COINS);
    }

    public void BuyOnlyCoins2()
    {
        Buy(ProductTypes.ONLY_COINS2);
    }

    public void BuyOnlyCoins3()
    {
        Buy(ProductTypes.ONLY_COINS3);
    }

    public void BuyEnergyPack1()
    {
        Buy(ProductTypes.ENERGY_PACK1);
    }

    public void BuyEnergyPack2()
    {
        Buy(ProductTypes.ENERGY_PACK2);
    }

    public void BuyEnergyPack3()
    {
        Buy(ProductTypes.ENERGY_PACK3);
    }

    public void BuyEnergyPack4()
    {
        Buy(ProductTypes.ENERGY_PACK4);
    }

    public void BuySkipItPack1()
    {
        Buy(ProductTypes.SKIPIT_PACK1);
    }

    public void BuySkipItPack2()
    {
        Buy(ProductTypes.SKIPIT_PACK2);
    }

    /// <summary>
    /// Returns at once if already initialized. Otherwise it registers every product with its type
    /// and starts store initialization, whose outcome arrives in OnInitialized or
    /// OnInitializeFailed.
    /// </summary>
    void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }

        //Create our builder with standard production module for build
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        //Add product entries you define in your game
        builder.AddProduct(noAds, ProductType.NonConsumable);
        // The three no-ads products are NonConsumable: bought once, and their receipts persist for
        // HasPurchasedProduct and restore.
        builder.AddProduct(noAds_Coins, ProductType.NonConsumable);
        builder.AddProduct(noAds_Extra_Coins, ProductType.NonConsumable);
        // Coin, energy and skip-it packs are Consumable and can be bought repeatedly. Each
        // purchase goes through ProcessPurchase again.
        builder.AddProduct(onlyCoins1, ProductType.Consumable);
        builder.AddProduct(onlyCoins2, ProductType.Consumable);
        builder.AddProduct(onlyCoins3, ProductType.Consumable);
        builder.AddProduct(energypack1, ProductType.Consumable);
        builder.AddProduct(energypack2, ProductType.Consumable);
        builder.AddProduct(energypack3, ProductType.Consumable);
        builder.AddProduct(energypack4, ProductType.Consumable);
        builder.AddProduct(skipitpack1, ProductType.Consumable);
        builder.AddProduct(skipitpack2, ProductType.Consumable);

        // Passes this object as the IStoreListener, so every store callback below lands on this
        // instance.
        UnityPurchasing.Initialize(this, builder);
    }

    #region IStoreListener methods

    /// <summary>
    /// Storing the controller and extension provider here is what enables Buy, HasPurchasedProduct,
    /// SetProductPrice and Restore.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("IAP OnInitialized " + controller.products.WithID(noAds));
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }

    /// <summary>
    /// On failure the controller stays null, so every later store call keeps returning early. The
    /// second overload does the same but adds the message text.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("In-App Purchasing initialize failed: " + error);
    }

    public void OnInitializeFailed(InitializationFailureReason error, string message)
    {
        Debug.Log("In-App Purchasing initialize failed: " + error + " Mesaage: " + message);
    }
    /// <summary>
    /// Runs for each completed or restored purchase.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        Debug.Log("IAPOK");

        _adjustIntegration._iapTrackCounter++;

        // Only one purchase gets no Adjust purchase event. For example, purchases 1 and 2 send
        // AdjustEvent with the localized price. Purchase 3 reaches the threshold while
        // _initializedCount is 0, so it calls AdjustFBInitialize instead and raises the count.
        // Purchases 4 and later send events again, because _initializedCount is no longer 0.
        if (_adjustIntegration._iapTrackCounter >= 3 && _adjustIntegration._initializedCount == 0)
        {
            _adjustIntegration.AdjustFBInitialize();
            _adjustIntegration._initializedCount++;
        }
        else
        {
            AdjustIntegration.Instance.AdjustEvent(AdjustIntegration.Purchase, args.purchasedProduct.metadata.localizedPrice.ToString());
        }

        // Goods are granted before the game event is raised, so event listeners see the updated
        // balances. IAPCount carries the running purchase counter.
        GiveProduct(args.purchasedProduct.definition.id);
        GameEventManager.Instance.Raise(new IAPEventParameters() { IAPType = args.purchasedProduct.definition.id, IAPCount = _adjustIntegration._iapTrackCounter }, EventTypes.IAP_PURCHEASE);

        // Complete tells Unity IAP that processing is finished, so the store does not deliver this
        // purchase again.
        return PurchaseProcessingResult.Complete;
    }

    /// <summary>
    /// Closes TP and ShopSale first, then reopens one panel by id. Coin-only packs reopen ShopSale,
    /// and every other registered product reopens Shop. An id matching none of them leaves both
    /// panels closed.
    /// </summary>
    public void OnPurchaseFailed(UnityEngine.Purchasing.Product product, PurchaseFailureReason failureReason)
    {
        PanelManager.Close("TP");
        PanelManager.Close("ShopSale");
        Debug.Log("PRODUCT ID: " + product.definition.id);
        if (product.definition.id == noAds)
        {
            PanelManager.Show("Shop");
        }
        else if (product.definition.id == onlyCoins1 || product.definition.id == onlyCoins2 || product.definition.id == onlyCoins3)
        {
            PanelManager.Show("ShopSale");
        }
        else if (product.definition.id == noAds_Coins)
        {
            PanelManager.Show("Shop");
        }
        else if (product.definition.id == noAds_Extra_Coins)
        {
            PanelManager.Show("Shop");
        }
        else if (product.definition.id == energypack1)
        {
            PanelManager.Show("Shop");
        }
        else if (product.definition.id == energypack2)
        {
            PanelManager.Show("Shop");
        }
        else if (product.definition.id == energypack3)
        {
            PanelManager.Show("Shop");
        }
        else if (product.definition.id == energypack4)
        {
            PanelManager.Show("Shop");
        }
        else if (product.definition.id == skipitpack1)
        {
            PanelManager.Show("Shop");
        }
        else if (product.definition.id == skipitpack2)
        {
            PanelManager.Show("Shop");
        }

        Debug.Log($"In game store - purchasing product '{product.definition.id}' , Failure reason : {failureReason}");
    }
    // The store gives the restored non-consumables back through ProcessPurchase.
    public void Restore()
    {
        if (!IsInitialized()) { return; }

        // Calls the Apple extension's RestoreTransactions. OnRestore only logs the success flag
        // and error text.
        m_StoreExtensionProvider.GetExtension<IAppleExtensions>().RestoreTransactions(OnRestore);
    }

    private void OnRestore(bool success, string error)
    {
        Debug.Log("In-App Purchasing restore: " + success + " " + error);
    }

    /// <summary>
    /// Grants the purchased goods, then fires the matching completion event. The two chains are
    /// independent: noAds_Coins both adds coins and fires its event, while noAds grants nothing
    /// here and only fires OnNoAdsPurchaseCompleted.
    /// </summary>
    private void GiveProduct(string id)
    {
        string[] coinPacks = { noAds_Coins, noAds_Extra_Coins, onlyCoins1, onlyCoins2, onlyCoins3 };
        string[] energyPacks = { energypack1, energypack2, energypack3, energypack4 };

        // Position lookup, for example: onlyCoins2 is at index 3 of coinPacks, so
        // CoinPackAmounts[3] is added through MoneyManager; energypack1 is at index 0, so
        // EnergyPackAmounts[0] goes to EnergyController with false as the second argument.
        if (Array.IndexOf(coinPacks, id) >= 0)
            MoneyManager.Instance.ChangeMoneyAmount(CoinPackAmounts[Array.IndexOf(coinPacks, id)]);
        else if (Array.IndexOf(energyPacks, id) >= 0)
            EnergyController.Instance.ChangeCurrentEnergyAmount(EnergyPackAmounts[Array.IndexOf(energyPacks, id)], false);
        else if (id == skipitpack1)
            SkipItController.Instance.ChangeSkipItCouponCount(SkipItController.Instance.GetSkipItPack1CouponAmount());
        else if (id == skipitpack2)
            SkipItController.Instance.ChangeSkipItCouponCount(SkipItController.Instance.GetSkipItPack2CouponAmount());

        if (id == noAds)
            OnNoAdsPurchaseCompleted?.Invoke();
        else if (id == noAds_Coins)
            OnNoAdsCoinPurchaseCompleted.Invoke();
        else if (id == noAds_Extra_Coins)
            OnNoAdsGoldCoinPurchaseCompleted.Invoke();
        else if (id == onlyCoins1 || id == onlyCoins2 || id == onlyCoins3)
            OnOnlyCoinsPurchaseCompleted.Invoke();
    }
    #endregion


    /// <summary>
    /// Byte-backed list of the twelve products. Buy and HasPurchasedProduct map each value to one
    /// store id.
    /// </summary>
    public enum ProductTypes : byte
    {
        NOADS,
        NOADS_COINS,
        NOADS_GOLD_COINS,
        ONLY_COINS,
        ONLY_COINS2,
        ONLY_COINS3,
        ENERGY_PACK1,
        ENERGY_PACK2,
        ENERGY_PACK3,
        ENERGY_PACK4,
        SKIPIT_PACK1,
        SKIPIT_PACK2
    }
}
