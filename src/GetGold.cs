/* 拿钱的界面
 * 就是每天签到，抽奖，捕鱼宝箱，在线奖励
 * 
 */

using UnityEngine;
using UnityEngine.UI;
using packet = com.hawk.model;
using ModelShow = com.galvolor.plat.model.show;

/// <summary>
/// Drives a button's red-dot hint for the reward sources: daily check-in, lottery, the timed box,
/// login rewards, fishing and mall cards. Each source's handler turns its data into one flag in a
/// shared six-slot array, then calls setBoolArray. setBoolArray pushes that flag to the reward
/// window, if one is open, and shows the hint while any flag is set. Awake subscribes to
/// player-data events and a box network message, then calls every handler once with the current
/// data so the hint is right from the start. Clicking the button opens the reward window and hands
/// it the same flag array.
/// </summary>
public class GetGold : MonoBehaviour
{
    private GameObject hint = null;
    /// <summary>
    /// Slot order: 0 check-in, 1 lottery, 2 box, 3 login award, 4 fishing, 5 mall.
    /// </summary>
    private bool[] boolArray = null;
    private int hourTime = 0;
    /// <summary>
    /// Stays null until the reward window has been created; handlers then also update its per-slot
    /// hints.
    /// </summary>
    private WGather gather = null;

    private void Awake()
    {
        boolArray = new bool[6];

        Button btn = transform.GetComponent<Button>();
        // The window receives the live array, so flags set before it opened are already visible;
        // the login-award handler is also passed in.
        btn.onClick.AddListener(() =>
        {
            WindowManage.Manage.createWindow<WGather>(WindowID.Gather,
                (wGather) =>
                {
                    gather = wGather;
                    gather.showGather(boolArray, UpdataPlayerData_LoginAward);
                }, null, true);
        });
        hint = transform.FindChild("hint").gameObject;
        PlayerDataManager.Manage.Main.UpdataCheckin += UpdataPlayerData_Checkin;
        PlayerDataManager.Manage.Main.UpdataLottery += UpdataPlayerData_Lottery;
        PlayerDataManager.Manage.Main.UpdataFish += onFishUpdata;
        PlayerDataManager.Manage.Main.UpdataLoginAward += UpdataPlayerData_LoginAward;
        PlayerDataManager.Manage.Main.UpdataMall += UpdataPlayerData_Mall;

        // The box slot can be set here from the network and also by the login-award handler, which
        // recomputes it from the clock.
        NetTool.Net.addMessageListener(MesOpcode.NOWOPEN_BOX, UpdataPlayerData_Box);

        //开局初始化
        UpdataPlayerData_Checkin(0, PlayerDataManager.Manage.Main.checkin);
        // With the check-in call above, these seed all six slots from data already loaded, since
        // events only fire on later changes.
        UpdataPlayerData_Lottery(0, PlayerDataManager.Manage.Main.Lottery);
        onFishUpdata(0, PlayerDataManager.Manage.Main.Fish);
        UpdataPlayerData_LoginAward(0, PlayerDataManager.Manage.Main.loginaward);
        UpdataPlayerData_Mall(0, PlayerDataManager.Manage.Main.Mall);
    }

    private void OnDestroy()
    {
        // Manage may already be gone during teardown, so unsubscribing is skipped then.
        if (PlayerDataManager.Manage != null)
        {
            PlayerDataManager.Manage.Main.UpdataCheckin -= UpdataPlayerData_Checkin;
            PlayerDataManager.Manage.Main.UpdataLottery -= UpdataPlayerData_Lottery;

            PlayerDataManager.Manage.Main.UpdataFish -= onFishUpdata;
            PlayerDataManager.Manage.Main.UpdataLoginAward -= UpdataPlayerData_LoginAward;
            PlayerDataManager.Manage.Main.UpdataMall -= UpdataPlayerData_Mall;
        }
    }

    //玩家签到数据
    private void UpdataPlayerData_Checkin(short opconde, ModelShow.ShowCheckin checkin)
    {
        // A hint is shown while today's check-in is still open.
        boolArray[0] = !checkin.isTodayCheckin;
        setBoolArray(0);
    }

    private void UpdataPlayerData_Lottery(short opconde, ModelShow.ShowLottery lottery)
    {
        boolArray[1] = lottery.vipTodayRemainTimes > 0;
        setBoolArray(1);
    }

    //宝箱
    private void UpdataPlayerData_Box(NetPacket packet)
    {
        com.hawk.model.CommonData datas = packet.getBody<com.hawk.model.CommonData>();
        // Any non-null body counts as an openable box.
        boolArray[2] = datas != null;
        setBoolArray(2);
    }

    //连接奖励
    private void UpdataPlayerData_LoginAward(short opconde, ModelShow.ShowLoginAward loginAward)
    {
        //七天连陆
        if (loginAward.pastTimes >= 7)
        {
            //领取完七天奖励
            if (gather != null) gather.setSevenState();
        }
        else
        {
            // Slot 3 is only updated before seven days are reached; after that it keeps its last
            // value.
            boolArray[3] = loginAward.times > 0;
            setBoolArray(3);
        }
        //宝箱先清空
        System.DateTime dt = GameClock.Clock.getServerTime();
        // Box windows are 11–13 (box id 1), 17–19 (id 2) and 22–24 (id 3); outside them the box
        // flag stays false.
        hourTime = dt.Hour;
        boolArray[2] = false;
        if (hourTime >= 11 && hourTime < 13)
        {
            if (loginAward.recvBoxIdList.Count == 0)
            {
                boolArray[2] = true;
            }
            else
            {
                // The box starts as available and is cleared if its id was already received, e.g.
                // at 17:30 with recvBoxIdList [1] the flag stays true.
                boolArray[2] = true;
                for (int i = 0; i < loginAward.recvBoxIdList.Count; i++)
                {
                    if (loginAward.recvBoxIdList[i] == 1)
                    {
                        boolArray[2] = false;
                        break;
                    }
                }
            }
        }
        //下午
        else if (hourTime >= 17 && hourTime < 19)
        {
            if (loginAward.recvBoxIdList.Count == 0)
            {
                boolArray[2] = true;
            }
            else
            {
                boolArray[2] = true;
                for (int i = 0; i < loginAward.recvBoxIdList.Count; i++)
                {
                    if (loginAward.recvBoxIdList[i] == 2)
                    {
                        boolArray[2] = false;
                        break;
                    }
                }
            }
        }
        //晚上
        else if (hourTime >= 22 && hourTime < 24)
        {
            if (loginAward.recvBoxIdList.Count == 0)
            {
                boolArray[2] = true;
            }
            else
            {
                boolArray[2] = true;
                for (int i = 0; i < loginAward.recvBoxIdList.Count; i++)
                {
                    if (loginAward.recvBoxIdList[i] == 3)
                    {
                        boolArray[2] = false;
                        break;
                    }
                }
            }
        }
        setBoolArray(2);
    }

    //捕鱼
    private void onFishUpdata(short opconde, ModelShow.ShowFish fish)
    {
        boolArray[4] = fish.almsableTime > 0;
        setBoolArray(4);
    }

    private void UpdataPlayerData_Mall(short opconde, ModelShow.ShowMall mall)
    {
        // Counts claimable mall rewards: a week card whose num is 1, plus the supreme card flag.
        int num = 0;
        if (mall.weekCard != null)
            if (mall.weekCard.num == 1)
                num++;
        if (mall.supremeCardRecv)
            num++;
        boolArray[5] = num > 0;
        setBoolArray(5);
    }

    /// <summary>
    /// Example: flags [false, true, false, …] keep the hint on even after slot 0 turns false.
    /// </summary>
    private void setBoolArray(int index)
    {
        if (gather != null) gather.setHint(index, boolArray[index]);
        for (int i = 0; i < boolArray.Length; i++)
        {
            if (boolArray[i])
            {
                hint.SetActive(true);
                return;
            }
        }
        hint.SetActive(false);
    }
}
