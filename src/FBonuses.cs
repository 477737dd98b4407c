/*
 * Drives a collapsible award-pool panel that follows the main player's award pool updates and
 * slides open or shut by scaling the background's X. Below five kills it shows a progress bar. At
 * five or more it shows the pool amount and auto-opens when the pool first enters one of five size
 * bands. The icon toggles the panel and the background opens the bonus detail window. AutoOpen
 * closes the panel after a delay unless alwaysShow is set.
 */
using com.galvolor.plat.model;
using com.galvolor.plat.model.show;
using com.hawk.model;
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class FBonuses : MonoBehaviour
{
    Transform bg;
    private GameObject handTips;

    private Button iconButton = null;
    private Transform unfinished = null;
    private Scrollbar bonusPercent = null;//百分比数值
    private Text bonusPercentText = null;//百分比数值
    private GameObject finished = null;
    private Text bonusText = null;
    private GameObject bonuses_Ef = null;
    private bool alwaysShow = false;//一直显示

    void Awake()
    {
        iconButton = transform.FindChild("icon").GetComponent<Button>();
        iconButton.onClick.AddListener(show);

        bg = transform.FindChild("BG");

        unfinished = bg.FindChild("unfinished");
        bonusPercent = unfinished.FindChild("Scrollbar").GetComponent<Scrollbar>();
        bonusPercentText = unfinished.FindChild("Scrollbar/Text").GetComponent<Text>();

        handTips = transform.FindChild("tips").gameObject;


        finished = bg.FindChild("finished").gameObject;

        bonusText = bg.FindChild("Text").GetComponent<Text>() as Text;

        bonuses_Ef = bg.FindChild("bonuses_Ef").gameObject;

        // One flag per pool band: below 100000, 100000-200000, 200000-400000, 400000-1200000, and
        // 1200000 up. Each flag is cleared after its band first triggers an opening.
        isFirstArray = new bool[] { true, true, true, true, true };

        Button btn = bg.GetComponent<Button>();
        btn.onClick.AddListener(btnCallBack_ShowWindow);

        PlayerDataManager.Manage.Main.UpdataAwardPool += updataPlayerDataHandler_AwardPool;
        // Runs once with the current pool so the panel is set before any update arrives; killNum
        // starting at -1 makes this first call always differ and pass.
        updataPlayerDataHandler_AwardPool(0, PlayerDataManager.Manage.Main.AwardPool);
    }

    void show()
    {
        if (currentState)
        {
            // Closing cancels any pending AutoOpen timer so it cannot shut the panel after a later
            // reopen.
            StopAllCoroutines();
            changeShoaState(false);
        }
        else
        { 
            StartCoroutine(AutoOpen());
        }
    }

    void showAlways()
    {
        changeShoaState(true);
        alwaysShow = true;
    }

    IEnumerator AutoOpen(float time = 5f)
    {
        changeShoaState(true);
        // At the five-kill goal the panel stays open 8 seconds instead of the given time.
        if (killNum == 5)
        {
            time = 8f;
        }
        yield return new WaitForSeconds(time);
        if (!alwaysShow)
            changeShoaState(false);
    }

    private bool currentState = false;
    //1  true  show  ;0  false    hide
    void changeShoaState(bool soh)
    {
        currentState = soh;
        if (soh)
        {
            // With guide step 3 and the goal reached, each opening shows the hand hint and sends
            // guide step 4 to the server.
            if (PlayerDataManager.Manage.Main.guide.value == 3 && killNum >= 5)
            {
                handTips.SetActive(true);

                CommonData cData = new CommonData();
                cData.intNum = 4;
                NetTool.Net.send(NetTool.Net.HeartbeatLocation, MesOpcode.UPDATA_GUIDANCE, cData);
            }
            else {
                handTips.SetActive(false);
            }
        }
        else
        {
            handTips.SetActive(false);
        }
        bg.DOKill();
        SoundManager.Manage.playEffect(3);

        bg.DOScaleX(soh ? 0.8f : 0.0f, 0.2f);
    }
    /// <summary>
    /// 更新玩家数据――――奖励池
    /// </summary>
    private void updataPlayerDataHandler_AwardPool(short opconde , ShowAwardPool awardPool)
    {
        // Updates with an unchanged kill count are ignored entirely, pool amount included, because
        // the text assignment sits inside this branch.
        if (killNum != awardPool.killTimes)
        {
            // Moving off a count of zero re-arms every band flag so the bands can trigger again.
            if (killNum == 0)
            {
                for (int i = 0; i < isFirstArray.Length; i++) isFirstArray[i] = true;
            }
            killNum = awardPool.killTimes;
            if (awardPool.killTimes < 5)
            {
                unfinished.gameObject.SetActive(true);
                finished.SetActive(false);

                updataProgres(awardPool.killTimes);
                bonuses_Ef.SetActive(false);
            }
            else
            {
                unfinished.gameObject.SetActive(false);
                finished.SetActive(true);
                // While the effect is off at the goal, a positive pool opens the panel and starts
                // the effect; a zero pool leaves it off.
                if (bonuses_Ef.activeSelf == false)
                {
                    if (awardPool.pool > 0)
                    {
                        StartCoroutine(AutoOpen());
                        bonuses_Ef.SetActive(true);
                    }
                    else {
                        bonuses_Ef.SetActive(false);
                    }
                }
                else {
                    // Example: pool 150000 with isFirstArray[1] still true clears that flag and
                    // opens the panel once, and a later 150000 update does nothing. The top band
                    // opens with no close timer.
                    if (awardPool.pool < 100000 && isFirstArray[0])
                    {
                        isFirstArray[0] = false;
                        StartCoroutine(AutoOpen());
                    }
                    else if(awardPool.pool >= 100000 &&  awardPool.pool < 200000 && isFirstArray[1])
                    {
                        isFirstArray[1] = false;
                        StartCoroutine(AutoOpen());
                    }
                    else if (awardPool.pool >= 200000 && awardPool.pool < 400000 && isFirstArray[2])
                    {
                        isFirstArray[2] = false;
                        StartCoroutine(AutoOpen());
                    }
                    else if (awardPool.pool >= 400000 && awardPool.pool < 1200000 && isFirstArray[3])
                    {
                        isFirstArray[3] = false;
                        StartCoroutine(AutoOpen());
                    }
                    else if (awardPool.pool >= 1200000 && isFirstArray[4])
                    {
                        isFirstArray[4] = false;
                        changeShoaState(true);
                    }
                }
                
            }

            bonusText.text = awardPool.pool + "";
        }
    }

    private int killNum = -1;

    private bool[] isFirstArray = null;
    /// <summary>
    /// 更新进度
    /// </summary>
    private void updataProgres(int money)
    {
        // Text reads like "3/5", and the bar is kills over 5 clamped to 0..1, so 3 kills gives
        // 0.6.
        bonusPercentText.text = string.Format("{0:D}/{1:D}", money, 5);

        float oldProgres = bonusPercent.size;
        bonusPercent.size = Mathf.Clamp01(money * 1.0f / 5);

        // An unchanged or growing bar opens the panel for 2 seconds; a shrinking bar does not.
        if (oldProgres <= bonusPercent.size)
        {
            StartCoroutine(AutoOpen(2f));
        }
    }

    /// <summary>
    /// 触发 - 活动详情
    /// </summary>
    private void btnCallBack_ShowWindow()
    {
        // Clearing alwaysShow lets the next AutoOpen close the panel on its timer.
        alwaysShow = false;
        WindowManage.Manage.createWindow<WBonus>(WindowID.Bonus, bonus =>
        {
            bonus.showBonuses();

        }, null, true);
    }
}
