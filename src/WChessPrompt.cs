/*
 * Shows the rules window with one of two text sets, 1 for the banker queue and 2 for followers.
 * Both sets share the first paragraph and differ in the second.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 炸金花提示
/// </summary>
public class WChessPrompt : GameWindow
{
    private Text oneText = null;
    private Text twoText = null;
    public override void init()
    {
        Button close_btn = transform.FindChild("Bg/close").GetComponent<Button>();
        close_btn.onClick.AddListener(btnCallBack_chessPrompt);
        oneText = transform.FindChild("Bg/Text1").GetComponent<Text>();
        twoText = transform.FindChild("Bg/Text2").GetComponent<Text>();

    }
    public void showChessPrompt(int num)
    {
        animationShow();
        chooseText(num);
    }

    public void btnCallBack_chessPrompt()
    {
        animationClose();
    }
    /// <summary>
    /// 选择显示文本
    /// </summary>
    private void chooseText(int num)
    {
        // Any other number leaves both texts unchanged, so the window shows whatever was set last
        // or the prefab's own text.
        switch (num)
        {
            case 1:
                oneText.text = "◆  每轮优先结算庄家,然后按跟庄列表的顺序结算跟庄\n    玩家.只有当\"跟庄玩家1\"结算完毕且有剩余金额,才\n    会跟 \"跟庄玩家2\"进行结算.并以此类推.";
                twoText.text = "◆  庄家玩家在开奖时若强行退出或因网络造成的断线,\n    系统默认该玩家离线.\n    该位置由下一名排队玩家顶上,若列表内无排队玩家,\n    则由系统补上.";
                break;
            case 2:
                oneText.text = "◆  每轮优先结算庄家,然后按跟庄列表的顺序结算跟庄\n    玩家.只有当\"跟庄玩家1\"结算完毕且有剩余金额,才\n    会跟 \"跟庄玩家2\"进行结算.并以此类推.";
                twoText.text = "◆  跟庄玩家在开奖时若强行退出或因网络造成的断线,\n    系统默认该玩家离线.\n    该位置由下一名跟庄玩家顶上,若列表内无跟庄玩家,\n    则由系统补上.";
                break;
            default:
                break;
        }
    }
}
