/*
 * Runs the chat window. init requests chat on FGF_MACHINE_SENDCHAT and listens for replies, and
 * sending is throttled to one message per five seconds. Each incoming message is written into a
 * pooled row and also passed to Friedgoldenflower.getMainChat. The list keeps at most 50 rows;
 * once it is full, the oldest row is rewritten and moved to the bottom.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using com.hawk.model;
/// <summary>
/// 聊天界面
/// </summary>
public class WChat : GameWindow {
    InputField field = null;
    RectTransform content = null;
    RectTransform startLattice = null;
    ScrollRect scrollView = null;
    /// <summary>
    /// isSend gates the send button; countDown recomputes it every second from realTime, the time
    /// of the last send.
    /// </summary>
    bool isSend = true;
    int haveInformation = 0;
    bool isGetInformation = true;
    public override void init() {
        Button close_btn = transform.FindChild("Bg/close").GetComponent<Button>();
        close_btn.onClick.AddListener(btnCallBack_close);
        content = transform.FindChild("Bg/Scroll View/Viewport/Content") as RectTransform;
        startLattice = transform.FindChild("Bg/lattice") as RectTransform;
        scrollView = transform.FindChild("Bg/Scroll View").GetComponent<ScrollRect>();
        field = transform.FindChild("Bg/Input/InputField").GetComponent<InputField>();
        Button send = transform.FindChild("Bg/Input/SendBtn").GetComponent<Button>();
        send.onClick.AddListener(btnCallBack_send);

        NetTool.Net.addMessageListener(MesOpcode.FGF_MACHINE_SENDCHAT, netCallBack_GetChat);
        NetTool.Net.send(SocketConnectTypes.Game, MesOpcode.FGF_MACHINE_SENDCHAT, false);
    }

    float realTime = 0;
    void Start() {
        InvokeRepeating("countDown", 1, 1);
    }
    void countDown() {
        float time = Time.realtimeSinceStartup - realTime;
        if (time >= 5) {
            isSend = true;
        }
        else{
            isSend = false;
        }
    }

    private void btnCallBack_send() {
        if (isSend)
        {
        if (string.IsNullOrEmpty(field.text)) {
            NotifyManage.Manage.notifyTips(120);
        } else {
            CommonData cData = new CommonData();
            cData.str = field.text;
            NetTool.Net.send<CommonData>(SocketConnectTypes.Game, MesOpcode.FGF_MACHINE_SENDCHAT, cData , false);
             // Recording the send time makes countDown hold isSend false for the next five
             // seconds; the coroutine clears the input and sets isSend true again after the same
             // delay.
             realTime =  Time.realtimeSinceStartup ;
                StartCoroutine(separatedtime());
            }
        }
        else
        {
            Debug.Log("5秒发送信息");
        }
    }
    IEnumerator separatedtime(){
        field.text = "";
        yield return new WaitForSeconds(5);
        isSend = true;
        
    }
    private void netCallBack_GetChat(NetPacket packet) {
        CommonData commonData = packet.getBody<CommonData>();
        GameObject rechargeRebatItem = null;
        ChatItem logitem = null;
        // Under 50 rows, child 0 is the template: if it has no ChatItem yet it is used itself for
        // the first message, otherwise it is cloned. At 50 rows, child 0, the oldest row, is
        // reused instead.
        if (content.childCount < 50) {
            GameObject log = content.GetChild(0).gameObject;
            logitem = log.GetComponent<ChatItem>();
            if (logitem == null)
            {
                rechargeRebatItem = log;
                logitem = rechargeRebatItem.AddComponent<ChatItem>();
            }
            else
            {
                rechargeRebatItem = GameObject.Instantiate(log);
            }
        } else {
            //生成多少个格子，只能显示5个，拖动显示。
            rechargeRebatItem = content.GetChild(0).gameObject;
        }
        logitem = rechargeRebatItem.GetComponent<ChatItem>();
        // strs[0] is passed as the message text and strs[1] as the sender name, with intNum as the
        // VIP level.
        logitem.showData(commonData.strs[0], commonData.strs[1], commonData.intNum);
        Friedgoldenflower.getMainChat(commonData.strs[0], commonData.strs[1], commonData.intNum);
        if (isGetInformation) {
            haveInformation++;
            slideRange(haveInformation);
        }
        rechargeRebatItem.transform.SetParent(content, false);
        // When the pool is full, the reused top row is moved to the last position so the newest
        // message appears at the bottom.
        if (content.childCount == 50)
        {
            rechargeRebatItem.transform.SetSiblingIndex(content.childCount - 1);
        }
        rechargeRebatItem.SetActive(true);
        // Once there are as many messages as placeholder cells under startLattice, the
        // placeholders are hidden and vertical scrolling is turned on.
        if (startLattice.childCount == content.childCount) {
            startLattice.gameObject.SetActive(false);
            scrollView.vertical = true;
        }

    }

    /// <summary>
    /// Height grows by 55 per message up to 2750, which is 50 rows; past that it stays fixed and
    /// isGetInformation stops further counting. For example, 10 messages give 550.
    /// </summary>
    private void slideRange(int index) {
        int heigh = 55;
        if (index * heigh <= 2750) {
            content.sizeDelta = new Vector2(0, index * heigh);
        } else {
            content.sizeDelta = new Vector2(0, 2750);
            isGetInformation = false;
        }
    }

    public void showRechargeRebat() {
        animationShow();
    }
    public void btnCallBack_close() {
        animationClose();
    }

}
