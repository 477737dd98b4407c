/*
 * Game introduction window that only opens with an animation and closes from its close button.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 游戏介绍页面
/// </summary>
public class WIntroduction : GameWindow {

    public override void init() {
        Button close_btn = transform.FindChild("close").GetComponent<Button>();
        close_btn.onClick.AddListener(btnCallBack_close);
    }

    public void showRechargeRebat() {
        animationShow();
    }
    public void btnCallBack_close() {
        animationClose();
    }
}
