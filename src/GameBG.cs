/*
 * Shows the selected background: Refresh asks GameBGData for the selected model and puts its tile
 * sprite on the image.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameBG : MonoBehaviour
{
    public Image GameBGImage;
    public GameBGData GameBGData;

    public void Refresh()
    {
        GameBGDataModel SelectedGameBGDataModel = GameBGData.GetSelectedBGDataModel();

        GameBGImage.sprite = SelectedGameBGDataModel.TileSprite;
    }
}
