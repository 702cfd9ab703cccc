/*
 * Asset of UI tint colors for life, slack and wiper.
 */
using UnityEngine;

[System.Serializable]
public class UIColor : ScriptableObject
{
    [Header("Color Code Offer ")]
    public Color UILifeColor;
    public Color UISlackColor;
    public Color UIWipperColor;
}
