using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;

/// <summary>
/// Game-wide state and the place list.
/// </summary>
public class GameManager {
    /// <summary>The level of the place being played; the game scene reads it.</summary>
    public static int placeLevel;
    /// <summary>The places listed in StreamingAssets/GameData/place_list.json.</summary>
    public static List<ItemInfo> ParsePlaceList(){
        string json=File.ReadAllText(Path.Combine(Application.streamingAssetsPath,"GameData/place_list.json"));
        return JsonMapper.ToObject<List<ItemInfo>>(json);
    }
}
