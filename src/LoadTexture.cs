using System.IO;
using UnityEngine;

/// <summary>
/// Loads the pictures that ship in StreamingAssets.
/// </summary>
public class LoadTexture {
    /// <summary>The PNG at Application.streamingAssetsPath/path, or null when there is none.</summary>
    public static Texture2D LoadFromAsset(string path){
        string file=Path.Combine(Application.streamingAssetsPath,path);
        if(!File.Exists(file)){
            return null;
        }
        Texture2D texture=new Texture2D(0,0);
        texture.LoadImage(File.ReadAllBytes(file));
        return texture;
    }
}
