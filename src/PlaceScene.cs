using UnityEngine;

/// <summary>
/// The place scene's class; the scene itself is not in this code.
/// </summary>
public class PlaceScene : MonoBehaviour {
    /// <summary>Video ads are on once the days without ads are over.</summary>
    public static bool EnableAdVideo(){
        return Common.GetDayIndexOfUse()>AppCommon.NO_AD_DAY;
    }
}
