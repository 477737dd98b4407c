/*
 * Drives the follow-banker window: a slider picks a stake between FollowBankerMiniGold and all
 * current money, and follow or leave requests go out on FGF_FOLLOW_BANKER. Every reply to that
 * opcode triggers a fresh FGF_FOLLOW_BANKER_LIST request. Each list reply redraws the rows,
 * toggles the follow button and opens the window if it is hidden. init must run before
 * showRechargeRebat, since it caches the slider, text and content references.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using com.galvolor.plat.model.show;
using com.hawk.model;

/// <summary>
/// 跟庄面板
/// </summary>
public class WByourker : GameWindow {
    Text playerMoeny = null;
    Button gengzhuang = null;
    Button poista = null;
    RectTransform bankerContent = null;
    private Slider slider;
    /// <summary>
    /// Stake to follow the banker with. It stays 0 until the slider moves or the window is shown
    /// with enough money, and the slider has no listener in WKamisho.
    /// </summary>
    long takeMoeny = 0;    

    public override void init() {
        Button close_btn = transform.FindChild("Bg/close").GetComponent<Button>();
        close_btn.onClick.AddListener(btnCallBack_close);

        gengzhuang = transform.FindChild("Bg/kamishobutton").GetComponent<Button>();
        gengzhuang.onClick.AddListener(bthCallBack_gengzhuang);
        poista = transform.FindChild("Bg/Diskamishobutton").GetComponent<Button>();
        poista.onClick.AddListener(bthCallBack_dequeue);
        playerMoeny = transform.FindChild("Bg/money").GetComponent<Text>();
        playerMoeny.text = FGFTools.FormattingNumbers(PlayerDataManager.Manage.Main.Basic.gameMoney);
        slider = transform.FindChild("Bg/Slider").GetComponent<Slider>();
        slider.onValueChanged.AddListener(onSliderValueChanged);
        bankerContent = transform.FindChild("Bg/Scroll View/Viewport/Content") as RectTransform;
        
        Button prompt_Btn = transform.FindChild("Bg/prompt").GetComponent<Button>();
        prompt_Btn.onClick.AddListener(callBack_ChessPrompt);
        //动态显示上庄跟庄金额文本
        string mintakeMoney = null;
        // The minimum is shown in 亿 units from 100000000 up and in 万 units below; for example
        // 200000000 becomes 2.00亿 and 5000000 becomes 500.00万.
        if(Friedgoldenflower.FollowBankerMiniGold >= 100000000)
        {
            mintakeMoney = string.Format("{0:F2}亿", (Friedgoldenflower.FollowBankerMiniGold / 100000000.0f));
        }
        else
        {
            mintakeMoney = string.Format("{0:F2}万", (Friedgoldenflower.FollowBankerMiniGold / 10000.0f));
        }
        Text takeMoney_text = transform.FindChild("Bg/tips").GetComponent<Text>();
        takeMoney_text.text = string.Format("跟庄至少需要{0:d}金币，低于{0:d}自动下庄。",mintakeMoney);

        NetTool.Net.addMessageListener(MesOpcode.FGF_FOLLOW_BANKER, netCallBack_BecomeBanker);
        NetTool.Net.addMessageListener(MesOpcode.FGF_FOLLOW_BANKER_LIST, netCallBack_RequestBankerList);

    }

    /// <summary>
    /// Below the minimum the slider is locked at 0 and takeMoeny keeps its old value. Otherwise the
    /// slider is set to 1 and the handler is called directly, because setting an unchanged value
    /// raises no onValueChanged event and the stake would stay unset.
    /// </summary>
    public void showRechargeRebat() {
        if (PlayerDataManager.Manage.Main.Basic.gameMoney < Friedgoldenflower.FollowBankerMiniGold)
        {
            slider.value = 0;
            slider.interactable = false ;
        }
        else
        {
            slider.value = 1;
            onSliderValueChanged(slider.value);
            slider.interactable = true;
        }
        animationShow();
        // The window opens before the list arrives; the reply handler redraws it when it comes.
        NetTool.Net.send(SocketConnectTypes.Game, MesOpcode.FGF_FOLLOW_BANKER_LIST, false);
    }

    private void netCallBack_BecomeBanker(NetPacket packet) {
        ShowGflowerGame showGflowerGame = packet.getBody<ShowGflowerGame>();
        NetTool.Net.send(SocketConnectTypes.Game, MesOpcode.FGF_FOLLOW_BANKER_LIST, false);
    }

    private void netCallBack_RequestBankerList(NetPacket packet) {
        ShowGflowerGame showGflowerGame = packet.getBody<ShowGflowerGame>();
        showBankerList(showGflowerGame.withMakersList);
        if(!gameObject.activeSelf)
        {
            animationShow();
        }
    }

    /// <summary>
    /// Rows are pooled under bankerContent. Child 0 is the template and must exist; existing
    /// children are reused, extra bankers get clones and surplus children are hidden. For example,
    /// 3 bankers and 5 children fill rows 0 to 2 and hide rows 3 and 4. Only the first entry is
    /// passed true.
    /// </summary>
    private void showBankerList(List<ShowGflowerActor> bankers) {
        GameObject item = bankerContent.GetChild(0).gameObject;
        int max = Mathf.Max(bankers.Count, bankerContent.childCount);
        for (int i = 0; i < max; i++) {
            if (i < bankers.Count) {
                GameObject playerItem = null;
                BankerInfo resume = null;
                if (i < bankerContent.childCount) {
                    playerItem = bankerContent.GetChild(i).gameObject;
                } else {
                    playerItem = GameObject.Instantiate(item);
                }
                playerItem.transform.SetParent(bankerContent, false);
                playerItem.SetActive(true);
                resume = playerItem.GetComponent<BankerInfo>();
                if (resume == null) {
                    resume = playerItem.AddComponent<BankerInfo>();
                }
                resume.showBankerInfo(bankers[i], i == 0);
            }
            else
            {
                bankerContent.GetChild(i).gameObject.SetActive(false);
            }
        }
        Vector2 v = bankerContent.sizeDelta;
        // The content height gets 50 per banker plus one spare row, so 3 bankers give 200.
        v.y = 50*(bankers.Count+1);
        bankerContent.sizeDelta = v;

        // If the local player is already in the list, the follow button is hidden and the method
        // returns early; otherwise the button is shown again.
        for (int i = 0; i < bankers.Count; i++) {
            if (bankers[i].id == PlayerDataManager.Manage.Main.id) {
                gengzhuang.gameObject.SetActive(false);
                return;
            }
        }
        gengzhuang.gameObject.SetActive(true);
    }
    /// <summary>
    /// Maps the slider fraction linearly from the minimum to the player's full money; for example,
    /// minimum 1000000, money 5000000 and 0.5 give 3000000. Below the minimum nothing changes.
    /// </summary>
    private void onSliderValueChanged(float arg0)
    {
        if (PlayerDataManager.Manage.Main.Basic.gameMoney < Friedgoldenflower.FollowBankerMiniGold)
        {
            return;
        }
        else
        {
            takeMoeny = (long)(Friedgoldenflower.FollowBankerMiniGold + ((PlayerDataManager.Manage.Main.Basic.gameMoney - Friedgoldenflower.FollowBankerMiniGold) * arg0));
            // At the end stop the whole balance is used directly instead of the float product, so
            // rounding cannot leave the stake a little short of it.
            if (arg0 >= 1)
            {
                takeMoeny = (long)PlayerDataManager.Manage.Main.Basic.gameMoney;
            }
            playerMoeny.text = FGFTools.FormattingNumbers(takeMoeny);
        }
        
    }
    /// <summary>
    /// 跟庄
    /// </summary>
    public void bthCallBack_gengzhuang() {
        // intNum 0 asks to follow with takeMoeny as the stake; intNum 1 on the same opcode, below,
        // asks to leave.
        CommonData cData = new CommonData();
        cData.intNum = 0;
        cData.longNum = takeMoeny;
        NetTool.Net.send<CommonData>(SocketConnectTypes.Game, MesOpcode.FGF_FOLLOW_BANKER, cData, false);
    }
    /// <summary>
    /// 请求下庄
    /// </summary>
    public void bthCallBack_dequeue() {
        //发送离场请求
        CommonData cData = new CommonData();
        cData.intNum = 1;
        NetTool.Net.send<CommonData>(SocketConnectTypes.Game, MesOpcode.FGF_FOLLOW_BANKER, cData, false);
    }
    /// <summary>
    /// 关闭
    /// </summary>
    public void btnCallBack_close() {
        animationClose();
    }
    public void callBack_ChessPrompt()
    {
        // Opens the shared rules window with text set 2, the follower rules.
        WindowManage.Manage.createWindow<WChessPrompt>(WindowID.ChessPrompt, delegate (WChessPrompt chessprompt) {
            chessprompt.showChessPrompt(2);
        });
    }
}
