/*
 * Main menu for the shape-color app type. Awake loads GameData/startup.png as the background.
 * Start localizes the title and hides the more button early in use. Layout scales the background
 * to cover the canvas and sizes the title plate. Three mode buttons store a game mode that
 * GameShapeColor and GameManager share, then load the level scene. The learn progress overlay
 * clears MainScene.isInMainUI until it closes. The gold control opens a parent gate, which leads
 * to the shop only after a long press.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIMainShapeColor : UIMainBase
{	
    public UILearnProgress uiLearnProgress;
    public UIShop uiShopPrefab;
    public Image imageGoldBg;
    public Text textGold;
	public Button btnSetting;

    public Button btnMore;

    public Button btnHistory;

	public Button btnPlay;

    public Button btnShape;

    public Button btnColor;

    public Button btnShapeColor;

    public AudioSource audioSource;

	public Image imageBg;
    public UIParentGate uiParentGate;

	public Image imageBgName;

	public Text TextName;
   
    private AudioClip audioClipBtnPlay;

	public UIMainShapeColor(){
		
	}
    void Awake(){
        InitScalerMatch();
		Texture2D texture=LoadTexture.LoadFromAsset("GameData/startup.png");
		// If loading fails, the prefab's own sprite stays, and Layout reads whichever sprite is
		// set.
		if(texture){
			Sprite sprite=Sprite.Create(texture,new Rect(0.0f,0.0f,texture.width,texture.height),new Vector2(0.5f,0.5f));
			imageBg.sprite=sprite;
			RectTransform transformBg=imageBg.GetComponent<RectTransform>();
			transformBg.sizeDelta=new Vector2(texture.width,texture.height);
		}
    }
	// Use this for initialization
	void Start () {
        InitUiScaler();
        bool showMore=true;
        // The more button stays hidden while the day index of use is at most AppCommon.NO_AD_DAY.
        if(Common.GetDayIndexOfUse()<=AppCommon.NO_AD_DAY){
            showMore=false;
        }
        btnMore.gameObject.SetActive(showMore);
        TextName.text=Language.main.GetString("APP_NAME");
         
        audioClipBtnPlay=(AudioClip)Resources.Load("Audio/BtnClick");
        Layout();
	}
	void Update () {
	}
    void Layout(){
        RectTransform rtBg=imageBg.GetComponent<RectTransform>();
        float widthBg=imageBg.sprite.texture.width;
        float heightBg=imageBg.sprite.texture.height;
        print("imageBg size:w="+widthBg+" h="+heightBg);
        rtBg.sizeDelta=new Vector2(widthBg,heightBg);
        float ratiow=sizeCanvas.x/widthBg;
        float ratioh=sizeCanvas.y/heightBg;
        // The larger ratio wins, so the background fills the canvas on both axes and overflows on
        // one.
        float ratioMax=Mathf.Max(ratiow,ratioh);
        imageBg.transform.localScale=new Vector3(ratioMax,ratioMax,1);


        RectTransform rtNameBg=imageBgName.GetComponent<RectTransform>();
        float normalwidth,normalheight;
        {
            int fontsize=TextName.fontSize;
            // The padding is a fixed 50 on each side, not scaled, so font size 40 gives a plate
            // 140 high.
            int normalpadding=50;
            normalwidth=Common.GetStringLength(TextName.text,"Arial",fontsize)+normalpadding*2;
            normalheight=fontsize+normalpadding*2;
            rtNameBg.sizeDelta=new Vector2(normalwidth,normalheight); 
        }
    }
    void UpdateGold(){
        return;
       
    }
    void ShowLearnProgress(){
        // Cleared so Escape shows no exit prompt over the progress panel;
        // OnUILearnProgressDidClose sets it back.
        MainScene.isInMainUI=false;
        UILearnProgress uiprogress=Instantiate(uiLearnProgress);
        uiprogress.callbackClose=new OnUILearnProgressDidCloseDelegate(OnUILearnProgressDidClose);
    }
    public void OnUILearnProgressDidClose(UILearnProgress ui){
        MainScene.isInMainUI=true;
    }
    void ShowShop(){
        // The shop clone is not tracked and does not change isInMainUI.
        UIShop uishop=Instantiate(uiShopPrefab);
    }
    void ShowParentGate(){
        UIParentGate uiparentgate=Instantiate(uiParentGate);
        uiparentgate.callbackClose=new OnUIParentGateDidCloseDelegate(OnUIParentGateDidClose);
    }
    /// <summary>
    /// The shop opens only when the gate closes with isLongPress true; any other close does
    /// nothing.
    /// </summary>
    public void OnUIParentGateDidClose(UIParentGate ui,bool isLongPress){
        if(isLongPress){
            ShowShop();
        }
    }
    public void OnClickGold(){
        ShowParentGate();
    }


    public void OnClickBtnHistory(){
    }
    /// <summary>
    /// Sets the flag back to true when a word-write history overlay closes.
    /// </summary>
    public void OnUIWordWriteHistoryDidClose(UIWordWriteHistory ui){
        MainScene.isInMainUI=true;
    }
	
	public void OnClickBtnSetting(){
        // If the inspector slot is empty, the AudioSource is taken from the scene object named
        // AudioPlayer and cached.
        if(audioSource==null){
            GameObject aop=GameObject.Find("AudioPlayer");
            audioSource=aop.GetComponent<AudioSource>();
        }
        audioSource.PlayOneShot(audioClipBtnPlay);
	    SceneManager.LoadScene("SettingScene");
	}
    public void OnClickBtnMore(){
        if(audioSource==null){
            GameObject aop=GameObject.Find("AudioPlayer");
            audioSource=aop.GetComponent<AudioSource>();
        }
        audioSource.PlayOneShot(audioClipBtnPlay);
        SceneManager.LoadScene("MoreAppScene");
    }
    public void OnClickBtnShape(){
        GotoGameByMode(0);
    }
    public void OnClickBtnShapeColor(){
        GotoGameByMode(2);
    }
    public void OnClickBtnColor(){
        GotoGameByMode(1);
    }
    public void OnClickBtnBoard(){
        ShowLearnProgress();
    }
    /// <summary>
    /// The button handlers pass 0 for shape, 1 for color and 2 for shape and color. The same value
    /// is also stored in GameManager.placeLevel, so the level scene receives the mode as the place
    /// index.
    /// </summary>
    void GotoGameByMode(int mode){
        if(audioSource==null){
            GameObject aop=GameObject.Find("AudioPlayer");
            audioSource=aop.GetComponent<AudioSource>();
        }
        audioSource.PlayOneShot(audioClipBtnPlay);
        GameShapeColor.gameMode=mode;
        GameManager.placeLevel=mode;
        SceneManager.LoadScene("GuankaScene");
    }
} 
