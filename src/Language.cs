using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// The game's texts in the player's language, from StreamingAssets/language.csv: a key, its English and
/// its Chinese text on each line.
/// </summary>
public class Language {
    public static Language main=new Language();
    private Dictionary<string,string> texts=new Dictionary<string,string>();
    public Language(){
        int column=Application.systemLanguage==SystemLanguage.Chinese?2:1;
        foreach(string line in File.ReadAllLines(Path.Combine(Application.streamingAssetsPath,"language.csv"))){
            string[] items=line.Split(',');
            texts[items[0]]=items[column];
        }
    }
    /// <summary>The text of key, or the key itself when there is none.</summary>
    public string GetString(string key){
        string text;
        return texts.TryGetValue(key,out text)?text:key;
    }
}
