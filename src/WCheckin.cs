/*
 * Runs the daily check-in window. init wires the buttons, builds one CheckinItem per configured
 * day and subscribes updataCheckin to the player's check-in updates. showCheckin opens the window
 * and draws the current state at once. The sign and repair buttons only send a request, and the
 * window changes only when updataCheckin runs again. That call marks the first times days as
 * signed and hides the sign button once today is done.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using com.galvolor.plat.model.show;
using System;

/// <summary>
/// 签到界面
/// </summary>
public class WCheckin : GameWindow {

	private Text remedyTimes = null;//剩余补签数
    private Text times = null;//签到数
    private Button repairButton = null;
    private List<CheckinItem> itemList = null;

    private GameObject sing = null;
    private GameObject shade = null;

    private Action loginAction = null;

    /// <summary>
    /// 窗口初始化
    /// </summary>
    public override void init()
    {
        repairButton = transform.FindChild("Panel/Down/RepairButton").GetComponent<Button>();
        repairButton.onClick.AddListener(btnCallBack_Repair);

        Button signButton = transform.FindChild("Panel/Down/SignButton").GetComponent<Button>();
        signButton.onClick.AddListener(btnCallBack_Sign);

        Button closeBtn = transform.FindChild("Panel/CloseButton").GetComponent<Button>();
        closeBtn.onClick.AddListener(btnCallBack_Close);

        remedyTimes = transform.FindChild("Panel/Down/RemedyTimes").GetComponent<Text>();
        times = transform.FindChild("Panel/Down/Times").GetComponent<Text>();

        sing = transform.FindChild("Panel/Down/SignButton").gameObject;
        shade = transform.FindChild("Panel/Down/shade").gameObject;

        CreateItem();

        PlayerDataManager.Manage.Main.UpdataCheckin += updataCheckin;

        // The sign button starts visible only when today has no check-in yet.
        if (PlayerDataManager.Manage.Main.checkin.isTodayCheckin)
        {
            sing.SetActive(false);
            shade.SetActive(false);       
        }
        else
        {
            sing.SetActive(true);
        }


    }

    /// <summary>
    /// 创建奖品
    /// </summary>
	void CreateItem()
	{
		// The first child of Content is the template and gets the CheckinItem component added.
		// Later days are clones of it, so they already carry the component and only need
		// GetComponent.
		RectTransform item = transform.FindChild("Panel/Content") as RectTransform;
        GameObject firstObj = item.GetChild(0).gameObject;
		itemList = new List<CheckinItem>();
        int i = 1;
        // Days run from 1 to dayNum, and day k reads CheckinData row k. With dayNum 0 no cell is
        // filled and itemList stays empty.
        int sum = PlayerDataManager.Manage.Main.checkin.dayNum;

        for (int k = i; k <= sum; k++)
        {
            GameObject itemObj = null; 
            CheckinItem scripts = null;
            if (k == i)
            {
                itemObj = firstObj;
                scripts = itemObj.AddComponent<CheckinItem>();
            }
            else
            {
                itemObj = GameObject.Instantiate(firstObj) as GameObject;
                scripts = itemObj.GetComponent<CheckinItem>();
            }

            itemObj.transform.SetParent(item, false);
            itemList.Add(scripts);
            scripts.ShowData(DataManage.Manage.getTable<CheckinData>().getData(k), k);
        }
	}

    void btnCallBack_Repair()
    {
        SoundManager.Manage.playEffect(3);
        NetTool.Net.send(SocketConnectTypes.Hall, MesOpcode.CHECKIN_REPAIR, false);
    }

    void btnCallBack_Sign()
    {
        SoundManager.Manage.playEffect(3);
        NetTool.Net.send(SocketConnectTypes.Hall, MesOpcode.CHECKIN_SIGN, false);
    }

    void btnCallBack_Close()
    {
        // Runs the action handed to showCheckin, if any, before the close animation starts.
        if (loginAction != null)
        {
            loginAction();
        }

        animationClose();
    }

    /// <summary>
    /// 更新签到
    /// </summary>
    void updataCheckin(short opconde, ShowCheckin checkin)
    {
        remedyTimes.text = checkin.remainRemedyTimes + "";
        times.text = checkin.times + "/" + PlayerDataManager.Manage.Main.checkin.dayNum;
        // Indexes itemList, which holds dayNum entries, so times must not exceed dayNum.
        for (int i = 0; i < checkin.times; i++) 
        {
            itemList[i].checkin();
        }
        if (PlayerDataManager.Manage.Main.checkin.isTodayCheckin)
        {
            sing.SetActive(false);
            shade.SetActive(false);
        }
    }

    public void showCheckin(Action action)
    {
        animationShow();
        // Draws from the player's stored check-in state; the close action is stored only after
        // that.
        updataCheckin(0, PlayerDataManager.Manage.Main.checkin);
        loginAction = action;
    }
}
