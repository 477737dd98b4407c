/*
 * Shows the jackpot window. show sends an FGF_POOL_INFO request and opens the window, and the
 * reply fills in the pool amount and the last top winner.
 */
using UnityEngine;
using UnityEngine.UI;
using com.galvolor.plat.model.show;

/// <summary>
/// 奖池大奖面板
/// </summary>
public class WJackpot : GameWindow
{
    /// <summary>
    /// 关闭按钮
    /// </summary>
    Button closeBtn = null;
    /// <summary>
    /// 奖池金币数量
    /// </summary>
    Text goldnum = null;
    /// <summary>
    /// 暂无
    /// </summary>
    GameObject noget = null;
    /// <summary>
    /// 玩家数据
    /// </summary>
    FGFPlayer_Resume player = null;

    public override void init()
    {
        closeBtn = transform.FindChild("Bg/close").GetComponent<Button>();
        closeBtn.onClick.AddListener(btnCallBack_close);
        goldnum = transform.FindChild("Bg/GoldMessage/goldnum").GetComponent<Text>();
        noget = transform.FindChild("Bg/PlayerMessage/noget").gameObject;
        player = transform.FindChild("Bg/PlayerMessage/Player").gameObject.AddComponent<FGFPlayer_Resume>();
        NetTool.Net.addMessageListener(MesOpcode.FGF_POOL_INFO, netCallBack_PoolInfo);
    }

    /// <summary>
    /// 请求窗口数据并开启
    /// </summary>
    public void show()
    {
        // The window opens at once, and its values update only when the FGF_POOL_INFO reply
        // arrives, so values from an earlier reply remain visible until then.
        NetTool.Net.send(SocketConnectTypes.Game, MesOpcode.FGF_POOL_INFO, false);
        animationShow();
    }
    /// <summary>
    /// 关闭按钮事件
    /// </summary>
    public void btnCallBack_close()
    {
        animationClose();
    }

    /// <summary>
    /// 返回信息并赋值
    /// </summary>
    private void netCallBack_PoolInfo(NetPacket packet)
    {
        ShowGflowerPoolMsg showGflowerPoolMsg = packet.getBody<ShowGflowerPoolMsg>();
        goldnum.text = FGFTools.FormattingNumbers(showGflowerPoolMsg.pool);
        // With no last winner, the placeholder is shown and the player entry is hidden; otherwise
        // the entry is filled and the two swap.
        if(showGflowerPoolMsg.lastFirst == null)
        {
            noget.SetActive(true);
            player.gameObject.SetActive(false);
        }
        else
        {
            player.showResume(showGflowerPoolMsg.lastFirst, 0);
            noget.SetActive(false);
            player.gameObject.SetActive(true);
        }
    }
}
