/*
 * Drives the become-banker window: it lists the banker queue from FGF_REQUEST_BANKER_LIST and
 * sends join and leave requests on FGF_BANKER. The money text is kept current through the player's
 * UpdataBasic event. showRechargeRebat only sends the list request; the window opens when the
 * reply arrives while it is hidden. Every FGF_BANKER reply triggers a new list request, so rows
 * and buttons follow the server's state after each action.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using com.galvolor.plat.model.show;
using com.hawk.model;

/// <summary>
/// 炸金花上庄面板
/// </summary>
public class WKamisho : GameWindow {
    Text playerMoeny = null;
    Button shangzhuang = null;
    Button poista = null;
    Button leave = null;
    RectTransform bankerContent = null;
    private Slider slider;
    long takeMoeny = 0;

    public override void init() {
        Button close_btn = transform.FindChild("Bg/close").GetComponent<Button>();
        close_btn.onClick.AddListener(btnCallBack_close);

        shangzhuang = transform.FindChild("Bg/kamishobutton").GetComponent<Button>();
        shangzhuang.onClick.AddListener(bthCallBack_shangzhuang);
        poista = transform.FindChild("Bg/dequeue").GetComponent<Button>();
        poista.onClick.AddListener(bthCallBack_dequeue);
        leave = transform.FindChild("Bg/leave").GetComponent<Button>();
        // The leave button and the dequeue button send the same leave request.
        leave.onClick.AddListener(bthCallBack_dequeue);
        playerMoeny = transform.FindChild("Bg/money").GetComponent<Text>();
        playerMoeny.text = FGFTools.FormattingNumbers(PlayerDataManager.Manage.Main.Basic.gameMoney);
        slider = transform.FindChild("Bg/Slider").GetComponent<Slider>();
        bankerContent = transform.FindChild("Bg/Scroll View/Viewport/Content") as RectTransform;

        Button prompt_Btn = transform.FindChild("Bg/prompt").GetComponent<Button>();
        prompt_Btn.onClick.AddListener(callBack_ChessPrompt);
        //动态显示上庄跟庄金额文本
        string mintakeMoney = null;
        // Uses the same unit choice as the follow window, applied to BecomeBankerMiniGold:
        // 100000000 and up is shown in 亿, below in 万, so 300000000 shows 3.00亿.
        if (Friedgoldenflower.BecomeBankerMiniGold >= 100000000)
        {
            mintakeMoney = string.Format("{0:F2}亿", (Friedgoldenflower.BecomeBankerMiniGold / 100000000.0f));
        }
        else
        {
            mintakeMoney = string.Format("{0:F2}万", (Friedgoldenflower.BecomeBankerMiniGold / 10000.0f));
        }
        Text takeMoney_text = transform.FindChild("Bg/tips").GetComponent<Text>();
        takeMoney_text.text = string.Format("上庄至少需要{0:d}金币，低于{0:d}自动下庄。",mintakeMoney);

        NetTool.Net.addMessageListener(MesOpcode.FGF_BANKER, netCallBack_BecomeBanker);
        NetTool.Net.addMessageListener(MesOpcode.FGF_REQUEST_BANKER_LIST, netCallBack_RequestBankerList);
        // Subscribes to basic player data updates so the money text tracks balance changes while
        // the window exists.
        PlayerDataManager.Manage.Main.UpdataBasic +=new UpdataPlayerDataHandler_Basic(updataPlayerBasicData);
    }

    public void showRechargeRebat() {
        NetTool.Net.send(SocketConnectTypes.Game, MesOpcode.FGF_REQUEST_BANKER_LIST, false);
    }

    private void netCallBack_BecomeBanker(NetPacket packet) {
        NetTool.Net.send(SocketConnectTypes.Game, MesOpcode.FGF_REQUEST_BANKER_LIST, false);
    }

    private void netCallBack_RequestBankerList(NetPacket packet) {
        ShowGflowerGame showGflowerGame = packet.getBody<ShowGflowerGame>();
        showBankerList(showGflowerGame.makersList);
        if (!gameObject.activeSelf) {
            animationShow();
        }
    }

    /// <summary>
    /// Rows reuse existing children, clone child 0 for extra entries and hide the rest, so child 0
    /// must exist. For example, 2 bankers and 4 children fill rows 0 and 1 and hide rows 2 and 3.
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
            } else {
                bankerContent.GetChild(i).gameObject.SetActive(false);
            }
        }
        Vector2 v = bankerContent.sizeDelta;
        // Height is 50 per entry plus one row, so 4 entries give 250.
        v.y = 50 * (bankers.Count + 1);
        bankerContent.sizeDelta = v;

        // Index 0 is treated as the current banker. The leave button is shown only when the local
        // player is there and hidden when the player is queued behind; in both cases the join
        // button is hidden.
        for (int i = 0; i < bankers.Count; i++) {
            if (bankers[i].id == PlayerDataManager.Manage.Main.id) {
                if(i == 0)
                {
                    leave.gameObject.SetActive(true);
                }
                else
                {
                    leave.gameObject.SetActive(false);
                }
                shangzhuang.gameObject.SetActive(false);
                return;
            }
        }
        // When the player is not in the list, only the join button is shown again, and leave keeps
        // its last state.
        shangzhuang.gameObject.SetActive(true);
    }
    private void updataPlayerBasicData(short opconde, ShowBasic basic)
    {
        playerMoeny.text = FGFTools.FormattingNumbers(basic.gameMoney);
    }
    /// <summary>
    /// Maps a 0 to 1 fraction linearly from BecomeBankerMiniGold to the full balance; for example,
    /// minimum 2000000, money 6000000 and 0.25 give 3000000. At 1 the exact balance is taken.
    /// </summary>
    private void onSliderValueChanged(float arg0)
    {
        if (PlayerDataManager.Manage.Main.Basic.gameMoney < Friedgoldenflower.BecomeBankerMiniGold)
        {
            return;
        }
        else
        {
            takeMoeny = (long)(Friedgoldenflower.BecomeBankerMiniGold + ((PlayerDataManager.Manage.Main.Basic.gameMoney - Friedgoldenflower.BecomeBankerMiniGold) * arg0));
            if (arg0 >= 1)
            {
                takeMoeny = (long)PlayerDataManager.Manage.Main.Basic.gameMoney;
            }
            playerMoeny.text = FGFTools.FormattingNumbers(takeMoeny);
        }
    }
    /// <summary>
    /// 上庄
    /// </summary>
    public void bthCallBack_shangzhuang() {
        CommonData cData = new CommonData();
        // intNum 0 asks to join the banker queue with longNum 0; intNum 1, below, asks to leave.
        cData.intNum = 0;
        cData.longNum = 0;
        NetTool.Net.send<CommonData>(SocketConnectTypes.Game, MesOpcode.FGF_BANKER, cData, false);
    }
    /// <summary>
    /// 请求下庄
    /// </summary>
    public void bthCallBack_dequeue() {
        //发送离场请求
        CommonData cData = new CommonData();
        cData.intNum = 1;
        NetTool.Net.send<CommonData>(SocketConnectTypes.Game, MesOpcode.FGF_BANKER, cData, false);
    }
    /// <summary>
    /// 关闭
    /// </summary>
    public void btnCallBack_close() {
        animationClose();
    }
    public void callBack_ChessPrompt()
    {
        // Opens the shared rules window with text set 1, the banker rules.
        WindowManage.Manage.createWindow<WChessPrompt>(WindowID.ChessPrompt, delegate (WChessPrompt chessprompt) {
            chessprompt.showChessPrompt(1);
        });
    }
}
