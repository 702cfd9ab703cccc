/*
 * Refreshes one HUD readout from a stored counter chosen by HUDIndicatorType and writes the same
 * text into Value and ValueOverlay. Life, slack and wiper readouts also set their CanvasGroup
 * alpha from the count, while score and bubble-pop readouts leave alpha alone. The class holds no
 * state and reads the counters on every call, so callers such as the HUD controller must call
 * Refresh after counts change.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDIndicator : MonoBehaviour {
    public HUDIndicatorType HUDIndicatorType;
    public CanvasGroup CurrentGroup;
    public Text Value;
    public Text ValueOverlay;
    public void Refresh()
    {
        switch (HUDIndicatorType)
        {
            case HUDIndicatorType.Life:
                // A count above 0 shows at full alpha and a count of 0 or less at half alpha, so 3
                // shows "3" at 1 and 0 shows "0" at 0.5; both branches write the same text.
                if (GameLifeCount.GetCurrentGameLifeCount() > 0)
                {
                    CurrentGroup.alpha = 1;
                    Value.text = GameLifeCount.GetCurrentGameLifeCount().ToString();
                    ValueOverlay.text = GameLifeCount.GetCurrentGameLifeCount().ToString();
                }
                else
                {
                    CurrentGroup.alpha = 0.5f;
                    Value.text = GameLifeCount.GetCurrentGameLifeCount().ToString();
                    ValueOverlay.text = GameLifeCount.GetCurrentGameLifeCount().ToString();
                }
               break;
            case HUDIndicatorType.Slack:
                if (GameSlackCount.GetCurrentGameSlackCount() > 0)
                {
                    CurrentGroup.alpha = 1;
                    Value.text = GameSlackCount.GetCurrentGameSlackCount().ToString();
                    ValueOverlay.text = GameSlackCount.GetCurrentGameSlackCount().ToString();
                }
                else
                {
                    CurrentGroup.alpha = 0.5f;
                    Value.text = GameSlackCount.GetCurrentGameSlackCount().ToString();
                    ValueOverlay.text = GameSlackCount.GetCurrentGameSlackCount().ToString();
                }
                break;
            case HUDIndicatorType.Wipper:
                if (GameWiperCount.GetCurrentGameWiperCount() > 0)
                {
                    CurrentGroup.alpha = 1;
                    Value.text = GameWiperCount.GetCurrentGameWiperCount().ToString();
                    ValueOverlay.text = GameWiperCount.GetCurrentGameWiperCount().ToString();
                }
                else
                {
                    CurrentGroup.alpha = 0.5f;
                    Value.text = GameWiperCount.GetCurrentGameWiperCount().ToString();
                    ValueOverlay.text = GameWiperCount.GetCurrentGameWiperCount().ToString();
                }
                break;
            // Alpha keeps whatever value the scene set.
            case HUDIndicatorType.Score:
                Value.text = GameScore.GetCurrentScore().ToString();
                ValueOverlay.text = GameScore.GetCurrentScore().ToString();
                break;
            // Shows only the count for BubbleType.Single, not a sum over all bubble types.
            case HUDIndicatorType.BubblePop:
                Value.text = BubbleBlastCount.GetBubbleBlastCount(BubbleType.Single).ToString();
                ValueOverlay.text = BubbleBlastCount.GetBubbleBlastCount(BubbleType.Single).ToString();
                break;
        }
    }
}
