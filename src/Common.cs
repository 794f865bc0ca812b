using UnityEngine;

/// <summary>
/// Shared helpers: the build's app type and store channel, the screen's orientation, the days of use,
/// flags kept in PlayerPrefs and the width of a text.
/// </summary>
public class Common {
    /// <summary>The app that this build is: fillcolor, shapecolor, xiehanzi, ...; set when the game starts.</summary>
    public static string appType;
    /// <summary>The store channel of this build (xiaomi, ...); set when the game starts.</summary>
    public static string channelName="";
    public static bool isLandscape{get{return Screen.width>Screen.height;}}
    public static bool IsAndroid(){
        return Application.platform==RuntimePlatform.Android;
    }
    public static string GetChannelName(){
        return channelName;
    }
    /// <summary>
    /// 1 on the first day the app is used, 2 the next day, and so on; the first day is kept in PlayerPrefs.
    /// </summary>
    public static int GetDayIndexOfUse(){
        string firstDay=PlayerPrefs.GetString("KEY_FIRST_DAY_OF_USE","");
        if(BlankString(firstDay)){
            firstDay=System.DateTime.Today.ToString("yyyy-MM-dd");
            PlayerPrefs.SetString("KEY_FIRST_DAY_OF_USE",firstDay);
        }
        return (System.DateTime.Today-System.DateTime.ParseExact(firstDay,"yyyy-MM-dd",null)).Days+1;
    }
    /// <summary>A flag kept in PlayerPrefs, off until set.</summary>
    public static bool GetBool(string key){
        return PlayerPrefs.GetInt(key,0)!=0;
    }
    /// <summary>Null, empty or only blanks.</summary>
    public static bool BlankString(string str){
        return string.IsNullOrWhiteSpace(str);
    }
    /// <summary>The width of text in that font at that size.</summary>
    public static float GetStringLength(string text,string fontName,int fontSize){
        Font font=Font.CreateDynamicFontFromOSFont(fontName,fontSize);
        float len=0;
        foreach(char ch in text){
            CharacterInfo info;
            font.GetCharacterInfo(ch,out info,fontSize);
            len+=info.advance;
        }
        return len;
    }
}
