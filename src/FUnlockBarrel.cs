/*
 * Shows how far the main player's realMoney has come toward the price of the next bet level, and
 * lets the player buy that level. Awake wires the buttons, subscribes to basic and fish updates
 * and draws the current state. Fish updates choose the next level through setUnlockBet, and both
 * kinds of update feed updataProgres. The BG panel slides open and shut by tweening its x scale,
 * and AutoOpen coroutines close it again after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using com.hawk.model;
/// <summary>
/// 解锁倍率
/// </summary>
public class FUnlockBarrel : MonoBehaviour
{

    Button iconButton;
    Transform bg;

    Text progres;
    Scrollbar scroll;
    Text tipsText;

    GameObject handTips;
    // Use this for initialization
    void Awake()
    {
        iconButton = transform.FindChild("icon").GetComponent<Button>();
        iconButton.onClick.AddListener(show);

        buttonIcon = transform.FindChild("forging").GetComponent<Button>();
        buttonIcon.onClick.AddListener(btnCallBack_forging);

        bg = transform.FindChild("BG");
        scroll = bg.FindChild("Scrollbar").GetComponent<Scrollbar>();
        progres = scroll.transform.FindChild("Text").GetComponent<Text>();
        tipsText = bg.FindChild("tipsText").GetComponent<Text>();
        unlockBarrel_Ef = bg.FindChild("unlockBarrel_Ef").gameObject;
        Button but = bg.GetComponent<Button>();
        but.onClick.AddListener(btnCallBack_Unlock);

        handTips = transform.FindChild("tips").gameObject;
        handTips.SetActive(false);
        PlayerDataManager.Manage.Main.UpdataBasic += UpdataPlayerDataHandler_Basic;
        PlayerDataManager.Manage.Main.UpdataFish += UpdataPlayerDataHandler_Fish;
        UpdataPlayerDataHandler_Fish(0, PlayerDataManager.Manage.Main.Fish);
    }
    void setUnlockBet(int nextId)
    {
        // Past level 37 there is nothing left to unlock, so the panel and the hint give way to the
        // forging button.
        if (nextId > 37)
        {
            iconButton.gameObject.SetActive(false);
            handTips.SetActive(false);
            bg.gameObject.SetActive(false);
            buttonIcon.gameObject.SetActive(true);
        }
        else if (null == betLv || betLv.id < nextId)
        {
            // Moving to a higher level reopens the panel for 2 s, while the first load does not;
            // forceRefresh makes updataProgres redraw even when money has not changed.
            if (null != betLv)
            {
                StopAllCoroutines();
                StartCoroutine(AutoOpen(2f));
            }
            betLv = DataManage.Manage.getTable<FBetLvData>().getData(nextId);
            // The unlock price is element [0,1] of the level's OpenItem table.
            price = betLv.OpenItem[0, 1];
            forceRefresh = true;
            tipsText.text = betLv.rate + "";

        }

    }
    void updataProgres(int money)
    {
        if (holdGems != money || forceRefresh)
        {
            // price is a float, so this is not integer division: 300 money against a price of 600
            // gives a size of 0.5, and any amount at or above the price clamps to 1.
            scroll.size = Mathf.Clamp01(money / price);
            progres.text = string.Format("{0:D}/{1:D}", money, (int)price);

            if (scroll.size >= 1)
            {
                unlockBarrel_Ef.SetActive(true);
                isDisplayhand = true;
                // Once the level is affordable, players below rate 19 keep the panel open with no
                // closing timer, while others see it for 5 s.
                if (PlayerDataManager.Manage.Main.Fish.rateMaxId < 19)
                {
                    changeShoaState(true);
                }
                else
                {
                    StopAllCoroutines();
                    StartCoroutine(AutoOpen(5f));
                }
            }
            else
            {
                unlockBarrel_Ef.SetActive(false);
                isDisplayhand = false;
                if (bg.localScale.x == 0)//如果处于停止状态，则自动打开
                {
                    StopAllCoroutines();
                    StartCoroutine(AutoOpen(2f));
                }
            }
            holdGems = money;
            forceRefresh = false;
        }
    }
    void show()
    {
        // While alwaysShow is false, a click closes an open panel or opens a closed one for 5 s;
        // the button sound plays either way.
        if (!alwaysShow)
        {
            if (currentState)
            {
                changeShoaState(false);
            }
            else
            {
                StopAllCoroutines();
                StartCoroutine(AutoOpen(5f));
            }
        }

        SoundManager.Manage.playEffect((int)SoundClip.SoundClip_Public.Button);
    }
    /// <summary>
    /// Opens at once and closes after time seconds unless alwaysShow is set; callers stop running
    /// coroutines first so an older timer cannot close a newer opening.
    /// </summary>
    IEnumerator AutoOpen(float time = 5f)
    {
        changeShoaState(true);
        yield return new WaitForSeconds(time);
        if (!alwaysShow)
        {
            changeShoaState(false);
        }
    }
    void changeShoaState(bool soh)
    {
        currentState = soh;
        if (soh)
        {
            if (isDisplayhand)
            {
                // The hand hint needs both full progress and a rateMaxId below 19.
                handTips.SetActive(PlayerDataManager.Manage.Main.Fish.rateMaxId < 19);
            }
            else
            {
                handTips.SetActive(false);
            }

        }
        else
        {
            handTips.SetActive(false);
        }
        // Killing the running tween first keeps a half-finished open or close from fighting the
        // new one; open is 0.8 x scale and closed is 0, over 0.5 s.
        bg.DOKill();
        bg.DOScaleX(soh ? 0.8f : 0, 0.5f);
    }
    /// <summary>
    /// 玩家金币，钻石更新
    /// </summary>
    /// <param name="opconde"></param>
    /// <param name="basic"></param>
    void UpdataPlayerDataHandler_Basic(short opconde, com.galvolor.plat.model.show.ShowBasic basic)
    {
        updataProgres(basic.realMoney);
    }
    void UpdataPlayerDataHandler_Fish(short opconde, com.galvolor.plat.model.show.ShowFish fish)
    {
        // The next level is one past rateMaxId, and it is set before the progress redraw so that
        // price is already current.
        setUnlockBet(fish.rateMaxId + 1);
        updataProgres(PlayerDataManager.Manage.Main.Basic.realMoney);
    }

    void btnCallBack_Unlock()
    {
        SoundManager.Manage.playEffect((int)SoundClip.SoundClip_Public.Button);
        // Money is checked locally before the unlock request is sent; a shortfall shows tip 33
        // instead.
        if (PlayerDataManager.Manage.Main.Basic.realMoney >= price)
        {
            CommonData cd = new CommonData();
            cd.intNums.Add(0);
            NetTool.Net.send(SocketConnectTypes.Game, MesOpcode.BAG_UNLOCK_BET, cd, false);
            alwaysShow = false;
        }
        else
        {
            NotifyManage.Manage.notifyTips(33);
        }
    }

    void btnCallBack_forging()
    {
        RedirFuncManage.Manage.callRedirFunction(6433);
    }

    private FBetLvData betLv = null;
    private float price = 0;
    private float holdGems = 0;
    private GameObject unlockBarrel_Ef = null;
    private bool alwaysShow = false;
    private bool currentState = false;
    private bool forceRefresh = false;//强制刷新
    private bool isDisplayhand = false;
    private Button buttonIcon = null;
}
