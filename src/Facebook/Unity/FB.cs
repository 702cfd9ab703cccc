/*
 * Declares delegate types for Facebook SDK initialization and for changes in Unity visibility.
 */
namespace Facebook.Unity
{
    using UnityEngine;

    public delegate void InitDelegate();

    public delegate void HideUnityDelegate(bool isUnityShown);
}
