/*
 * Asset of bubble tint colors: one per default bubble size, one per offer bubble kind, plus a
 * second set of offer colors under BackUp.
 */
using UnityEngine;

[System.Serializable]
public class BubbleColor : ScriptableObject
{
    [Header("Color Code Default")]
    public Color SingleBubbleColor;
    public Color DoubleBubbleColor;
    public Color TrippleBubbleColor;

    [Header("Color Code Offer ")]
    public Color LifeBubbleColor;
    public Color SlackBubbleColor;
    public Color WipperBubbleColor;

    [Header("BackUp ")]
    public Color LifeBubbleColor1;
    public Color SlackBubbleColor1;
    public Color WipperBubbleColor1;
}
