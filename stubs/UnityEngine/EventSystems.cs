// Stand-in for the Unity engine's UnityEngine.EventSystems: the host's way to press a Button. It
// presses only a Button that is active in the hierarchy, interactable, and under no CanvasGroup
// whose interactable is false, and it says why when it refuses.
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public static class EventSystem
    {
        /// <summary>
        /// Why the button can't be pressed now, or null when it can.
        /// </summary>
        public static string Refusal(Button button)
        {
            string name = button.gameObject.name;
            if (!button.gameObject.activeInHierarchy || !button.enabled) return name + " is hidden";
            if (!button.interactable) return name + " is not interactable";
            for (Transform current = button.transform; current != null; current = current.parent)
            {
                CanvasGroup group = current.GetComponent<CanvasGroup>();
                if (group != null && !group.interactable) return name + " is under " + current.name + ", whose CanvasGroup is not interactable";
            }
            return null;
        }
    }
}
