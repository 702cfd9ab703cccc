using System;
using UnityEngine.Purchasing;

/// <summary>
/// Carries one request's product, its Unity IAP product type, the request type and the result.
/// </summary>
public class PurchaseResultEventArgs : EventArgs
{
    public InAppProductName InAppProductName;

    public ProductType InAppProductType;

    //The generic inventory identifier.
    public string InAppProductID;

    // Identifies the Request type.
    public InAppRequestType InAppRequestType;

    // The result of the request.
    public InAppResult InAppResult;   
}
