/// <summary>
/// The build's settings: the days without ads, the UI's base scale and the config servers' URLs. The
/// servers' addresses are not known, so the URLs are empty until the game's start points them somewhere.
/// </summary>
public class AppCommon {
    public const int NO_AD_DAY=2;
    public static float scaleBase=1f;
    public static string urlAdConfig="";
    public static string urlAppVersion="";
    public static string urlIPInfo="";
}
