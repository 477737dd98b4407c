/*
 * Hub window with buttons that open the check-in, turntable, time box and seven-day windows, plus
 * a button that claims alms from the server. Hint markers on the first five entries come from the
 * caller's flags in showGather and can be changed later through setHint. showGather also stores
 * the callback passed to the time box window and starts a once-per-second countdown on the alms
 * button. The alms reply closes the window, drops the awarded items onto the main player and shows
 * a tip three seconds later.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using com.galvolor.plat.model.show;
using com.hawk.model;

public class WGather : GameWindow {

	private GameObject[] hintArray = null;
    private GameObject senvenGo = null;

    private Text gCAlmsTime = null;

    public bool IsGetGift
    {
        get { return isGetGift; }
    } 

    private long num = 0;

    private bool isGetGift = false;
    private System.Action<short, ShowLoginAward> action = null;


	public override void init()
	{
        // The first five children of Bg/Center are the entries, each with a Hint child, so
        // showGather's flag array needs at least five entries.
        hintArray = new GameObject[5];
		Transform content = transform.FindChild("Bg/Center");
		for (int i = 0; i < hintArray.Length; i++) {
			hintArray[i] = content.GetChild(i).FindChild("Hint").gameObject;
		}
		Button btn1 = content.FindChild ("CheckinBtn").GetComponent<Button> ();
		btn1.onClick.AddListener (() => {
			WindowManage.Manage.createWindow<WCheckin>(WindowID.Checkin,(wCheckin)=>{
				wCheckin.showCheckin(null);
			});
		});

		Button btn2 = content.FindChild ("TurntableBtn").GetComponent<Button> ();
		btn2.onClick.AddListener (() => {
            WindowManage.Manage.createWindow<WTurntable>(WindowID.Turntable, (wTurntable) =>
            {
                wTurntable.showTurn(null);
            });
        });

		Button btn3 = content.FindChild ("TimeBoxBtn").GetComponent<Button> ();
		btn3.onClick.AddListener (() => {
			// action is only set by showGather, so the time box gets whatever callback the last
			// showGather passed.
			WindowManage.Manage.createWindow<WTimeBox>(WindowID.TimeBox,(wTimeBox)=>{
				wTimeBox.showTimeBox(action);
			});
		});

		Button btn4 = content.FindChild ("SevenDaysBtn").GetComponent<Button> ();
        senvenGo = btn4.gameObject;

		btn4.onClick.AddListener (() => {
            WindowManage.Manage.createWindow<WSevenDays>(WindowID.SevenDays,(wSevenDays)=>{
                wSevenDays.showSevenDays();
            });
		});
        gCAlmsTime = content.FindChild("GCAlmsBtn/Time").GetComponent<Text>();
        Button btn5 = content.FindChild("GCAlmsBtn").GetComponent<Button>();
        btn5.onClick.AddListener(() =>
        {
            NetTool.Net.send(NetTool.Net.HeartbeatLocation, MesOpcode.GET_ALMS, false);
        });

        Button closeBtn = transform.FindChild("Bg/CloseBtn").GetComponent<Button>();
        closeBtn.onClick.AddListener(() => {
            animationClose();
        });

        NetTool.Net.addMessageListener(MesOpcode.GET_ALMS, netCallBack_GetAlms);

        // A channel permission of 0 for Exchange hides the turntable and seven-day buttons.
        if (ChannelPermission.Manage.getPermission("Exchange") == 0) {
            btn2.gameObject.SetActive(false);
            senvenGo.SetActive(false);
        }
    }

    public void setHint(int i,bool isShow)
    {
		// Hints change only while the window is active; showGather sets them all again when it
		// opens.
		if (gameObject.activeSelf)
			hintArray [i].SetActive (isShow);
    }

    
    public void showGather(bool[] boolArray, System.Action<short, ShowLoginAward> actionCallBack) {
        animationShow();
        for (int i = 0; i < hintArray.Length; i++) {
            hintArray[i].SetActive(boolArray[i]);
        }
        // Seven or more past login days hide the seven-day button.
        if (PlayerDataManager.Manage.Main.loginaward.pastTimes >= 7) setSevenState();
        action = actionCallBack;
        StartCoroutine(showTime());
    }

    public void setSevenState()
    {
        senvenGo.SetActive(false);
    }


    private IEnumerator showTime() {
        bool overCountDown = false;
        while (!overCountDown)
        {
            // Loops once a second while almsableTime is above 0 and clears the label once it is
            // not. When both minutes and seconds of the difference are non-negative they are shown
            // unpadded, e.g. 4 min 7 s as "4 : 7", with hours left out. Otherwise the label shows
            // the claim prompt 点击领取.
            if (PlayerDataManager.Manage.Main.Fish.almsableTime > 0)
            {
                TimeSpan ts = GameClock.Clock.getDiff_DataTime(PlayerDataManager.Manage.Main.Fish.almsableTime);

                if (ts.Minutes >= 0 && ts.Seconds >= 0)
                {
                    gCAlmsTime.text =  ts.Minutes + " : " + ts.Seconds;
                }
                else {
                    gCAlmsTime.text = "点击领取";
                }
                yield return new WaitForSeconds(1);
            }
            else
            {
                overCountDown = true;
            }
        }
        gCAlmsTime.text = "";
    }

    private void netCallBack_GetAlms(NetPacket packet)
    {
        // Replies are ignored while the window is inactive.
        if (gameObject == null || !gameObject.activeSelf) return;
        ShowMonsterAward sma = packet.getBody<ShowMonsterAward>();
        // Only the first awarded item's count is kept for the tip.
        num = sma.item[0].num;
        animationClose();
        DropItemManage.Manage.dropItem_MainPlayer(sma.item, Vector3.zero);
        // delayedNotify is called by name after 3 seconds, so renaming it stops the tip.
        Invoke("delayedNotify", 3);
    }

    private void delayedNotify()
    {
        CommonData cdata = new CommonData();
        NotifyManage.Manage.notifyTips(TipsID.TIPS_GET_AlMS, cdata, new string[] { "" + num });
    }

} 
