/*
 * Arena picker with two cards, one for the Cobblestone level and one for Silver. Each card is
 * filled from FArenaData with its opening hours and a play button. show brings the window forward,
 * slides both cards up and keeps an optional callback that closing runs. Pressing play stores the
 * arena id in GameData, then either sends a request to the server or opens the quick window.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using DG.Tweening;
using com.hawk.model;


public class WArena : GameWindow
{

    /// <summary>
    /// Callback from the last show call, run when the window is closed; null means there is none.
    /// </summary>
    private Action acttion = null;

    private RectTransform arena0;
    private RectTransform arena1;

    public override void init()
    {
        Button matchButton_0 = transform.FindChild("close").GetComponent<Button>();
        matchButton_0.onClick.AddListener(btnCallBack_Close);

        arena0 = transform.FindChild("arena") as RectTransform;
        setArenaInfo(arena0, (int)ALevel.Cobblestone);

        arena1 = transform.FindChild("arena1") as RectTransform;
        setArenaInfo(arena1, (int)ALevel.Silver);


    }

    public void show(Action actionCallBack = null)
    {
        toTopShow();

        // Both cards start at y -700 and rise to -30 over half a second. The second card starts
        // 0.1 s after the first, so they arrive staggered.
        float acti_0 = -700;
        float goalX_0 = -30;
        arena0.localPosition = new Vector3(arena0.localPosition.x, acti_0, 0);
        arena0.DOAnchorPosY(goalX_0, 0.5f).SetDelay(0.1f);
        arena1.localPosition = new Vector3(arena1.localPosition.x, acti_0, 0);
        arena1.DOAnchorPosY(goalX_0, 0.5f).SetDelay(0.2f);
        acttion = actionCallBack;
    }

    private void setArenaInfo(Transform item, int tmplId)
    {
        FArenaData data = DataManage.Manage.getTable<FArenaData>().getData(tmplId);

        Text timeText = item.FindChild("bg/timeText").GetComponent<Text>();
        // An empty openTime shows the fixed all-day text.
        if (string.IsNullOrEmpty(data.openTime))
        {
            timeText.text = "全天开放";    //文字
        }
        else
        {
            string[] times = data.openTime.Split(',');
            // openTime is comma separated. One part is shown as is; otherwise the first two parts
            // go on two lines and any further parts are dropped, so "10:00-12:00,19:00-21:00"
            // shows as two lines.
            if (times.Length == 1)
            {

                timeText.text = times[0];
            }
            else
            {
                timeText.text = string.Format("{0:s}\n{1:s}", times[0], times[1]);
            }
        }
        Button playBtn = item.FindChild("bg/Button").GetComponent<Button>();
        // The lambda captures tmplId, so each card's button passes its own arena id.
        playBtn.onClick.AddListener(() =>
        {
            btnCllBack_StartGame(tmplId);     //其实btnCallBack里面调用的是 startgame这个方法

        });


    }

    private void btnCllBack_StartGame(int tmplId)
    {
        SoundManager.Manage.playEffect(3);
        GameData.ARENA_TMPL_ID = tmplId;
        FArenaData data = DataManage.Manage.getTable<FArenaData>().getData(tmplId);
        CommonData sendData = new CommonData();
        if (data.IsSing)    //不是单人  调用startgame
        {
            // On the game socket, a room change is requested with the id in intNum. Otherwise
            // redirect 4641 is called with 6400 and the id in intNums.
            if (NetTool.Net.HeartbeatLocation == SocketConnectTypes.Game)
            {
                sendData.intNum = GameData.ARENA_TMPL_ID;
                RedirFuncManage.Manage.callRedirFunction((short)Opcodes.REQUEST_CHANGEROOM, sendData);
            }
            else
            {
                sendData.intNums.Add(6400);
                sendData.intNums.Add(GameData.ARENA_TMPL_ID);
                RedirFuncManage.Manage.callRedirFunction(4641, sendData);
            }
        }
        else
        {
            WindowManage.Manage.createWindow<WQuick>(WindowID.Quick, (wQuick) =>
            {
                wQuick.Show();
            });
        }

    }

    private void btnCallBack_Close()
    {
        SoundManager.Manage.playEffect(3);

        if (acttion != null)
        {
            acttion.Invoke();
        }
        // Hides the object directly instead of running the close animation.
        this.gameObject.SetActive(false);

    }






}
