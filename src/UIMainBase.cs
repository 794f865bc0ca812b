using UnityEngine;

/// <summary>
/// Base of the main menus: fits the 2048x1536 reference canvas to the screen, following the screen's
/// width when it is landscape and its height when it is portrait.
/// </summary>
public class UIMainBase : MonoBehaviour {
    public Vector2 sizeRef=new Vector2(2048,1536);
    public Vector2 sizeCanvas;
    /// <summary>0 follows the screen's width, 1 its height.</summary>
    public float matchWidthOrHeight;
    public void InitScalerMatch(){
        matchWidthOrHeight=Common.isLandscape?0:1;
    }
    /// <summary>On a 1920x1080 screen the canvas is 2048x1152.</summary>
    public void InitUiScaler(){
        if(matchWidthOrHeight==0){
            sizeCanvas=new Vector2(sizeRef.x,sizeRef.x*Screen.height/Screen.width);
        }else{
            sizeCanvas=new Vector2(sizeRef.y*Screen.width/Screen.height,sizeRef.y);
        }
    }
}
