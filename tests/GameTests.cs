/*
 * Drives the game's start-up and menus through Program and its commands, then checks the live
 * scene objects and the console text they print. Start rebuilds every static the game reads and
 * loads the main scene. Run feeds commands and returns all text printed since that Start, which is
 * why most checks use EndsWith. ServerFile writes JSON to a temp file and returns its file URI,
 * which the tests put into the AppCommon URLs so the game's version and ad-config reads get that
 * content.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization=true)]

/// <summary>
/// The jobs, played through the start's own code. The game keeps its state in statics, so each test
/// starts from empty PlayerPrefs, an English player and a version check not yet made.
/// </summary>
public class GameTests {
    /// <summary>
    /// One writer serves every test; Start clears it, so output from earlier runs never leaks into
    /// a later check.
    /// </summary>
    StringWriter output=new StringWriter();

    /// <summary>Sets the build up as the start does, on that day of use; the main scene loads when load is true.</summary>
    void Start(string appType,int dayOfUse=1,string platform="LinuxPlayer",string channel="",bool load=true){
        PlayerPrefs.DeleteAll();
        // The first day of use is stored as today minus (dayOfUse-1) days: dayOfUse 1 gives today,
        // dayOfUse 3 gives two days ago.
        PlayerPrefs.SetString("KEY_FIRST_DAY_OF_USE",DateTime.Today.AddDays(1-dayOfUse).ToString("yyyy-MM-dd"));
        Application.systemLanguage=SystemLanguage.English;
        Language.main=new Language();
        // The private static flag marks the version check as done for the process; resetting it
        // lets each Start ask again, as the update-alert test relies on.
        typeof(MainScene).GetField("isAppCheckVersion",BindingFlags.NonPublic|BindingFlags.Static).SetValue(null,false);
        output.GetStringBuilder().Clear();
        // Redirecting after clearing makes the set-up's own prints part of what Run returns.
        Console.SetOut(output);
        Program.SetUp(appType,platform,channel);
        if(load){Program.LoadMainScene();}
    }
    string Run(params string[] commands){
        foreach(string command in commands){Program.RunCommand(command);}
        return output.ToString();
    }
    static T Find<T>(string name){return GameObject.Find(name).GetComponent<T>();}
    static Transform Child(string name,string child){return GameObject.Find(name).transform.Find(child);}
    /// <summary>The text of a child of that live object, or of that child's own child "Text" when it is a button.</summary>
    static string TextOf(string name,string child){
        Transform transform=Child(name,child);
        // A plain label carries its own Text; a button does not, so the lookup falls back to the
        // child named "Text".
        return (transform.GetComponent<Text>()??transform.Find("Text").GetComponent<Text>()).text;
    }
    static string ServerFile(string json){
        string file=Path.GetTempFileName();
        File.WriteAllText(file,json);
        // Returns a file URI, so the game reads the JSON through its usual URL path.
        return new Uri(file).AbsoluteUri;
    }

    [Fact]
    public void MainSceneShowsTheMenuOfItsAppType(){
        // Each app type is paired with the menu prefab it should create; "puzzle" falls to the
        // default menu.
        foreach(string[] pair in new[]{new[]{"fillcolor","UIMainFillColor"},new[]{"shapecolor","UIMainShapeColor"},new[]{"xiehanzi","UIMainXieHanzi"},new[]{"puzzle","UIMainDefault"}}){
            Start(pair[0]);
            Assert.NotNull(GameObject.Find(pair[1]+"(Clone)"));
        }
    }

    [Fact]
    public void TestDrawsEachShape(){
        // This test skips Start, so it redirects the console itself.
        Console.SetOut(output);
        // Index counts are three per triangle: the circle's 150 give 50 triangles over 51
        // vertices, and the ring's 300 give 100 triangles over 100 vertices.
        int[][] counts={new[]{3,3},new[]{4,6},new[]{51,150},new[]{100,300}};
        string[] shapes={"Triangle","Square","Circle","Ring"};
        for(int i=0;i<shapes.Length;i++){
            Program.DrawShape(shapes[i]);
            Mesh mesh=Find<MeshFilter>("Test").mesh;
            Assert.Equal(counts[i],new[]{mesh.vertices.Length,mesh.triangles.Length});
            // From index 144 come the circle's last two triangles, including one that closes the
            // fan back onto vertex 1.
            if(shapes[i]=="Circle"){Assert.Equal(new[]{0,50,49,0,1,50},mesh.triangles[144..]);}
            // The ring's last two triangles wrap back to vertices 1 and 0.
            if(shapes[i]=="Ring"){Assert.Equal(new[]{98,99,1,98,1,0},mesh.triangles[294..]);}
        }
    }

    [Fact]
    public void EscapeAsksToQuitInThePlayersLanguageOnlyOnTheBareMenu(){
        Start("fillcolor");
        // The language changes only after the menu is up, so the alert must read Language.main
        // when Escape is pressed, not at start.
        Application.systemLanguage=SystemLanguage.Chinese;
        Language.main=new Language();
        // With isInMainUI false, Escape must open no exit alert.
        MainScene.isInMainUI=false;
        Run("Escape");
        Assert.Null(GameObject.Find("viewAlertExit"));
        MainScene.isInMainUI=true;
        Run("Escape");
        Assert.Equal(new[]{"退出","确定要退出游戏吗？","确定","取消"},new[]{TextOf("viewAlertExit","textTitle"),TextOf("viewAlertExit","textMsg"),TextOf("viewAlertExit","btnYes"),TextOf("viewAlertExit","btnNo")});
        Run("viewAlertExit OnClickBtnNo");
        Assert.Null(GameObject.Find("viewAlertExit"));
        Assert.False(Application.hasQuit);
        Run("Escape","viewAlertExit OnClickBtnYes");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void ANewerVersionAsksToUpdateOnceAndYesOpensTheStore(){
        Start("fillcolor");
        Assert.Equal("New version",TextOf("viewAlert","textTitle"));
        // The update alert from Start is answered yes, and the last printed line must be the store
        // URL opening.
        Assert.EndsWith("Application.OpenURL https://store.example.com/app/colourfun\n",Run("viewAlert OnClickBtnYes"));
        Assert.Null(GameObject.Find("viewAlert"));
        // A second load in the same run finds the check already made and shows no alert.
        Program.LoadMainScene();
        Assert.Null(GameObject.Find("viewAlert"));
        Start("fillcolor",3,"Android","xiaomi");
        Assert.Null(GameObject.Find("viewAlert"));
        // The scene is held back so the version URL can be pointed at a reply whose url is a
        // single space before loading; yes must then open nothing.
        Start("fillcolor",4,"Android","xiaomi",false);
        AppCommon.urlAppVersion=ServerFile("{\"version\":\"2.0\",\"note\":\"\",\"url\":\" \"}");
        Program.LoadMainScene();
        Assert.DoesNotContain("OpenURL",Run("viewAlert OnClickBtnYes"));
    }

    [Fact]
    public void VersionsCompareNumberByNumberAndAnUnreadableOneNeedsNoUpdate(){
        int calls=0;
        AppVersion appVersion=new AppVersion();
        appVersion.callbackFinished=app=>calls++;
        // Parts compare as numbers, so 1.10.0 counts as newer even though it sorts lower as text.
        // The expectations fit an installed version that compares equal to 1.9.2.
        foreach(var (version,newer) in new[]{("1.10.0",true),("1.9.2",false),("1.9.1.9",false),("1.9.2.1",true)}){
            AppCommon.urlAppVersion=ServerFile("{\"version\":\""+version+"\",\"note\":\"\",\"url\":\"\"}");
            appVersion.StartParseVersion();
            Assert.Equal(newer,AppVersion.appNeedUpdate);
        }
        // An unreadable or missing file must leave appNeedUpdate false.
        AppCommon.urlAppVersion=new Uri(Path.Combine(Path.GetTempPath(),"none.json")).AbsoluteUri;
        appVersion.StartParseVersion();
        Assert.False(AppVersion.appNeedUpdate);
        // Five calls: one per version in the list and one for the missing file, so the callback
        // fires even when the read fails.
        Assert.Equal(5,calls);
    }

    [Fact]
    public void TheAdConfigSetsUpVideoAdsOnlyAfterTheNoAdDays(){
        // On day 2 no video ad set-up may be printed; from day 3 it is.
        Start("fillcolor",2);
        Assert.Equal("CN",IPInfo.country);
        Assert.DoesNotContain("AdVideo",output.ToString());
        Start("fillcolor",3);
        Assert.Contains("AdVideo.SetType 1\nAdVideo.InitAd gdt gdt-app-1001 gdt-key-video\n",output.ToString());
        Start("fillcolor",3,load:false);
        // With the ad config missing, day 3 still sets up no video ads.
        AppCommon.urlAdConfig=new Uri(Path.Combine(Path.GetTempPath(),"none.json")).AbsoluteUri;
        Program.LoadMainScene();
        Assert.DoesNotContain("AdVideo",output.ToString());
    }

    [Fact]
    public void AFailedInterstitialFromAdmobShowsAGdtSplashAndFromGdtAVideo(){
        Start("fillcolor");
        // A failed interstitial from one source falls back to a splash from the other; a failure
        // from that other adds a video after its splash.
        Assert.EndsWith("AdConfig.AdSplashInitAd gdt gdt-app-1001 gdt-key-insert splash_insert\nAdConfig.AdSplashShow\n",Run("MainScene AdInsertDidFail admob"));
        Assert.EndsWith("AdConfig.AdSplashShow\nAdVideo.ShowAd\n",Run("MainScene AdInsertDidFail gdt"));
    }

    [Fact]
    public void AVideoAdPausesTheMusicAndItsEndResumesItOnlyWhenMusicIsOn(){
        Start("fillcolor");
        // Music is off by default, so a video pauses it and its end does not resume it.
        Assert.EndsWith("AudioPlayer music paused\n",Run("MainScene AdVideoDidStart gdt","MainScene AdVideoDidFinish gdt"));
        // Turning music on makes the same pair end by playing it again.
        PlayerPrefs.SetString("KEY_BACKGROUND_MUSIC","1");
        Assert.EndsWith("AudioPlayer music paused\nAudioPlayer music plays\n",Run("MainScene AdVideoDidStart gdt","MainScene AdVideoDidFinish gdt"));
    }

    [Fact]
    public void FillColourMenuSizesItsButtonsToTheirLabelsAndShowsMoreAfterTheNoAdDays(){
        Start("fillcolor",2);
        string menu="UIMainFillColor(Clone)";
        float[] widths=Array.ConvertAll(new[]{"btnSetting","btnMore","btnHistory","imageBgName"},name=>((RectTransform)Child(menu,name)).sizeDelta.x);
        Assert.Equal(new[]{149f,128f,149f,170f},widths);
        Assert.Equal(2,Child(menu,"imageBg").localScale.x);
        Assert.False(Child(menu,"btnMore").gameObject.activeSelf);
        Start("fillcolor",3);
        Assert.True(Child(menu,"btnMore").gameObject.activeSelf);
    }

    [Fact]
    public void FillColourMenuClicksSoundAndGoToTheirScenesAndHistoryHoldsEscape(){
        Start("fillcolor");
        // The trailing space lets each method name be appended to form an "object method" command.
        string menu="UIMainFillColor(Clone) ";
        string click="AudioPlayer plays sound BtnClick\nSceneManager.LoadScene ";
        Assert.EndsWith(click+"PlaceScene\n",Run(menu+"OnClickBtnPlay"));
        Assert.EndsWith(click+"SettingScene\n",Run(menu+"OnClickBtnSetting"));
        Assert.EndsWith(click+"MoreAppScene\n",Run(menu+"OnClickBtnMore"));
        string placeList=Path.Combine(Application.streamingAssetsPath,"GameData/place_list.json");
        string places=File.ReadAllText(placeList);
        // With one place in the list, play skips place choice for GuankaScene. The file is
        // restored in finally, since other tests read it.
        File.WriteAllText(placeList,"[{\"id\":\"farm\"}]");
        try{
            Assert.EndsWith(click+"GuankaScene\n",Run(menu+"OnClickBtnPlay"));
        }finally{
            File.WriteAllText(placeList,places);
        }
        // While history is open, Escape adds nothing after the click sound and opens no exit
        // alert.
        Assert.EndsWith("AudioPlayer plays sound BtnClick\n",Run(menu+"OnClickBtnHistory","Escape"));
        Assert.Null(GameObject.Find("viewAlertExit"));
        Run("UIColorHistory(Clone) OnClickBtnBack","Escape");
        Assert.Null(GameObject.Find("UIColorHistory(Clone)"));
        Assert.NotNull(GameObject.Find("viewAlertExit"));
    }

    [Fact]
    public void ShapeColourModesStartTheGameInThatMode(){
        Start("shapecolor");
        string[] clicks={"OnClickBtnColor","OnClickBtnShapeColor","OnClickBtnShape"};
        for(int i=0;i<clicks.Length;i++){
            Assert.EndsWith("AudioPlayer plays sound BtnClick\nSceneManager.LoadScene GuankaScene\n",Run("UIMainShapeColor(Clone) "+clicks[i]));
            // After click i both statics hold (i+1)%3: 1, 2, then 0.
            Assert.Equal(new[]{(i+1)%3,(i+1)%3},new[]{GameShapeColor.gameMode,GameManager.placeLevel});
        }
    }

    [Fact]
    public void ShapeColourBoardHoldsEscapeAndOnlyALongPressOnTheGateOpensTheShop(){
        Start("shapecolor");
        string menu="UIMainShapeColor(Clone) ";
        Run(menu+"OnClickBtnBoard","Escape");
        Assert.Null(GameObject.Find("viewAlertExit"));
        Run("uiLearnProgress(Clone) OnClickBtnBack","Escape");
        Assert.NotNull(GameObject.Find("viewAlertExit"));
        // Pressing and at once releasing must keep the gate open and the shop closed.
        Run(menu+"OnClickGold","uiParentGate(Clone) OnBtnPressDown","uiParentGate(Clone) OnBtnPressUp");
        Assert.NotNull(GameObject.Find("uiParentGate(Clone)"));
        Run("uiParentGate(Clone) OnClickBtnClose");
        Assert.Null(GameObject.Find("uiParentGate(Clone)"));
        Assert.Null(GameObject.Find("uiShopPrefab(Clone)"));
        Run(menu+"OnClickGold","uiParentGate(Clone) OnBtnPressDown");
        // Holding for two seconds counts as a long press, so release closes the gate and opens the
        // shop.
        Thread.Sleep(2000);
        Run("uiParentGate(Clone) OnBtnPressUp");
        Assert.Null(GameObject.Find("uiParentGate(Clone)"));
        Assert.NotNull(GameObject.Find("uiShopPrefab(Clone)"));
    }
}
