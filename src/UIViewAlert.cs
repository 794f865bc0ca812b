using UnityEngine;
using UnityEngine.UI;

public delegate void OnUIViewAlertFinishedDelegate(UIViewAlert alert,bool isYes);
/// <summary>
/// A dialog of the scene, hidden until shown: a title, a message, a Yes and a No button. Either button
/// closes it and reports the answer to callback; keyName tells the caller which dialog answered.
/// </summary>
public class UIViewAlert : MonoBehaviour {
    public Text textTitle;
    public Text textMsg;
    public Button btnYes;
    public Button btnNo;
    public string keyName;
    public OnUIViewAlertFinishedDelegate callback;
    public void ShowBtnNo(bool isShow){
        btnNo.gameObject.SetActive(isShow);
    }
    public void SetText(string title,string msg,string yes,string no){
        textTitle.text=title;
        textMsg.text=msg;
        btnYes.transform.Find("Text").GetComponent<Text>().text=yes;
        btnNo.transform.Find("Text").GetComponent<Text>().text=no;
    }
    public void Show(){
        gameObject.SetActive(true);
    }
    public void OnClickBtnYes(){
        Close(true);
    }
    public void OnClickBtnNo(){
        Close(false);
    }
    void Close(bool isYes){
        gameObject.SetActive(false);
        callback(this,isYes);
    }
}
