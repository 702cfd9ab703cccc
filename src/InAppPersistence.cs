/*
 * Stores each product's purchase state in PlayerPrefs under the product enum's name.
 */
using UnityEngine;

public class InAppPersistence
{	
	//---------------------------------------------------------------------------------------------
	//  Conveninece methods to wrap up the underlying PlayerPrefs API.
	//---------------------------------------------------------------------------------------------
		
	public static bool IsProductPurchased( InAppProductName inAppProductName ) 
	{
        // A key that was never set reads as NotPurchased, so new products start unpurchased.
        InAppPurchase inAppPurchase = (InAppPurchase)PlayerPrefs.GetInt ( inAppProductName.ToString(), (int)InAppPurchase.NotPurchased );
        bool result = inAppPurchase == InAppPurchase.Purchased ? true : false;
        return result;
	}
	
	public static void SetProductPurchased( InAppProductName inAppProductName ) 
	{
        PlayerPrefs.SetInt ( inAppProductName.ToString(), (int)InAppPurchase.Purchased );
	}

    public static void SetProductConsumed( InAppProductName inAppProductName ) 
	{
        // Consuming writes NotPurchased back, so IsProductPurchased returns false until the next
        // SetProductPurchased.
        PlayerPrefs.SetInt ( inAppProductName.ToString(), (int)InAppPurchase.NotPurchased );
	}
}
