/*
 * Wraps Unity IAP to buy and restore the products listed in InAppSettings, shows progress and
 * results through InAppLoader and InAppMsg, and reports outcomes through two events. A public
 * request stores its kind and product in fields. If the store is not initialized yet, the request
 * starts initialization and OnInitialized resumes it. Store callbacks then end the request:
 * ProcessPurchase records the product in InAppPersistence and raises success, while the failure
 * callbacks raise failure. Restores run only on iPhone and use a short timer to detect an empty
 * restore, and a demo path simulates a random outcome without the store.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Serializable so Unity can hold the list in InAppSettings; each entry links the game's product
/// name to the store ID and product type used to configure the store and to match purchases.
/// </summary>
[Serializable]
public class InAppProductData
{
    public InAppProductName InAppProductName;
    public ProductType InAppProductType;
    public string InAppProductID;
}

public class InAppPurchaseController : MonoBehaviour, IStoreListener
{
    public Canvas InAppCanvas;
    public InAppMsg InAppMsg;
    public InAppLoader InAppLoader;
    public InAppSettings InAppSettings;

    private List<InAppProductData> InAppProductDataList;
    private IStoreController storeController;
    private IExtensionProvider storeExtensionProvider;
    private IAppleExtensions iAppleExtensions;
    /// <summary>
    /// Keeps the pending request across asynchronous initialization so OnInitialized can resume it,
    /// and tells ProcessPurchase whether to report a purchase or a restore.
    /// </summary>
    private InAppRequestType currentRequestType;
    private InAppProductName currentProductName;

    /// <summary>
    /// Set when a restore starts and cleared by each purchase or restore result;
    /// CheckForNothingToRestore reads it to tell whether any restored product arrived.
    /// </summary>
    private bool purchaseInProgress;
    private string lastTransationID;
    private string lastReceipt;

    public event EventHandler<PurchaseResultEventArgs> InAppPurchaseSuccess;
    protected void OnInAppPurchaseSuccess(PurchaseResultEventArgs args)
    {
        EventHandler<PurchaseResultEventArgs> handler = InAppPurchaseSuccess;

        // The message and loader are hidden only when a subscriber exists; with none, both stay as
        // they are.
        if (handler != null)
        {
            InAppMsg.Hide();
            InAppLoader.Hide();
            handler(this, args);
        }
    }

    IEnumerator OnInAppPurchaseSuccessWithDelay(PurchaseResultEventArgs args)
    {
        // The handler is captured before the 1.5 second wait, so subscribers added during the wait
        // are not called and removed ones still are.
        EventHandler<PurchaseResultEventArgs> handler = InAppPurchaseSuccess;

        if (handler != null)
        {
            yield return new WaitForSeconds(1.5f);
            InAppMsg.Hide();
            InAppLoader.Hide();
            handler(this, args);
        }
    }

    public event EventHandler<EventArgs> InAppPurchaseFailed;
    protected void OnInAppPurchaseFailed(EventArgs args)
    {
        EventHandler<EventArgs> handler = InAppPurchaseFailed;

        if (handler != null)
        {
            InAppMsg.Hide();
            InAppLoader.Hide();
            handler(this, args);
        }
    }

    IEnumerator OnInAppPurchaseFailedWithDelay(EventArgs args)
    {
        EventHandler<EventArgs> handler = InAppPurchaseFailed;

        if (handler != null)
        {
            yield return new WaitForSeconds(1.5f);
            InAppMsg.Hide();
            InAppLoader.Hide();
            handler(this, args);
        }
    }

    /// <summary>
    /// Called by Unity IAP after UnityPurchasing.Initialize succeeds; stores the controller and
    /// Apple extensions, then resumes whichever request triggered initialization.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        storeController = controller;
        storeExtensionProvider = extensions;
        iAppleExtensions = extensions.GetExtension<IAppleExtensions>();
        iAppleExtensions.RegisterPurchaseDeferredListener(OnDeferred);

        Debug.Log("#######  Initialize Success");

        if (currentRequestType == InAppRequestType.Purchase)
        {
            PurchaseProductAction();
        }

        if (currentRequestType == InAppRequestType.Restore)
        {
            RestorePurchaseAction();
        }
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("#######  Initialize Failed : " + error);

        InAppLoader.Hide();
        InAppMsg.ShowMandatory(" Connection Failer");

        // The failed event follows 1.5 seconds after the mandatory message is shown.
        StartCoroutine(OnInAppPurchaseFailedWithDelay(EventArgs.Empty));
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs eventArgs)
    {
        purchaseInProgress = false;
        InAppLoader.Hide();

        // Marks every entry whose store ID matches, so duplicate IDs all become purchased; the
        // next loop takes only the first match for the event data.
        foreach (InAppProductData InAppProductData in this.InAppProductDataList)
        {
            if (String.Equals(InAppProductData.InAppProductID, eventArgs.purchasedProduct.definition.id))
            {
                InAppPersistence.SetProductPurchased(InAppProductData.InAppProductName);
            }
        }

        PurchaseResultEventArgs purchaseResultEventArgs = new PurchaseResultEventArgs();
        purchaseResultEventArgs.InAppResult = InAppResult.Success;
        foreach (InAppProductData InAppProductData in this.InAppProductDataList)
        {
            if (String.Equals(InAppProductData.InAppProductID, eventArgs.purchasedProduct.definition.id))
            {
                purchaseResultEventArgs.InAppProductID = InAppProductData.InAppProductID;
                purchaseResultEventArgs.InAppProductName = InAppProductData.InAppProductName;
                purchaseResultEventArgs.InAppProductType = InAppProductData.InAppProductType;
                break;
            }
        }

        // Purchase results are raised at once, while restore results wait 1.5 seconds behind the
        // mandatory message. Because this method clears purchaseInProgress, a restore that
        // delivers any product makes CheckForNothingToRestore do nothing.
        if (currentRequestType == InAppRequestType.Purchase)
        {
            purchaseResultEventArgs.InAppRequestType = InAppRequestType.Purchase;
            InAppMsg.ShowOptional(InAppRequestType.Purchase, InAppResult.Success);
            OnInAppPurchaseSuccess(purchaseResultEventArgs);
        }

        if (currentRequestType == InAppRequestType.Restore)
        {
            purchaseResultEventArgs.InAppRequestType = InAppRequestType.Restore;
            InAppMsg.ShowMandatory("Restore Success");
            StartCoroutine(OnInAppPurchaseSuccessWithDelay(purchaseResultEventArgs));
        }

        // Complete tells Unity IAP the transaction is finished and need not be delivered again.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product item, PurchaseFailureReason error)
    {
        purchaseInProgress = false;
        InAppLoader.Hide();
        InAppMsg.ShowOptional(InAppRequestType.Purchase, InAppResult.Failer);
        OnInAppPurchaseFailed(EventArgs.Empty);
    }

    private void OnDeferred(Product item)
    {
    }

    private void OnTransactionsRestored(bool success)
    {
        if (success == true)
        {
            StartCoroutine(CheckForNothingToRestore());
        }
        if (success == false)
        {
            purchaseInProgress = false;
            InAppLoader.Hide();
            InAppMsg.ShowOptional(InAppRequestType.Restore, InAppResult.Failer);
            OnInAppPurchaseFailed(EventArgs.Empty);
        }
    }

    /// <summary>
    /// A successful restore callback alone does not show whether anything was restored; if no
    /// ProcessPurchase call has cleared purchaseInProgress within 0.2 seconds, the restore is
    /// treated as empty and reported as failed.
    /// </summary>
    private IEnumerator CheckForNothingToRestore()
    {
        yield return new WaitForSeconds(0.2f);
        if (purchaseInProgress == true)
        {
            purchaseInProgress = false;
            InAppLoader.Hide();
            InAppMsg.ShowMandatory("Nothing To Restore");
            StartCoroutine(OnInAppPurchaseFailedWithDelay(EventArgs.Empty));
        }
    }

    void Awake()
    {
        // Must run before any purchase or restore call, since Initialize and the matching loops
        // iterate this list.
        InAppProductDataList = InAppSettings.InAppProductDataList;
    }

    private bool IsInitialized()
    {
        return storeController != null && storeExtensionProvider != null;
    }

    private void Initialize()
    {
        // Skips building a second configuration once a controller exists; the loader stays shown
        // until a store callback hides it.
        if (storeController == null)
        {
            InAppLoader.Show();

            var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

            foreach (InAppProductData InAppProductData in this.InAppProductDataList)
            {
                builder.AddProduct(InAppProductData.InAppProductID, InAppProductData.InAppProductType);
            }

            // Asynchronous: the result arrives later through OnInitialized or OnInitializeFailed.
            UnityPurchasing.Initialize(this, builder);
        }
    }

    private void PurchaseProductAction()
    {
        Product product = null;
        // Looks up the store product for the requested name; the first entry with that name wins.
        foreach (InAppProductData InAppProductData in this.InAppProductDataList)
        {
            if (InAppProductData.InAppProductName == currentProductName)
            {
                product = storeController.products.WithID(InAppProductData.InAppProductID);
                break;
            }
        }

        storeController.InitiatePurchase(product);
    }

    public void PurchaseProduct(InAppProductName productName)
    {
        // Checks run in order: network, restore in progress, already owned, then initialization;
        // only the network case raises the failed event, the others just show a message.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            InAppMsg.ShowMandatory(" Network Failer");
            StartCoroutine(OnInAppPurchaseFailedWithDelay(EventArgs.Empty));
            return;
        }

        if (purchaseInProgress == true)
        {
            InAppMsg.ShowOptional(InAppRequestType.Purchase, InAppResult.InProgress);
            return;
        }

        if (InAppPersistence.IsProductPurchased(productName))
        {
            InAppMsg.ShowOptional(InAppRequestType.Purchase, InAppResult.AlreadyPurchased);
            return;
        }

        // The request is saved first so that OnInitialized can complete it after the store is
        // ready.
        if (!IsInitialized())
        {
            currentProductName = productName;
            currentRequestType = InAppRequestType.Purchase;
            Initialize();
            return;
        }

        currentProductName = productName;
        currentRequestType = InAppRequestType.Purchase;
        PurchaseProductAction();
    }

    private void RestorePurchaseAction()
    {
        // Restore runs only on iPhone; on other platforms this method does nothing and no event is
        // raised.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            InAppLoader.Show();
            purchaseInProgress = true;
            currentRequestType = InAppRequestType.Restore;
            iAppleExtensions.RestoreTransactions(OnTransactionsRestored);
        }
    }

    public void RestorePurchase()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            InAppMsg.ShowMandatory(" Network Failer");
            StartCoroutine(OnInAppPurchaseFailedWithDelay(EventArgs.Empty));
            return;
        }

        if (purchaseInProgress == true)
        {
            InAppMsg.ShowOptional(InAppRequestType.Purchase, InAppResult.InProgress);
            return;
        }

        if (!IsInitialized())
        {
            currentRequestType = InAppRequestType.Restore;
            Initialize();
            return;
        }

        currentRequestType = InAppRequestType.Restore;
        RestorePurchaseAction();
    }

    public void PurchaseProductDemo(InAppProductName productName)
    {
        // The integer overload excludes the upper bound, so randomValue is 1 or 2 with equal
        // chance: 1 simulates a failure, 2 a success.
        int randomValue = UnityEngine.Random.Range(1, 3);
        currentProductName = productName;
        switch (randomValue)
        {
            case 1:
                StartCoroutine(OnInAppPurchaseFailedEventRaiseDemo());
                break;
            case 2:
                StartCoroutine(OnInAppPurchaseSuccessWithSuccessDemo());
                break;
        }
    }

    IEnumerator OnInAppPurchaseFailedEventRaiseDemo()
    {
        InAppMsg.ShowMandatory("Network Failer");
        yield return new WaitForSeconds(1.5f);

        OnInAppPurchaseFailed(EventArgs.Empty);
    }

    IEnumerator OnInAppPurchaseSuccessWithSuccessDemo()
    {
        InAppLoader.Show();
        yield return new WaitForSeconds(1.5f);
        InAppLoader.Hide();
        // The demo success bypasses the store but still records the product, so a later
        // PurchaseProduct for it reports AlreadyPurchased.
        InAppPersistence.SetProductPurchased(currentProductName);

        PurchaseResultEventArgs purchaseResultEventArgs = new PurchaseResultEventArgs();
        purchaseResultEventArgs.InAppRequestType = InAppRequestType.Purchase;
        purchaseResultEventArgs.InAppProductName = currentProductName;
        purchaseResultEventArgs.InAppResult = InAppResult.Success;

        OnInAppPurchaseSuccess(purchaseResultEventArgs);
    }
}
