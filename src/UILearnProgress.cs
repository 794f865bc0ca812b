using UnityEngine;

public delegate void OnUILearnProgressDidCloseDelegate(UILearnProgress ui);
/// <summary>
/// The learn progress panel; its back button closes it.
/// </summary>
public class UILearnProgress : MonoBehaviour {
    public OnUILearnProgressDidCloseDelegate callbackClose;
    public void OnClickBtnBack(){
        Destroy(gameObject);
        callbackClose(this);
    }
}
