/*
 * Drives the top bar of the table: the banker's seat, the banker's cards and result label, and the
 * list of players following the banker. Awake attaches the player, card and label components to
 * fixed child objects, wires the two buttons, shows an empty banker and subscribes to follow-list
 * updates from the server. The table controller then calls showPoker, showPokerType and resetPoker
 * to reveal and clear the banker's hand, and reads card and banker positions as targets for its
 * animations.
 */
using com.galvolor.plat.model.show;
using UnityEngine;
using UnityEngine.UI;

public class FGFTopBar : MonoBehaviour {

    /// <summary>
    /// Added in Awake as FGFPlayer_Banker; every banker display and position query goes through it.
    /// </summary>
    FGFPlayer banker = null;
    /// <summary>
    /// One entry per child of "Pai", in child order, so the index passed to showPoker and
    /// getPokerPosition must be below the child count.
    /// </summary>
    FGFPoker[] bankerPokers = null;
    FGFDWinType pokerWinType = null;

    Button shangzhuang = null;
    Button followBanker = null;
    public Text gzmoney = null;
    /// <summary>
    /// Slots for the follow list, filled in order by setWithPlayers.
    /// </summary>
    FGFPlayer_Sit[] withPlayers = null;

    void Awake()
    {
        // Child names are fixed; if one is missing, FindChild returns null and the next call
        // throws.
        shangzhuang = transform.FindChild("shangzhuang").GetComponent<Button>();
        shangzhuang.onClick.AddListener(btnCallBack_BecomeBanker);
        followBanker = transform.FindChild("gengzhuang").GetComponent<Button>();
        followBanker.onClick.AddListener(btnCallBack_FollowBanker);

        GameObject player = transform.FindChild("Player").gameObject;
        banker = player.AddComponent<FGFPlayer_Banker>();

        Transform pokersTf = transform.FindChild("Pai");
        bankerPokers = new FGFPoker[pokersTf.childCount];
        for (int i = 0; i < bankerPokers.Length; i++)
        {
            GameObject obj = pokersTf.GetChild(i).gameObject;
            bankerPokers[i] = obj.AddComponent<FGFPoker>();
        }
        GameObject winTypeTf = transform.FindChild("WinType").gameObject;
        pokerWinType = winTypeTf.AddComponent<FGFDWinType>();

        Transform withPlayersTf = transform.FindChild("WithPlayers/Players");
        withPlayers = new FGFPlayer_Sit[withPlayersTf.childCount];
        for (int i = 0; i < withPlayers.Length; i++)
        {
            GameObject obj = withPlayersTf.GetChild(i).gameObject;
            withPlayers[i] = obj.AddComponent<FGFPlayer_Sit>();
        }
        gzmoney = transform.FindChild("WithPlayers/gzmoney").GetComponent<Text>();

        // Starts with no banker shown until the server sends one.
        setBanker(null);

        NetTool.Net.addMessageListener(MesOpcode.FGF_UPDATA_FOLLOW_BANKER_LIST, netCallBack_UpdataFollowBankerList);
    }

    /// <summary>
    /// 重置客户端牌显示
    /// </summary>
    public void resetPoker()
    {
        // -1 is passed as the card id, clearing every card slot.
        for (int i = 0; i < bankerPokers.Length; i++)
        {
            bankerPokers[i].setShow(-1, -1);
        }
        // -1 as the type together with id 0 clears the win-type label.
        pokerWinType.setShow(-1, 0);
    }

    /// <summary>
    /// 设置庄家信息
    /// </summary>
    /// <param name="sgfp"></param>
    public void setBanker(ShowGflowerActor sgfp)
    {
        banker.setShowPlyer(sgfp);
    }

    /// <summary>
    /// 获取庄家玩家id
    /// </summary>
    /// <returns></returns>
    public int getPlayerId()
    {
        return banker.getPlayerId();
    }

    /// <summary>
    /// 取得庄家坐标
    /// </summary>
    /// <returns></returns>
    public Vector3 getPlayerPosition()
    {
        return banker.getPlayerPosition();
    }

    /// <summary>
    /// 根据下标取得牌的显示坐标
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public Vector3 getPokerPosition(int index)
    {
        // World position of the card slot, used as the flight target when cards are dealt.
        return bankerPokers[index].transform.position;
    }

    /// <summary>
    /// 输出牌型
    /// </summary>
    /// <param name="index">下标</param>
    /// <param name="num">牌id 无值为-1</param>
    public void showPoker(int index,int num)
    {
        // num is the card id, or -1 to show the card without a face.
        bankerPokers[index].setShow(num);
    }

    public void showPokerType(int type,int id)
    {
        pokerWinType.setShow(type, id);
    }

    /// <summary>
    /// 更新跟庄列表
    /// </summary>
    /// <param name="packet"></param>
    void netCallBack_UpdataFollowBankerList(NetPacket packet)
    {
        ShowGflowerGame sgfg = packet.getBody<ShowGflowerGame>();
        setWithPlayers(sgfg);
    }

    /// <summary>
    /// 设置跟庄信息
    /// </summary>
    /// <param name="sgfg"></param>
    public void setWithPlayers(ShowGflowerGame sgfg)
    {
        // Slots beyond the list length are cleared: with 5 slots and 3 followers, slots 3 and 4
        // get null.
        for (int i = 0; i < withPlayers.Length; i++)
        {
            if (i < sgfg.withMakersList.Count)
            {
                withPlayers[i].setShowPlyer(sgfg.withMakersList[i]);
            }
            else
            {
                withPlayers[i].setShowPlyer(null);
            }
        }
        // The amount label appears only for a positive amount; zero or a negative value hides it.
        if (sgfg.withMoney > 0)
        {
            gzmoney.gameObject.SetActive(true);
            gzmoney.text = FGFTools.Conversion_GoldNumToString(sgfg.withMoney);
        }
        else
        {
            gzmoney.gameObject.SetActive(false);
        }
    }

    void btnCallBack_BecomeBanker()
    {
        // Both buttons only open a window and call its showRechargeRebat once it is created.
        WindowManage.Manage.createWindow<WKamisho>(WindowID.Kamisho, delegate(WKamisho Kamisho)
        {
            Kamisho.showRechargeRebat();
        });
    }

    void btnCallBack_FollowBanker()
    {
        WindowManage.Manage.createWindow<WByourker>(WindowID.Byourker, delegate(WByourker byourker)
        {
            byourker.showRechargeRebat();
        });
    }
}
