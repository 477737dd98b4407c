/*
 * Rules help window: init wires the close button, showhelp plays the show animation, and closing
 * plays the close animation.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 游戏规则的窗口类。
/// </summary>
public class WRuledescription : GameWindow
{

    public override void init()
    {
        Button closeBtn = transform.FindChild("help/Button").GetComponent<Button>();
        closeBtn.onClick.AddListener(btnCallBack_close);
    }

    private void btnCallBack_close()
    {
        animationClose();
    }

    //显示规则说明窗口
    public void showhelp()
    {
        animationShow();
    }
}
