// Stand-in for the Unity engine's immediate-mode GUI (GUILayout), called from OnGUI each frame: a
// button is true in the frame in which the host presses its label.
namespace UnityEngine
{
    public static class GUILayout
    {
        public static bool Button(string text)
        {
            Host.Labels.Add(text);
            return Host.PressedLabel == text;
        }
    }
}
