/*
 * Main menu for the fill-color app type. Awake swaps in the background from GameRes/common/bg.png.
 * Start localizes the title and the setting, more and history buttons, and widens each button to
 * fit its text. Layout then scales the background to cover the canvas and sizes the title plate.
 * Click handlers play a click sound, then load another scene or open the color history overlay.
 * MainScene.isInMainUI stays false while that overlay is open, so Escape shows no exit prompt; the
 * overlay's close callback sets it back to true.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIMainFillColor : UIMainBase
{	
	public Button btnSetting;

    public Button btnMore;

    public Button btnHistory;

	public Button btnPlay;

    public AudioSource audioSource;

	public Image imageBg;
	public Image imageBgName;

	public Text TextName;
   
    private AudioClip audioClipBtnPlay;

	public UIMainFillColor(){
		
	}
    /// <summary>
    /// Awake runs before Start, so Layout reads the loaded texture from imageBg.sprite; if loading
    /// fails, the sprite from the prefab is kept.
    /// </summary>
    void Awake(){
        InitScalerMatch();
		Texture2D texture=LoadTexture.LoadFromAsset("GameRes/common/bg.png");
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
        // Transform.Find with a plain name searches direct children only, so each button needs a
        // child named Text.
        Transform transChild=btnSetting.transform.Find("Text");
        Text textChild=transChild.GetComponent<Text>();
		string strSetting=Language.main.GetString("STR_SETTING");
		textChild.text=strSetting;
		// Width is the measured text length plus padding on both sides, with padding 50 times
		// AppCommon.scaleBase. For example, text 120 wide with scaleBase 1 gives 220. Height is
		// kept. The more and history buttons repeat this pattern.
		float lenSetting=Common.GetStringLength(strSetting,"Arial",textChild.fontSize);
		RectTransform transformSetting=(RectTransform)btnSetting.transform;
		Vector2 sizeSetting=transformSetting.sizeDelta;
		float paddingSetting=50.0f*AppCommon.scaleBase;
		sizeSetting.x=lenSetting+paddingSetting*2;
		transformSetting.sizeDelta=sizeSetting;

        transChild=btnMore.transform.Find("Text");
        textChild=transChild.GetComponent<Text>();
		string strMore=Language.main.GetString("STR_MORE");
		textChild.text=strMore;
		float lenMore=Common.GetStringLength(strMore,"Arial",textChild.fontSize);
		RectTransform transformMore=(RectTransform)btnMore.transform;
		Vector2 sizeMore=transformMore.sizeDelta;
		float paddingMore=50.0f*AppCommon.scaleBase;
		sizeMore.x=lenMore+paddingMore*2;
		transformMore.sizeDelta=sizeMore;
        transChild=btnHistory.transform.Find("Text");
        textChild=transChild.GetComponent<Text>();
		string strHistory=Language.main.GetString("STR_HISTORY_TITLE");
		textChild.text=strHistory;
		float lenHistory=Common.GetStringLength(strHistory,"Arial",textChild.fontSize);
		RectTransform transformHistory=(RectTransform)btnHistory.transform;
		Vector2 sizeHistory=transformHistory.sizeDelta;
		float paddingHistory=50.0f*AppCommon.scaleBase;
		sizeHistory.x=lenHistory+paddingHistory*2;
		transformHistory.sizeDelta=sizeHistory;

        // Loaded once here and reused by every click handler.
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
        // The larger of the two ratios is used so the background covers the whole canvas and is
        // cropped on one axis. For example, a 1280x720 canvas and a 1024x1024 image give 1.25 and
        // about 0.70, so the scale is 1.25 and the image becomes 1280x1280.
        float ratiow=sizeCanvas.x/widthBg;
        float ratioh=sizeCanvas.y/heightBg;
        float ratioMax=Mathf.Max(ratiow,ratioh);
        imageBg.transform.localScale=new Vector3(ratioMax,ratioMax,1);


        RectTransform rtNameBg=imageBgName.GetComponent<RectTransform>();
        float normalwidth,normalheight;
        {
            // The title plate uses a fixed, unscaled padding of 50. Font size 40 gives height 140,
            // and the width is the text length plus 100.
            int fontsize=TextName.fontSize;
            int normalpadding=50;
            normalwidth=Common.GetStringLength(TextName.text,"Arial",fontsize)+normalpadding*2;
            normalheight=fontsize+normalpadding*2;
            rtNameBg.sizeDelta=new Vector2(normalwidth,normalheight); 
        }
    }


    public void OnClickBtnHistory(){
        // If the inspector slot is empty, the AudioSource is taken from the scene object named
        // AudioPlayer and cached for later clicks.
        if(audioSource==null){
            GameObject aop=GameObject.Find("AudioPlayer");
            audioSource=aop.GetComponent<AudioSource>();
        }
        audioSource.PlayOneShot(audioClipBtnPlay);
        string uiname="Prefab/UIColorHistory";
        if(!Common.isLandscape){
        }
        // Cleared before the overlay opens so Escape shows no exit prompt over it;
        // OnUIColorHistoryDidClose restores it.
        MainScene.isInMainUI=false;
        GameObject uiprefab=(GameObject)Resources.Load(uiname);   
        UIColorHistory uiscript=uiprefab.GetComponent<UIColorHistory>();
        uiscript=Instantiate(uiscript);
        uiscript.callbackClose=new OnUIColorHistoryDidCloseDelegate(OnUIColorHistoryDidClose);
    }
    public void OnUIColorHistoryDidClose(UIColorHistory ui){
        MainScene.isInMainUI=true;
    }
     public void OnClickBtnPlay(){
        if(audioSource==null){
            GameObject aop=GameObject.Find("AudioPlayer");
            audioSource=aop.GetComponent<AudioSource>();
        }
        audioSource.PlayOneShot(audioClipBtnPlay);
        List<ItemInfo> places=GameManager.ParsePlaceList();
        // More than one place opens the place picker; one place or none goes straight to the level
        // scene.
        if(places.Count>1){
            SceneManager.LoadScene("PlaceScene");
        }else{
            SceneManager.LoadScene("GuankaScene");
        }
     }
	
	public void OnClickBtnSetting(){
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
}
