// Stand-in for the Unity engine (not Unity's code): values, input, time, the screen, the application,
// PlayerPrefs, pictures, meshes, fonts and sound. Nothing is drawn or heard: what a player would see or
// hear is printed.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
public struct Vector2 {
    public float x,y;
    public Vector2(float x,float y){this.x=x;this.y=y;}
    public override string ToString(){return "("+x+", "+y+")";}
}
public struct Vector3 {
    public float x,y,z;
    public static Vector3 zero=new Vector3(0,0,0);
    public Vector3(float x,float y,float z){this.x=x;this.y=y;this.z=z;}
    public override string ToString(){return "("+x+", "+y+", "+z+")";}
}
public struct Rect {
    public Rect(float x,float y,float width,float height){}
}
public class Mathf {
    public const float PI=(float)System.Math.PI;
    public static float Cos(float f){return (float)System.Math.Cos(f);}
    public static float Sin(float f){return (float)System.Math.Sin(f);}
    public static float Max(float a,float b){return System.Math.Max(a,b);}
}
public class Debug {
    public static void Log(object message){System.Console.WriteLine(message);}
}
public enum KeyCode {None,Escape}
public class Input {
    /// <summary>The key that goes up in this frame; the start sets it, the frame's end clears it.</summary>
    public static KeyCode keyUp=KeyCode.None;
    public static bool GetKeyUp(KeyCode key){return keyUp==key;}
}
public class Time {
    static System.Diagnostics.Stopwatch clock=System.Diagnostics.Stopwatch.StartNew();
    /// <summary>Seconds since the engine started.</summary>
    public static float time{get{return (float)clock.Elapsed.TotalSeconds;}}
}
public class Screen {
    public static int width=1920;
    public static int height=1080;
}
public enum RuntimePlatform {LinuxPlayer,Android}
public enum SystemLanguage {English,Chinese}
public class Application {
    public static RuntimePlatform platform=RuntimePlatform.LinuxPlayer;
    public static string version="1.9.2";
    /// <summary>Chinese when the LANG environment variable starts with zh.</summary>
    public static SystemLanguage systemLanguage=(System.Environment.GetEnvironmentVariable("LANG")??"").StartsWith("zh")?SystemLanguage.Chinese:SystemLanguage.English;
    public static string streamingAssetsPath=Path.Combine(System.AppContext.BaseDirectory,"StreamingAssets");
    /// <summary>Set once the game quits; the start ends then.</summary>
    public static bool hasQuit;
    public static void Quit(){Debug.Log("Application.Quit");hasQuit=true;}
    public static void OpenURL(string url){Debug.Log("Application.OpenURL "+url);}
}
/// <summary>Kept in the file PlayerPrefs.txt in the working folder, one key=value a line.</summary>
public class PlayerPrefs {
    public static string path="PlayerPrefs.txt";
    static Dictionary<string,string> Read(){
        Dictionary<string,string> prefs=new Dictionary<string,string>();
        if(!File.Exists(path)){return prefs;}
        foreach(string line in File.ReadAllLines(path)){
            int index=line.IndexOf('=');
            if(index>0){prefs[line.Substring(0,index)]=line.Substring(index+1);}
        }
        return prefs;
    }
    public static string GetString(string key,string defaultValue){
        string value;
        return Read().TryGetValue(key,out value)?value:defaultValue;
    }
    public static int GetInt(string key,int defaultValue){
        string value=GetString(key,null);
        return value==null?defaultValue:int.Parse(value);
    }
    public static void SetString(string key,string value){
        Dictionary<string,string> prefs=Read();
        prefs[key]=value;
        List<string> lines=new List<string>();
        foreach(KeyValuePair<string,string> pair in prefs){lines.Add(pair.Key+"="+pair.Value);}
        File.WriteAllLines(path,lines);
    }
    public static void DeleteAll(){File.Delete(path);}
}
public class Texture : Object {
    public int width,height;
}
public class Texture2D : Texture {
    public Texture2D(int width,int height){this.width=width;this.height=height;}
    /// <summary>Reads a PNG's width and height from its header.</summary>
    public bool LoadImage(byte[] data){
        if(data.Length<24){return false;}
        width=(data[16]<<24)|(data[17]<<16)|(data[18]<<8)|data[19];
        height=(data[20]<<24)|(data[21]<<16)|(data[22]<<8)|data[23];
        return true;
    }
}
public class Sprite : Object {
    public Texture2D texture;
    public static Sprite Create(Texture2D texture,Rect rect,Vector2 pivot){
        Sprite sprite=new Sprite();
        sprite.texture=texture;
        return sprite;
    }
}
public class Material : Object {
}
public class Mesh : Object {
    public Vector3[] vertices=new Vector3[0];
    public int[] triangles=new int[0];
    public void Clear(){vertices=new Vector3[0];triangles=new int[0];}
}
public class MeshFilter : Component {
    public Mesh mesh=new Mesh();
}
public class MeshRenderer : Component {
    public Material material;
}
public struct CharacterInfo {
    public int advance;
}
/// <summary>Measures text plainly: a CJK character is as wide as the font size, any other half as wide.</summary>
public class Font : Object {
    public static Font CreateDynamicFontFromOSFont(string fontname,int size){
        return new Font();
    }
    public bool GetCharacterInfo(char ch,out CharacterInfo info,int size){
        info=new CharacterInfo();
        info.advance=ch>=0x2E80?size:size/2;
        return true;
    }
}
public class AudioClip : Object {
}
public class AudioSource : Component {
    public void PlayOneShot(AudioClip clip){Debug.Log(gameObject.name+" plays sound "+(clip==null?"null":clip.name));}
    public void Pause(){Debug.Log(gameObject.name+" music paused");}
    public void Play(){Debug.Log(gameObject.name+" music plays");}
}
}
