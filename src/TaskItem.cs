/*
 * Fills one row of the task list from a server task record and its TaskData table entry, and
 * handles the row's two buttons. setData looks up the child widgets and wires the buttons on its
 * first call only. It then sets the icon, name, daily or weekly marker, progress bar, first award
 * and activity points, and picks which button to show. btnCallBack_GetAward asks the hall server
 * to pay out the task. btnCallBack_GoFinish opens a window or redirect chosen by the task's funcId
 * and then runs the callback passed to setData. Both handlers read taskData, so setData must run
 * before either button can act.
 */
using System;
using com.galvolor.plat.model.show;
using com.hawk.model;
using UnityEngine;
using UnityEngine.UI;

public class TaskItem : MonoBehaviour
{
    private const int TaskIconAssetId = 10012;

    private const int DayType = 2;

    private const int WeekType = 3;

    private const int StageLimitTimeFunc = 5120;

    private const int TaskCloseSound = 1001;

    private const short TakeTaskCode = 5681;

    private Image iconImage = null;

    private Text describe = null;

    private Scrollbar percent = null;

    private Text percentNum = null;


    private Image awardIcon = null;

    private Text awardNum = null;

    private Text activeNum = null;

    private Button getAward = null;

    private Button goFinish = null;


    private TaskData taskData = null;

    private CallBack.CallBack_Void callBack = null;

	private GameObject rihuoyue = null;

	private GameObject zhouhuoyue = null;
    public void setData(ShowTask task,CallBack.CallBack_Void _callBack)
    {
        // iconImage serves as the first-call flag, so reusing the row for another task does not
        // add the button listeners a second time.
        if (iconImage == null)
        {
            iconImage = this.transform.FindChild("icon").GetComponent<Image>();
            describe = this.transform.FindChild("describe").GetComponent<Text>();
            percent = this.transform.FindChild("Scrollbar").GetComponent<Scrollbar>();
            percentNum = this.transform.FindChild("Scrollbar/Text").GetComponent<Text>();

            awardIcon = this.transform.FindChild("awardIcon").GetComponent<Image>();
            awardNum = this.transform.FindChild("awardNum").GetComponent<Text>();
            activeNum = this.transform.FindChild("active").GetComponent<Text>();

            getAward = this.transform.FindChild("getAward").GetComponent<Button>();
            getAward.onClick.AddListener(this.btnCallBack_GetAward);

            goFinish = this.transform.FindChild("goFinish").GetComponent<Button>();
            goFinish.onClick.AddListener(this.btnCallBack_GoFinish);

			rihuoyue = this.transform.FindChild ("Ri").gameObject;
			zhouhuoyue= this.transform.FindChild ("Zhou").gameObject;
        }
        this.callBack = _callBack;
        // The TaskData entry is looked up by the server task id, and every display field and the
        // funcId used by the buttons come from it.
        taskData = DataManage.Manage.getTable<TaskData>().getData(task.id);

        AssetsInfo info = DataManage.Manage.getTable<AssetsInfo>().getData(TaskIconAssetId);
        string spriteCode = String.Format("Task_icon{0:D}", taskData.IconId);
        iconImage.sprite = ResourcesManage.Manage.loadAsset<Sprite>(info.assetPath, info.assetBundle, spriteCode);
        iconImage.SetNativeSize();       
        describe.text = taskData.name;
	
		// Only DayType and WeekType switch the rihuoyue and zhouhuoyue markers; any other type
		// leaves them as they were.
		if (taskData.type == DayType) {
			rihuoyue.SetActive (true);
			zhouhuoyue.SetActive (false);
		}
		if (taskData.type == WeekType) {
			rihuoyue.SetActive (false);
			zhouhuoyue.SetActive (true);
		}
        long tValue = task.value;
        int tTarget = taskData.getTaskTarget;
        // For funcId StageLimitTimeFunc, both value and target are divided by 60000 with integer
        // division before display, so 180000 of 600000 shows as 3/10 with a bar of 0.3.
        if (taskData.funcId == StageLimitTimeFunc)
        {
            tValue /= 60000;
            tTarget /= 60000;
        }

        percent.size = tValue * 1.0f / tTarget;

        percentNum.text = String.Format("{0:D}/{1:D}", tValue, tTarget);


        // award holds comma-separated id:count pairs, and only the first pair is shown; for
        // "7:50,9:3" the icon is item 7 and the label reads X50.
        String[] tempAward = taskData.award.Split(',');
        String[] tempReward = tempAward[0].Split(':');
        Int32 itemId = Int32.Parse(tempReward[0]);
        awardIcon.sprite = GameTools.loadItemRes(itemId);
        awardNum.text = "X" + tempReward[1];

        activeNum.text = "+ " + taskData.activity;


        // An already received task hides both buttons, and an unfinished one shows goFinish. A
        // finished one, with value at or above target compared after any scaling, shows getAward.
        if( task.isRecv )
        {
            getAward.transform.gameObject.SetActive(false);
            goFinish.transform.gameObject.SetActive(false);
        }
        else if(tValue < tTarget)
        {
            getAward.transform.gameObject.SetActive(false);
            goFinish.transform.gameObject.SetActive(true);
        }
        else if(tValue >= tTarget)
        {
            getAward.transform.gameObject.SetActive(true);
            goFinish.transform.gameObject.SetActive(false);
        }

    }

    void btnCallBack_GetAward()
    {
		// Only the task id is sent under TakeTaskCode; the row itself is left as it is until
		// setData runs again.
		SoundManager.Manage.playEffect(TaskCloseSound);
        CommonData sendData = new CommonData();
        sendData.intNum = taskData.id;
        NetTool.Net.send<CommonData>(SocketConnectTypes.Hall, TakeTaskCode, sendData);
    }

    void btnCallBack_GoFinish()
    {
        // Each recognised funcId opens its own window or redirect; an unlisted funcId opens
        // nothing, but the callback below still runs.
        if (taskData.funcId == 5920)
        {
            WindowManage.Manage.createWindow<WCheckin>(WindowID.Checkin, delegate (WCheckin wCheckin)
            {
                wCheckin.showCheckin(null);
            });
        }
        else if (taskData.funcId == 6434 || taskData.funcId == 6441)
        {
            WindowManage.Manage.createWindow<WArena>(WindowID.Arena, delegate (WArena wArena)
            {
                wArena.show(null);
            });
        }
        else if (taskData.funcId == 4612 || taskData.funcId == 6410 ||
            taskData.funcId == 6412 || taskData.funcId == 6433)
        {
            CommonData cd = new CommonData();
            cd.intNums.Add(6400);
            RedirFuncManage.Manage.callRedirFunction(4641, cd);
        }
        else if (taskData.funcId == 1002)
        {
            WindowManage.Manage.createWindow<WMall>(WindowID.Mall, delegate (WMall wMall)
            {
                wMall.showMall(3);
            });
        }
        else if (taskData.funcId == 5156)
        {
            WindowManage.Manage.createWindow<WMonthCard>(WindowID.MonthCard, delegate (WMonthCard wMonthCard)
            {
                wMonthCard.showMonthCard();
            });
        }

        // WTask passes its own close handler here, so jumping to another screen also closes the
        // task window.
        if (this.callBack != null) this.callBack();
    }


}
