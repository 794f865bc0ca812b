using System.Net;
using LitJson;
using UnityEngine;

public delegate void OnAdConfigFinishedDelegate(AdConfigParser ad);
/// <summary>
/// Reads the ad config document: the source (gdt, admob, ...) of each ad type, and each source's app id
/// and its key for each ad type, as in {"adtype":{"5":"gdt"},"source":{"gdt":{"appid":..,"key":{"5":..}}}}.
/// </summary>
public class AdConfigParser {
    public OnAdConfigFinishedDelegate callback;
    private JsonData config;
    /// <summary>Calls callback once the document is parsed; when it can't be read, nothing is called back.</summary>
    public void StartParseConfig(string url){
        try{
            config=JsonMapper.ToObject(new WebClient().DownloadString(url));
        }catch(System.Exception e){
            Debug.Log("AdConfigParser: "+e.Message);
            return;
        }
        callback(this);
    }
    public string GetAdSource(int adtype){
        return (string)config["adtype"][adtype.ToString()];
    }
    public string GetAppId(string source){
        return (string)config["source"][source]["appid"];
    }
    public string GetAdKey(string source,int adtype){
        return (string)config["source"][source]["key"][adtype.ToString()];
    }
}
