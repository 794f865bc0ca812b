using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: plays the engine's part. It sets the build's settings, builds the main scene and runs a
/// frame, then runs each command of standard input with a frame after it, until the input ends or the
/// game quits. "shape NAME" draws one of Test's shapes instead.
/// </summary>
public class Program {
    public static void Main(string[] args){
        if(args.Length>1&&args[0]=="shape"){
            DrawShape(args[1]);
            return;
        }
        SetUp(args.Length>0?args[0]:"",args.Length>1?args[1]:"LinuxPlayer",args.Length>2?args[2]:"");
        LoadMainScene();
        string line;
        while(!Application.hasQuit&&(line=Console.ReadLine())!=null){
            RunCommand(line);
        }
    }
    /// <summary>The build's settings, and the server URLs pointed at the documents of stubs/server/.</summary>
    public static void SetUp(string appType,string platform,string channel){
        Common.appType=appType;
        Application.platform=(RuntimePlatform)Enum.Parse(typeof(RuntimePlatform),platform);
        Common.channelName=channel;
        string server=new Uri(Path.Combine(AppContext.BaseDirectory,"server")).AbsoluteUri+"/";
        AppCommon.urlAdConfig=server+"adconfig.json";
        AppCommon.urlAppVersion=server+"version.json";
        AppCommon.urlIPInfo=server+"ipinfo.json";
    }
    /// <summary>A new scene: the AudioPlayer object, and the MainScene object filled as a prefab is; then a frame.</summary>
    public static void LoadMainScene(){
        GameObject.sceneRoots.Clear();
        Application.hasQuit=false;
        GameObject audioPlayer=new GameObject("AudioPlayer");
        audioPlayer.AddComponent<AudioSource>();
        audioPlayer.AddComponent<AudioPlay>();
        GameObject prefab=(GameObject)Resources.Load("Prefab/MainScene");
        UnityEngine.Object.Instantiate(prefab).name="MainScene";
        MonoBehaviour.RunFrame();
    }
    /// <summary>"Escape", "show" or "OBJECT METHOD [ARG]", then a frame.</summary>
    public static void RunCommand(string line){
        string[] words=line.Split(' ',StringSplitOptions.RemoveEmptyEntries);
        if(words.Length==1&&words[0]=="Escape"){
            Input.keyUp=KeyCode.Escape;
        }else if(words.Length==1&&words[0]=="show"){
            foreach(GameObject root in GameObject.sceneRoots){
                Show(root.transform,"");
            }
        }else if(words.Length>1){
            GameObject target=GameObject.Find(words[0]);
            if(target==null){
                Console.WriteLine("No live object named "+words[0]);
            }else{
                target.SendMessage(words[1],words.Length>2?words[2]:null);
            }
        }
        MonoBehaviour.RunFrame();
    }
    /// <summary>An object and, indented, its children: name, inactive, text, size, scale, picture, mesh.</summary>
    static void Show(Transform transform,string indent){
        GameObject go=transform.gameObject;
        string line=indent+go.name+(go.activeSelf?"":" (inactive)");
        Text text=go.GetComponent<Text>();
        if(text!=null){
            line+=" text=\""+text.text+"\"";
        }
        line+=" size="+((RectTransform)transform).sizeDelta+" scale="+transform.localScale;
        Image image=go.GetComponent<Image>();
        if(image!=null&&image.sprite!=null){
            line+=" picture="+image.sprite.texture.width+"x"+image.sprite.texture.height;
        }
        MeshFilter meshFilter=go.GetComponent<MeshFilter>();
        if(meshFilter!=null){
            line+=" mesh: "+meshFilter.mesh.vertices.Length+" vertices "+string.Join(" ",meshFilter.mesh.vertices)+"; "+meshFilter.mesh.triangles.Length+" triangle indices "+string.Join(",",meshFilter.mesh.triangles);
        }
        Console.WriteLine(line);
        for(int i=0;i<transform.childCount;i++){
            Show(transform.GetChild(i),indent+"  ");
        }
    }
    /// <summary>An object with Test set to that shape (Triangle, Square, Circle, Ring), a frame, then show.</summary>
    public static void DrawShape(string shape){
        GameObject.sceneRoots.Clear();
        Test test=new GameObject("Test").AddComponent<Test>();
        test.planeState=(PlaneState)Enum.Parse(typeof(PlaneState),shape);
        MonoBehaviour.RunFrame();
        RunCommand("show");
    }
}
