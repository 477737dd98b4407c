/*
 * Runs the lottery wheel window: twelve prize items on a rotating Turn, a play button, and cost
 * and remaining-times labels. A play press sends a start request, and the reply's Param picks the
 * winning item. Update then spins the wheel frame by frame, eases it onto that item, marks the
 * item with the flicker and sends the receive request. isTurn is true from the start reply until
 * the spin ends; meanwhile it blocks new starts and keeps the window open on a close press.
 */
using System;
using com.galvolor.plat.model.show;
using com.hawk.model;
using UnityEngine;
using UnityEngine.UI;

public class WTurntable : GameWindow
{
    private const short VipLotteryStartCode = 5457;

    private const short VipLotteryReceiveCode = 5458;

    private const int TurnMaxNum = 12;

    private const int ButtonSound = 3;

    private RectTransform turn = null;

    private float nowAngle;
    private float targetAngle;
    private float speed;
    private float slow;

    private Text numText = null;


    private bool isTurn = false;

    private Text cost;

    private Transform flicker = null;

    private Transform newTm = null;

    private System.Action loginAction = null;
    void Update()
    {
        // A negative targetAngle marks the spinning state; reaching the target sets it to 0, which
        // stops the animation.
        if (targetAngle < 0)
        {
            nowAngle -= speed;
            // Speed grows by 0.1 per frame up to 8. Once nowAngle reaches slow, the last full
            // turn, it also loses 0.2 per frame down to 0.5, so the net change there is -0.1 per
            // frame.
            if (speed < 8)
            {
                speed += 0.1f;
                speed = Mathf.Min(speed, 8);
            }

            if (nowAngle <= slow)
            {
                speed -= 0.2f;
                speed = Mathf.Max(speed, 0.5f);
            }

            if (nowAngle <= targetAngle)
            {
                nowAngle = targetAngle;
                targetAngle = 0;
                flicker.gameObject.SetActive(true);

                flicker.SetParent(newTm.GetChild(0), false);
				NetTool.Net.send(SocketConnectTypes.Hall, VipLotteryReceiveCode);
                isTurn = false;
            }
            turn.localEulerAngles = new Vector3(0, 0, nowAngle);
        }

    }


    public override void init()
    {
        Button closeBut = this.transform.FindChild("Bg/CloseButton").GetComponent<Button>();
        closeBut.onClick.AddListener(this.CloseButtonOnclick);

        Button paly = this.transform.FindChild("Bg/Pointer").GetComponent<Button>();
        paly.onClick.AddListener(this.PlayButtonOnclick);

        turn = this.transform.FindChild("Bg/Turn") as RectTransform;
        numText = this.transform.FindChild("Bg/viptext/Text").GetComponent<Text>();

        cost = this.transform.FindChild("Bg/Pointer/bgColor/Cost").GetComponent<Text>();
        flicker = this.transform.FindChild("Bg/Light/Flicker").transform;
        CreateItem();

        PlayerDataManager.Manage.Main.UpdataLottery += this.UpdateMall;

        UpdateMall(0, PlayerDataManager.Manage.Main.Lottery);
        NetTool.Net.addMessageListener(VipLotteryStartCode, this.netCallBack_VipLotteryStart);

    }

    private void UpdateMall(Int16 opconde, ShowLottery lottery)
    {
        cost.text = lottery.vipGameMoney <= 0 ? "免费" : lottery.vipGameMoney + "";
        numText.text = "今日剩余次数 :" + lottery.vipTodayRemainTimes;
    }

    private void CreateItem()
    {
        RectTransform parentTm = this.transform.FindChild("Bg/Turn") as RectTransform;
        GameObject originObj = parentTm.GetChild(0).gameObject;
        for (int i = 1; i <= TurnMaxNum; i++)
        {
            GameObject tempObj = null;
            TurntableItem item = null;
            if (i == 1)
            {
                tempObj = originObj;
                item = tempObj.AddComponent<TurntableItem>();
            }
            else
            {
                tempObj = GameObject.Instantiate(originObj) as GameObject;
                item = tempObj.GetComponent<TurntableItem>();
            }
            tempObj.transform.SetParent(parentTm, false);
            // Each clone copies the angle the original had after the previous pass, and then the
            // original is turned on by 30. Child 0 ends at 360, which is 0, and child k at 30
            // times k, so item id i sits on child i - 1, which getAngle relies on.
            Vector3 curV = originObj.transform.localEulerAngles;
            curV.z = 30 * i;
            originObj.transform.localEulerAngles = curV;

            item.ShowData(DataManage.Manage.getTable<LotteryData>().getData(i));
        }

    }


    private void CloseButtonOnclick()
    {
        // loginAction runs on every close press, including during a spin, when the window itself
        // stays open.
        if (!isTurn)
            animationClose();

        if (loginAction != null)
            loginAction();
    }

    private void PlayButtonOnclick()
    {
		SoundManager.Manage.playEffect(ButtonSound);
        if (!isTurn)
        {
			NetTool.Net.send(SocketConnectTypes.Hall, VipLotteryStartCode);
        }
    }

    private float getAngle(int id)
    {
        // Item id n is read from child n - 1 and kept in newTm, so Update can put the flicker on
        // it when the spin ends.
        RectTransform targetTm = turn.GetChild(id - 1) as RectTransform;
        newTm = targetTm;
        return targetTm.localEulerAngles.z;
    }


    public void showTurn(System.Action action)
    {   
        
        animationShow();
        nowAngle = 0;
        turn.localEulerAngles = new Vector3(0, 0, nowAngle);
        flicker.gameObject.SetActive(false);
        flicker.SetParent(this.transform.FindChild("Light"), false);
        loginAction = action;
    }

    private void netCallBack_VipLotteryStart(NetPacket packet)
    {
        nowAngle = turn.localEulerAngles.z;
        speed = 0;
        // Random.Range with ints excludes the upper bound, so the wheel makes 5 to 7 full turns
        // before stopping. For example, 6 turns and an item at 90 give a targetAngle of -2250 and
        // a slow of -1890.
        int num = UnityEngine.Random.Range(5, 8);

        targetAngle = num * -360;
        targetAngle -= getAngle(packet.Param);
        slow = targetAngle + 360;
        isTurn = true;
    }

}
