/*
 * Lists the selectable background tiles and saves the chosen variant as an int under the
 * PlayerPrefs key SelectedGameBG. Reading looks up the saved variant, which defaults to GameBG1,
 * and falls back to the first list entry when no entry matches.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class GameBGDataModel
{
    public GameBGVarient TileBGVarient;
    public Sprite TileSprite;
}

[System.Serializable]
public class GameBGData:ScriptableObject {
    public List<GameBGDataModel> GameBGDataModelList;
    public GameBGDataModel GetSelectedBGDataModel()
    {
        GameBGVarient selectedGameBGVarient = (GameBGVarient)PlayerPrefs.GetInt("SelectedGameBG", (int)GameBGVarient.GameBG1);
        // The list must hold at least one entry because it is indexed before the search; when
        // variants repeat, the first match is returned.
        GameBGDataModel defaultGameBGDataModel = GameBGDataModelList[0];
        foreach(GameBGDataModel gameBGDataModel in GameBGDataModelList)
        {
            if(gameBGDataModel.TileBGVarient==selectedGameBGVarient)
            {
                return gameBGDataModel;
            }
        }
        return defaultGameBGDataModel;
    }
    public void SetBGDataModel(GameBGDataModel gameBGDataModel)
    {
        PlayerPrefs.SetInt("SelectedGameBG", (int)gameBGDataModel.TileBGVarient);
    }
}
