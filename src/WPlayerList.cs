/*
 * Window listing players from an FGF_FOLLOW_PLAYER server reply. showRechargeRebat requests the
 * list and opens the window. The reply handler fills the scroll content by reusing existing child
 * rows, cloning the first child for extra rows, and hiding leftovers. init must run first so the
 * content, count label and listener exist.
 */
using com.galvolor.plat.model.show;
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;
using com.hawk.model;

public class WPlayerList : GameWindow
{
    public override void init() 
    {
        Button btnClose = this.transform.FindChild("Bg/close").GetComponent<Button>();
        btnClose.onClick.AddListener(this.btnCallBack_close);
        nowPlaerNum = this.transform.FindChild("Bg/PNumber").GetComponent<Text>();
        content = this.transform.FindChild("Bg/Scroll View/Viewport/Content") as RectTransform;
        NetTool.Net.addMessageListener(MesOpcode.FGF_FOLLOW_PLAYER, netCallBack_PlayerList);
    }

    /// <summary>
    /// 网络返回 - 玩家列表
    /// </summary>
    /// <param name="packet"></param>
    private void netCallBack_PlayerList(NetPacket packet)
    {
        ShowResumeList list = packet.getBody<ShowResumeList>();

        nowPlaerNum.text = list.resumeList.Count + "";
        players = new FGFPlayer_Resume[list.resumeList.Count];
        //初始化模板
        GameObject pModle = content.GetChild(0).gameObject;

        // Looping to the larger count covers both creating rows and hiding leftovers: 3 players
        // with 5 children fills rows 0-2 and hides 3-4.
        int childCount = Mathf.Max(list.resumeList.Count, content.childCount);
        //设置可见部分
        for (int i = 0; i < childCount; i++)
        {
            if (i < list.resumeList.Count)
            {
                GameObject pItem = null;
                FGFPlayer_Resume pRecord = null;
                if (i < content.childCount)
                {
                    pItem = content.GetChild(i).gameObject;
                }
                else
                {
                    pItem = GameObject.Instantiate(pModle);
                }
                // Passing false keeps the clone's local layout values instead of its world
                // position.
                pItem.transform.SetParent(content,false);
                pItem.SetActive(true);
                pRecord = pItem.GetComponent<FGFPlayer_Resume>();
                // Rows lacking an FGFPlayer_Resume component get one added, so the template need
                // not carry it.
                if (pRecord == null)
                {
                    pRecord = pItem.AddComponent<FGFPlayer_Resume>();
                }
                pRecord.showResume((i < list.resumeList.Count) ? list.resumeList[i] : null, 1);
            }
            else
            {
                content.GetChild(i).gameObject.SetActive(false);
            }
        }
        Vector2 vec = content.sizeDelta;
        // Rounds up to whole lines of three rows: 7 players gives 85 * 3 = 255, so a partial last
        // line gets its full height.
        vec.y = 85 * ((list.resumeList.Count + 2) / 3);
        content.sizeDelta = vec;
    }


    /// <summary>
    /// 显示通知
    /// </summary>
    public void showRechargeRebat()
    {
        // The list arrives later through netCallBack_PlayerList, and the window animates in
        // without waiting for it.
        NetTool.Net.send(SocketConnectTypes.Game, MesOpcode.FGF_FOLLOW_PLAYER, false);
        animationShow();
    }

    /// <summary>
    /// 按钮回调 关闭
    /// </summary>
    public void btnCallBack_close()
    {
        animationClose();
    }

    int haveInformation = 0;
    private void displayPoint(int i)
    {
        int temp = i + 1;
        if (temp % 3 == 0)
        {
            content.GetChild(i).FindChild("Image").gameObject.SetActive(false);
            haveInformation++;
            slideRange(haveInformation);
        }
    }
    private void slideRange(int index)
    {
        int height = 100;
        content.sizeDelta = new Vector2(0, index * height);

    }
    private RectTransform content = null;
    private Text nowPlaerNum = null;
    private FGFPlayer_Resume[] players = null;
}
