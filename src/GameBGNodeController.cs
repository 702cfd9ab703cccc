/*
 * Fills a list of background nodes from GameBGData and keeps the tick on the node whose model is
 * selected. Start subscribes to the static node-selected event. It gives node i the i-th data
 * model, initialises it, and ticks only the node matching the current selection. The listener
 * saves a newly chosen model and moves the tick to its node. OnDestroy unsubscribes so the static
 * event stops calling a destroyed controller.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameBGNodeController : MonoBehaviour
{
    public GameBGData GameBGData;
    public List<GameBGNode> GameBGNodeList;

    private void Start()
    {
        GameBGNode.GameBGNodeSelectedEvent += TileBGSelectedEventListener;
        GameBGDataModel SelectedGameBGDataModel = GameBGData.GetSelectedBGDataModel();

        int Counter = 0;
        // GameBGNodeList needs at least as many entries as the data list, or indexing by Counter
        // throws ArgumentOutOfRangeException.
        foreach (GameBGDataModel GameBGDataModel in GameBGData.GameBGDataModelList)
        {
            GameBGNodeList[Counter].GameBGModelData = GameBGDataModel;
            GameBGNodeList[Counter].Initalise();
            if (GameBGDataModel == SelectedGameBGDataModel)
            {
                GameBGNodeList[Counter].EnableTick();
            }
            else
            {
                GameBGNodeList[Counter].DisableTick();
            }

            Counter++;
        }
    }

    private void OnDestroy()
    {
        GameBGNode.GameBGNodeSelectedEvent -= TileBGSelectedEventListener;
    }

    protected void TileBGSelectedEventListener(object sender, GameBGNodeSelectedEventArgs args )
    {
        foreach(GameBGNode gameBGNode in GameBGNodeList)
        {
            if(gameBGNode.GameBGModelData == args.SelectedGameBGDataModel)
            {
                // The selection is saved only when some node holds the chosen model; otherwise
                // every tick is just cleared.
                GameBGData.SetBGDataModel(args.SelectedGameBGDataModel);
                gameBGNode.EnableTick();
            }
            else
            {
                gameBGNode.DisableTick();
            }
        }
    }
}
