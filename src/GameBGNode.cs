/*
 * Represents one background choice in a picker. Initalise copies the assigned model's sprite into
 * the tile image, the caller shows or hides the tick, and TileBGSelected raises a static event
 * that carries the model. Because the event is static, one subscriber hears every node, and the
 * model must be assigned before Initalise is called.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class GameBGNodeSelectedEventArgs:EventArgs
{
    public GameBGDataModel SelectedGameBGDataModel;
    public GameBGNodeSelectedEventArgs(GameBGDataModel gameBGDataModel)
    {
        SelectedGameBGDataModel = gameBGDataModel;
    }
}
public class GameBGNode : MonoBehaviour {
    public Image Tile;
    public Image Tick;
    GameBGDataModel gameBGDataModel;
    public GameBGDataModel GameBGModelData
    {
        set
        {
            gameBGDataModel = value;
        }
        get
        {
            return gameBGDataModel;
        }
    }
    public static event EventHandler<GameBGNodeSelectedEventArgs> GameBGNodeSelectedEvent;
    private void OnGameBGNodeSelectedEvent(GameBGNodeSelectedEventArgs args)
    {
        // With no subscribers the selection is silently dropped.
        if(GameBGNodeSelectedEvent!=null)
        {
            GameBGNodeSelectedEvent(this, args);
        }
    }
    public void Initalise()
    {
        Tile.sprite = gameBGDataModel.TileSprite;
    }
    public void DisableTick()
    {
        Tick.gameObject.SetActive(false);
    }
    public void EnableTick()
    {
        Tick.gameObject.SetActive(true);
    }
    public void TileBGSelected()
    {
        OnGameBGNodeSelectedEvent(new GameBGNodeSelectedEventArgs(gameBGDataModel));
    }
}
