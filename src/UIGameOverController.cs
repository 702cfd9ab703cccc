/*
 * Game-over screen. After the base show, it displays the current and best scores, saves the
 * current score as the best when it is strictly higher, and shows the pro button only in the free
 * version.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGameOverController : UIScreenController {
    [Header("Special")]
    public GameObject ProBtn;
    public Text CurrentScore;
    public Text BestScore;
    public override void Show()
    {
        base.Show();
        int CurrentScoreVlaue=GameScore.GetCurrentScore();
        int BestScoreValue = BestGameScore.GetBestScore();
        // A tie does not rewrite the saved best score.
        if(CurrentScoreVlaue>BestScoreValue)
        {
            BestScoreValue = CurrentScoreVlaue;
            BestGameScore.SetBestScore(CurrentScoreVlaue);
        }
        CurrentScore.text = CurrentScoreVlaue.ToString();
        BestScore.text = BestScoreValue.ToString();

        if (GamePlayVersion.GetGameVersion() == GameVersion.Free)
        {
            ProBtn.SetActive(true);
        }
        else
        {
            ProBtn.SetActive(false);
        }
    }
    public override void Hide()
    {
        base.Hide();
    }
}
