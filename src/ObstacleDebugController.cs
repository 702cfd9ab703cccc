/*
 * Debug tool: an on-screen button lays out obstacles straight from the inspector fields, bypassing
 * the blast-count schedule of ObstacleConrtroller.
 */
using UnityEngine;

public class ObstacleDebugController : MonoBehaviour
{
    public ObstacleConrtroller ObstacleConrtroller;

    public CombinationType CombinationType;
    public ObstaclePattern ObstaclePattern;

    public ObstacleType ObstacleType;

    public AnimationType AnimationType1;
    public AnimationType AnimationType2;

    /// <summary>
    /// ObstaclePattern is only checked against Non and is not passed on; static or dynamic
    /// placement follows from the animation types alone. A Single layout uses AnimationType1 only,
    /// and both layouts log and do nothing when the pattern or obstacle type is Non.
    /// </summary>
    void Activate()
    {
        if (CombinationType == CombinationType.Single)
        {
            if (ObstaclePattern != ObstaclePattern.Non)
            {
                if (ObstacleType != ObstacleType.Non)
                {
                    ObstacleConrtroller.SingleObstacleLayOut(AnimationType1, ObstacleType);
                }
                else
                {
                    Debug.Log("ObstacleType   is Non");
                }
            }
            else
            {
                Debug.Log("ObstaclePattern   is Non");
            }
        }

        if (CombinationType == CombinationType.Both)
        {
            if (ObstaclePattern != ObstaclePattern.Non)
            {
                if (ObstacleType != ObstacleType.Non)
                {
                    ObstacleConrtroller.DoubleObstacleLayOut(AnimationType1, AnimationType2, ObstacleType);
                }
                else
                {
                    Debug.Log("ObstacleType   is Non");
                }
            }
            else
            {
                Debug.Log("ObstaclePattern   is Non");
            }
        }
    }

    void OnGUI()
    {
        // Immediate-mode GUI button; Activate runs on the frame it is clicked.
        if (GUILayout.Button("Activate Layout"))
        {
            Activate();
        }
    }
}
