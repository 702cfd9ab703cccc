/*
 * In-game HUD screen that refreshes all five indicators whenever it is shown or refreshed, and
 * enables the slack and wiper buttons only while their counts are above zero. It reads the
 * counters afresh and does not listen for changes, so callers must call Refresh after counts
 * change.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIHUDController : UIScreenController {
    [Header("Indicators")]
    public HUDIndicator LifeIndicator;
    public HUDIndicator SlackIndicator;
    public HUDIndicator WiperIndicator;
    public HUDIndicator ScoreIndicator;
    public HUDIndicator BubblePopCount;
    public Button SlackBtn;
    public Button WipperBtn;
    public override void Show()
    {
        base.Show();
        Refresh();
    }
    public override void Refresh()
    {
        base.Refresh();
        LifeIndicator.Refresh();
        SlackIndicator.Refresh();
        WiperIndicator.Refresh();
        ScoreIndicator.Refresh();
        BubblePopCount.Refresh();
        // A count of zero or less makes the button non-interactable.
        if (GameSlackCount.GetCurrentGameSlackCount() > 0)
        {
            SlackBtn.interactable = true;
        }
        else
        {
            SlackBtn.interactable = false;
        }
        if (GameWiperCount.GetCurrentGameWiperCount() > 0)
        {
            WipperBtn.interactable = true;
        }
        else
        {
            WipperBtn.interactable = false;
        }
    }
    public override void Hide()
    {
        base.Hide();
    }
}
