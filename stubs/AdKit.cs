// Stand-in for the ad kit (not the kit's code): each call is printed with its arguments, nothing more.
namespace Mivilia.AdKit.AdVideo {
public class AdVideo {
    public static void SetType(int type){System.Console.WriteLine("AdVideo.SetType "+type);}
    public static void InitAd(string source,string appId,string adKey){System.Console.WriteLine("AdVideo.InitAd "+source+" "+appId+" "+adKey);}
    public static void ShowAd(){System.Console.WriteLine("AdVideo.ShowAd");}
}
}
namespace Mivilia.AdKit.AdConfig {
public class AdConfig {
    public static void AdSplashInitAd(string source,string appId,string adKey,string type){System.Console.WriteLine("AdConfig.AdSplashInitAd "+source+" "+appId+" "+adKey+" "+type);}
    public static void AdSplashShow(){System.Console.WriteLine("AdConfig.AdSplashShow");}
}
}
