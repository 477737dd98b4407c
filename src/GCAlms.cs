/*
 * Shows a relief-fund countdown button in one of two layouts chosen by style, and claims the fund
 * when it is clicked. Awake wires the button, the GET_ALMS reply listener and the player's
 * fish-data event. Each fish update either starts the countdown coroutine or, when almsableTime is
 * not positive, sets overCountDown so a running countdown stops. The countdown refreshes once a
 * second from the main player's almsableTime. A click sends GET_ALMS, and the reply drops the
 * award items and then hides either the whole object (style 1) or only the timer text (style 0).
 */
using UnityEngine;
using UnityEngine.UI;
using com.galvolor.plat.model.show;
using System.Collections;
using System;

/// <summary>
/// 充值界面转盘救济金
/// </summary>
public class GCAlms : MonoBehaviour {

    Text timeText = null;
    [HideInInspector]
    public int style = 0;
    /// <summary>
    /// Starts true, meaning no countdown is running; countDown clears it, and both the loop's end
    /// and onFishUpdata set it again, which is how a running countdown is told to stop.
    /// </summary>
    bool overCountDown = true;

    /// <summary>
    /// 双倍界面界面
    /// </summary>
    GameObject doublePanel = null;

    void Awake() {
        timeText = this.transform.FindChild("Text").GetComponent<Text>();
        Button button = this.transform.GetComponent<Button>();
        button.onClick.AddListener(btnCallBack);
        NetTool.Net.addMessageListener(MesOpcode.GET_ALMS, netCallBack_GetAlms);

        init(this.transform.localPosition.x);

        PlayerDataManager.Manage.Main.UpdataFish += onFishUpdata;
        onFishUpdata(0, PlayerDataManager.Manage.Main.Fish);
    }

    public void init(float x) {
        if (style == 1) {
            //style=0.大厅界面; style=1.充值界面
            doublePanel = this.transform.FindChild("DoublePanel").gameObject;
            Button goldChangeButton = doublePanel.transform.FindChild("GetBtn").GetComponent<Button>();
            goldChangeButton.onClick.AddListener(delegate() {
                WindowManage.Manage.createWindow<WMall>(WindowID.Mall, (WMall wMall) => {
                    wMall.showMall(4);
                }, null, true);
            });
        }

        Vector3 pos = this.transform.localPosition;
        pos.x = x;
        this.transform.localPosition = pos;

        onFishUpdata(0, PlayerDataManager.Manage.Main.Fish);
    }

    //------------------------------------------------------
    /// <summary>
    /// 倒计时监听
    /// </summary>
    /// <param name="opconde"></param>
    /// <param name="fish"></param>
    public void onFishUpdata(short opconde, ShowFish fish) {
        if (fish.almsableTime > 0) {
            this.gameObject.SetActive(true);
            // The double panel is only ever hidden here, never shown: a panel that is already
            // active stays visible only while the player's vip level is 0 or less.
            if (style == 1 && doublePanel.activeSelf) {
                doublePanel.SetActive(PlayerDataManager.Manage.Main.Mall.vip <= 0);
            }
            StartCoroutine(countDown());
        } else {
            overCountDown = true;
            if (style == 1) {
                this.gameObject.SetActive(false);
            }
        }
    }
    IEnumerator countDown() {
        overCountDown = false;
        timeText.gameObject.SetActive(true);
        while (!overCountDown) {
            TimeSpan ts = GameClock.Clock.getDiff_DataTime(PlayerDataManager.Manage.Main.Fish.almsableTime);
            // Only the Minutes and Seconds parts of the span are tested and shown, without zero
            // padding, so 2 min 5 s left shows "2 : 5" in style 0. Once the span turns negative,
            // one of these parts drops below zero and the claim text appears.
            if (ts.Minutes >= 0 && ts.Seconds >= 0) {
                string timeStr = "";
                if (style == 1) {
                    timeStr = string.Format("还需等待{0:D}:{1:D}即可领取救济金", ts.Minutes, ts.Seconds);
                } else {
                    timeStr = string.Format("{0:D} : {1:D}", ts.Minutes, ts.Seconds);
                }
                timeText.text = timeStr;
                yield return new WaitForSeconds(1);
            } else {
                overCountDown = true;
                if (style == 1) {
                    timeText.text = "点我即可领取救济金";
                } else {
                    timeText.text = "点击领取";
                }
            }
        }
    }

    //---------------------------------------------------

    void btnCallBack() {
        NetTool.Net.send(NetTool.Net.HeartbeatLocation, MesOpcode.GET_ALMS, false);
    }

    void netCallBack_GetAlms(NetPacket packet) {
        if (this.gameObject == null || !this.gameObject.activeSelf) return;
        ShowMonsterAward award = packet.getBody<ShowMonsterAward>();
        if (style == 1) {
            DropItemManage.Manage.dropItem_MainPlayer(award.item, this.transform.position);
            this.gameObject.SetActive(false);
        } else {
            // Reads the count of the first award item for the tip, so the reply needs at least one
            // item; the tip appears one second later.
            StartCoroutine(delayedNotify(award.item[0].num));
            DropItemManage.Manage.dropItem_MainPlayer(award.item, new Vector3(-5.1f, 0, 1.45f));

            timeText.gameObject.SetActive(false);
        }
    }

    IEnumerator delayedNotify(long num) {
        yield return new WaitForSeconds(1);
        com.hawk.model.CommonData cmdata = new com.hawk.model.CommonData();
        NotifyManage.Manage.notifyTips(73, cmdata, new string[] { num + "" });
    }
}
