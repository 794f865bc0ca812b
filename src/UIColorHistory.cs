using UnityEngine;

public delegate void OnUIColorHistoryDidCloseDelegate(UIColorHistory ui);
/// <summary>
/// The colour history panel; its back button closes it.
/// </summary>
public class UIColorHistory : MonoBehaviour {
    public OnUIColorHistoryDidCloseDelegate callbackClose;
    public void OnClickBtnBack(){
        Destroy(gameObject);
        callbackClose(this);
    }
}
