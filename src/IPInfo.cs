using System.Net;
using LitJson;
using UnityEngine;

/// <summary>
/// Reads the IP info document at AppCommon.urlIPInfo and keeps the country that it names.
/// </summary>
public class IPInfo {
    public static string country;
    public void StartParserInfo(){
        try{
            country=(string)JsonMapper.ToObject(new WebClient().DownloadString(AppCommon.urlIPInfo))["country"];
            Debug.Log("IPInfo country:"+country);
        }catch(System.Exception e){
            Debug.Log("IPInfo: "+e.Message);
        }
    }
}
