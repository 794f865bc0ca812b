using System.Net;
using LitJson;
using UnityEngine;

public delegate void OnAppVersionFinishedDelegate(AppVersion app);
/// <summary>
/// Reads the version document at AppCommon.urlAppVersion ({"version":..,"note":..,"url":..}): whether
/// that version is newer than this build's, its update note and the store URL.
/// </summary>
public class AppVersion {
    public static bool appNeedUpdate;
    public static string strUpdateNote;
    public static string strUrlAppstore;
    public OnAppVersionFinishedDelegate callbackFinished;
    /// <summary>
    /// Calls callbackFinished once the document is read; when it can't be read, no update is needed.
    /// </summary>
    public void StartParseVersion(){
        appNeedUpdate=false;
        try{
            JsonData data=JsonMapper.ToObject(new WebClient().DownloadString(AppCommon.urlAppVersion));
            strUpdateNote=(string)data["note"];
            strUrlAppstore=(string)data["url"];
            appNeedUpdate=CompareVersion((string)data["version"],Application.version)>0;
        }catch(System.Exception e){
            Debug.Log("AppVersion: "+e.Message);
        }
        callbackFinished(this);
    }
    /// <summary>Compares two versions number by number, so 1.10.0 is newer than 1.9.2.</summary>
    static int CompareVersion(string versionA,string versionB){
        string[] partsA=versionA.Split('.');
        string[] partsB=versionB.Split('.');
        for(int i=0;i<partsA.Length||i<partsB.Length;i++){
            int a=i<partsA.Length?int.Parse(partsA[i]):0;
            int b=i<partsB.Length?int.Parse(partsB[i]):0;
            if(a!=b){
                return a.CompareTo(b);
            }
        }
        return 0;
    }
}
