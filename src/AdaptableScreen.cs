/*
 * Switches the CanvasScaler to match height on screens whose width-to-height ratio is above 1.775,
 * and records that in NeedChange.
 */
using UnityEngine;

using UnityEngine.UI;
/// <summary>
/// 界面适配脚本
/// </summary>
public class AdaptableScreen :  MonoBehaviour {

    /// <summary>
    /// 是否需要调整
    /// </summary>
    [HideInInspector]
   public bool NeedChange = false;
	void Awake () {

      // For example, 2340x1080 gives about 2.17 and switches, while 1024x768 gives 1.33 and keeps
      // the scaler's setting.
      float ScreenWH = Screen.width*1.0f / Screen.height;
       if ( ScreenWH >1.775)
       {
                CanvasScaler canvasScaler = GetComponent<CanvasScaler>();
                canvasScaler.matchWidthOrHeight =1f;
                NeedChange = true;    
       }
	}

}
