/*
 * Builds the main menu and starts its background work. Awake starts an IP info parse and downloads
 * the ad config. Start creates a menu prefab chosen by Common.appType and starts a version check
 * that runs once per app run. Results come back through callbacks: OnAdConfigFinished sets up
 * video ads, and OnAppVersionFinished may show an update alert. The Escape exit prompt and the
 * update prompt both use UIViewAlert, and one handler tells them apart by the keyName set just
 * before each is shown. The static isInMainUI flag, which the menu prefabs toggle around their
 * overlays, decides whether Escape shows the exit prompt.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainScene : MonoBehaviour {
	/// <summary>
	/// Static, so it survives reloads of this scene and the version request goes out at most once
	/// per app run.
	/// </summary>
	private static bool isAppCheckVersion;
	public Button btnSetting;

    public Button btnMore;

	public Button btnPlay;

    public AudioSource audioSource;

	public Image imageBg;

    public UIViewAlert viewAlert;
    public UIViewAlert viewAlertExit;

	public Image imageBgName;

	public Text TextName;
   
    private AudioClip audioClipBtnPlay;

	private float scaleUI;
	private Vector2 sizeRef;
	private Vector2 sizeCanvas;

    private AdConfigParser adConfigParser; 
    
    /// <summary>
    /// Shared across scripts: menu prefabs set it false while an overlay is open and true when it
    /// closes, and OnAppExit does nothing while it is false. Awake sets it back to true each time
    /// this scene loads.
    /// </summary>
    public static bool isInMainUI=true;
    void Awake()
    {
        print("MainScene Awake");
		InitScalerMatch();
        isInMainUI=true;
        IPInfo ipinfo=new IPInfo();
        ipinfo.StartParserInfo();
        adConfigParser=new AdConfigParser();
        // The callback is attached before parsing starts, so OnAdConfigFinished is in place when
        // the result comes back.
        adConfigParser.callback=new OnAdConfigFinishedDelegate(OnAdConfigFinished);
        adConfigParser.StartParseConfig(AppCommon.urlAdConfig);
    }
	
	// Use this for initialization
	void Start () {
		InitUiScaler();
        ShowGameMain(Common.appType);
        CheckAppVersion();
	}
    public void AdNativeDidLoad(string str){
    }
    public void AdNativeDidFail(string str){
    }
	
	// Update is called once per frame
	void Update () {
        // GetKeyUp fires once per release, so holding Escape (the Android back button) does not
        // reopen the alert every frame.
        if(Input.GetKeyUp(KeyCode.Escape)){
            OnAppExit();
        }
	}
	void InitScalerMatch(){
	}
	void InitUiScaler(){

	}
    void Layout(){

    }
	void OnAppExit(){
        if(!isInMainUI){
            return;
        }
        // keyName is how OnUIViewAlertFinished recognises this alert, since the update alert
        // shares the same handler.
        viewAlertExit.keyName="viewAlertExit";
        viewAlertExit.callback=new OnUIViewAlertFinishedDelegate(OnUIViewAlertFinished);  
        viewAlertExit.ShowBtnNo(true);
        string title=Language.main.GetString("STR_UIVIEWALERT_TITLE_APP_EXIT");
        string msg=Language.main.GetString("STR_UIVIEWALERT_MSG_APP_EXIT");
        string btnOk=Language.main.GetString("STR_UIVIEWALERT_YES");
        string btnCancel=Language.main.GetString("STR_UIVIEWALERT_NO");
        viewAlertExit.SetText(title,msg,btnOk,btnCancel);
        viewAlertExit.Show();
        return;
	}
    /// <summary>
    /// Loads a prefab from Resources by app type and clones it; Instantiate on a component copies
    /// its whole GameObject. Any name other than the three listed, null included, falls to
    /// UIMainDefault. The clone is kept in no field and stays in the scene on its own.
    /// </summary>
    private void ShowGameMain(string name){
        switch(name){
            case "xiehanzi":{
                    GameObject uiprefab=(GameObject)Resources.Load("Prefab/Main/UIMainXieHanzi");   
                    UIMainXieHanzi script=uiprefab.GetComponent<UIMainXieHanzi>();
                    script=Instantiate(script);
                }break;
            case "fillcolor":{
                    GameObject uiprefab=(GameObject)Resources.Load("Prefab/Main/UIMainFillColor");   
                    UIMainFillColor script=uiprefab.GetComponent<UIMainFillColor>();
                    script=Instantiate(script);
                }break;
            case "shapecolor":{
                    GameObject uiprefab=(GameObject)Resources.Load("Prefab/Main/UIMainShapeColor");   
                    UIMainShapeColor script=uiprefab.GetComponent<UIMainShapeColor>();
                    script=Instantiate(script);
                }break;
            default:{
                    GameObject uiprefab=(GameObject)Resources.Load("Prefab/Main/UIMainDefault");   
                    UIMainDefault script=uiprefab.GetComponent<UIMainDefault>();
                    script=Instantiate(script);
                }break;
        }
    }
    public void CheckAppVersion(){
        if(isAppCheckVersion){
            return;
        }
        // The flag is set before the request starts, so a second call made while the first is
        // still pending also returns early.
        isAppCheckVersion=true;
        AppVersion appversion=new AppVersion();
        appversion.callbackFinished=new OnAppVersionFinishedDelegate(OnAppVersionFinished);
        appversion.StartParseVersion();
    }
    private void OnAppVersionFinished(AppVersion app){
        Debug.Log("OnAppVersionFinished 0");
        // On Android builds for the xiaomi channel, no update prompt appears while
        // GetDayIndexOfUse returns 3 or less.
        if(Common.IsAndroid()&&Common.GetChannelName()=="xiaomi"&&Common.GetDayIndexOfUse()<=3){
            return;
        }
        if(AppVersion.appNeedUpdate){
            Debug.Log("OnAppVersionFinished 1");
            viewAlert.keyName="viewAlert";
            viewAlert.callback=new OnUIViewAlertFinishedDelegate(OnUIViewAlertFinished);  
            viewAlert.ShowBtnNo(true);
            string title=Language.main.GetString("STR_UIVIEWALERT_TITLE_UPDATE_VERSION");
            // The body is AppVersion's update note text, not a localized string.
            string msg=AppVersion.strUpdateNote;
            string btnOk=Language.main.GetString("STR_UIVIEWALERT_YES");
            string btnCancel=Language.main.GetString("STR_UIVIEWALERT_NO");
            viewAlert.SetText(title,msg,btnOk,btnCancel);
            viewAlert.Show();
            Debug.Log("OnAppVersionFinished 2");
        }
    }
    public void OnAdConfigFinished(AdConfigParser ad){
        // Video ads are set up only when PlaceScene.EnableAdVideo allows it.
        if(!PlaceScene.EnableAdVideo()){
			return;
		}
        Mivilia.AdKit.AdVideo.AdVideo.SetType(1);
        // The ad source comes from the config for type 5, and the app id and key are then looked
        // up for that source. This reads the adConfigParser field, not the ad argument.
        int adtype=5;
        string ads=adConfigParser.GetAdSource(adtype);
        string appid=adConfigParser.GetAppId(ads);
        string keyid=adConfigParser.GetAdKey(ads,adtype);
        Mivilia.AdKit.AdVideo.AdVideo.InitAd(ads,appid,keyid);
    }
    public void AdInsertDidFail(string adsource){
        // If admob fails, a gdt splash is set up with type 3 and key splash_insert and shown. If
        // gdt fails, the video ad is shown instead. Other sources get no fallback.
        if(adsource=="admob"){
            int adtype=3;
            string ads="gdt";
            string appid=adConfigParser.GetAppId(ads);
            string keyid=adConfigParser.GetAdKey(ads,adtype);
            string adkey="splash_insert";
            Mivilia.AdKit.AdConfig.AdConfig.AdSplashInitAd(ads,appid,keyid,adkey);
            Mivilia.AdKit.AdConfig.AdConfig.AdSplashShow();
        }
        if(adsource=="gdt"){
            Mivilia.AdKit.AdVideo.AdVideo.ShowAd();
        }
    }
    public void AdVideoDidFail(string str){
    }
    public void AdVideoDidStart(string str){
        AudioPlay.instance.Pause();
    }
    public void AdVideoDidFinish(string str){
        // Music resumes only when KEY_BACKGROUND_MUSIC is on, so the end of a video does not undo
        // a muted setting.
        bool bgmusic=Common.GetBool("KEY_BACKGROUND_MUSIC");
        if(bgmusic){
            AudioPlay.instance.Play();
        }
    }


    /// <summary>
    /// Both alerts end here. Yes on the exit alert quits the app. Yes on the update alert opens the
    /// store URL only while an update is still flagged and the URL is not blank. No does nothing in
    /// either case.
    /// </summary>
    private void OnUIViewAlertFinished(UIViewAlert alert,bool isYes){
        Debug.Log("OnUIViewAlertFinished 0 keyName:"+alert.keyName);
        if("viewAlertExit"==alert.keyName){
            Debug.Log("OnUIViewAlertFinished 1");
            if(isYes){
                Application.Quit();
            }
        }
        Debug.Log("OnUIViewAlertFinished 2");
        if("viewAlert"==alert.keyName){
            Debug.Log("OnUIViewAlertFinished 3");
            if(isYes&&AppVersion.appNeedUpdate){
                string urlJump=AppVersion.strUrlAppstore;
                if(!Common.BlankString(urlJump)){
                    Application.OpenURL(urlJump);
                }
            }
        }
    }
}
