/*
 * Defines the Pro product name and an asset that lists in-app product data entries.
 */
using System.Collections.Generic;
using UnityEngine.Purchasing;
using UnityEngine;

public enum InAppProductName
{
    Pro
}

public class InAppSettings : ScriptableObject {
    public List<InAppProductData> InAppProductDataList;
}
