using UnityEngine;

public delegate void OnUIParentGateDidCloseDelegate(UIParentGate ui,bool isLongPress);
/// <summary>
/// The parent gate: its button held down at least timeLongPress seconds closes it reporting a long
/// press; a shorter press does nothing; its close button closes it without.
/// </summary>
public class UIParentGate : MonoBehaviour {
    public float timeLongPress=2;
    public OnUIParentGateDidCloseDelegate callbackClose;
    /// <summary>When the button went down; no press yet.</summary>
    private float timePressDown=float.MaxValue;
    public void OnBtnPressDown(){
        timePressDown=Time.time;
    }
    public void OnBtnPressUp(){
        if(Time.time-timePressDown>=timeLongPress){
            Close(true);
        }
    }
    public void OnClickBtnClose(){
        Close(false);
    }
    void Close(bool isLongPress){
        Destroy(gameObject);
        callbackClose(this,isLongPress);
    }
}
