/*
 * Runs the task window: a daily or weekly activity bar with four reward boxes, above a scrolling
 * list of TaskItem rows. init wires the widgets once and turns the list's first child into the row
 * template. showTask subscribes updataShowTasks to the player's task updates, and
 * btnCallBack_Close removes that subscription. updataShowTasks redraws everything for
 * currentShowType, which the meiri and meizhou toggles switch. Box clicks go to
 * onActiveBoxValueChange, which sends a claim only when enough activity has been earned.
 */
using System;
using System.Collections.Generic;
using com.galvolor.plat.model.show;
using com.hawk.model;
using UnityEngine;
using UnityEngine.UI;

public class WTask : GameWindow
{
	private const int DayType = 2;

	private const int WeekType = 3;

	private const int DayActivityBase = 201;

	private const int WeekActivityBase = 301;

	private const short TakeTaskActivityAwardCode = 5682;

	private const int ButtonSound = 3;

	private Text activeNum = null;

	private Scrollbar activePercent = null;
	/// <summary>
	/// 活跃度宝箱数组
	/// </summary>
	private ToggleImage[] boxArray = null;

	private Toggle meiri = null;

	private GameObject[] lightArray = null;

	private int currentShowType = DayType;


	private RectTransform taskContent = null;


	public override void init()
    {
        Button closeBtn = this.transform.FindChild("bg/Close").GetComponent<Button>();
        closeBtn.onClick.AddListener(this.btnCallBack_Close);
		activeNum = this.transform.FindChild ("bg/content/bg/Active/label/num").GetComponent<Text> ();
		activePercent = this.transform.FindChild ("bg/content/bg/Active/Scrollbar").GetComponent<Scrollbar> ();
		// Four boxes are expected under Box, named Box0 to Box3, and each box's Guangxiao child
		// serves as its light.
		boxArray = new ToggleImage[4];
        lightArray = new GameObject[4];
        for (int i = 0; i < boxArray.Length; i++)
        {
			boxArray[i] = activePercent.transform.FindChild("Box/Box" + i).GetComponent<ToggleImage>();
            lightArray[i] = boxArray[i].transform.FindChild("Guangxiao").gameObject;
            this.addBoxListener(i);
        }
        taskContent = this.transform.FindChild("bg/content/bg/Scroll View/Viewport/Content") as RectTransform;
        GameObject taskItemObj = taskContent.GetChild(0).gameObject;
        // Only the first row gets TaskItem added here; rows cloned from it later carry the
        // component with them.
        taskItemObj.AddComponent<TaskItem>();
        meiri = this.transform.FindChild("bg/content/bg/Label/meiri").GetComponent<Toggle>();
        meiri.onValueChanged.AddListener(delegate (bool arg0)
        {
            if (arg0)
            {
                this.currentShowType = DayType;
                this.updataShowTasks(0, PlayerDataManager.Manage.Main.Tasks);
            }
        });
        Toggle meizhou = this.transform.FindChild("bg/content/bg/Label/meizhou").GetComponent<Toggle>();
        meizhou.onValueChanged.AddListener(delegate (bool arg0)
        {
            if (arg0)
            {
                this.currentShowType = WeekType;
                this.updataShowTasks(0, PlayerDataManager.Manage.Main.Tasks);
            }
        });

        meiri.isOn = true;
        this.updataShowTasks(0, PlayerDataManager.Manage.Main.Tasks);
    }


    public void showTask()
    {
        this.animationShow();
        // Subscribing here and unsubscribing in btnCallBack_Close keeps the handler from being
        // added twice across show and close cycles, as long as each show is matched by a close.
        PlayerDataManager.Manage.Main.UpdataTasks += this.updataShowTasks;
		meiri.isOn = true;
        this.updataShowTasks(0, PlayerDataManager.Manage.Main.Tasks);
        this.StartCoroutine(this.allowSlide());

    }
    /// <summary>
    /// Waits one second after showTask before switching the list to elastic scrolling; until then
    /// the list keeps the movement type set on the prefab.
    /// </summary>
    System.Collections.IEnumerator allowSlide()
    {
        yield return new WaitForSeconds(1f);
        ScrollRect sr = this.transform.FindChild("bg/content/bg/Scroll View").GetComponent<ScrollRect>();
        sr.movementType = ScrollRect.MovementType.Elastic;
    }

    public void close()
    {
        this.btnCallBack_Close();
    }

    private void btnCallBack_Close()
    {
        PlayerDataManager.Manage.Main.UpdataTasks -= this.updataShowTasks;
        this.animationClose();
    }


    private void updataShowTasks(Int16 opconde, ShowTasks tasks ) {
		ShowTaskType task = null;
        // tType is the id of the first box for the shown period, and a box index plus tType gives
        // that box's id.
        Int32 tType = DayActivityBase;
        if (currentShowType == DayType)
        {
            task = tasks.day;
            tType = DayActivityBase;
        }
		else if (currentShowType == WeekType)
        {
            task = tasks.week;
            tType = WeekActivityBase;
		}
    	else
        {
            return;
        }

		//最上面的活跃度
		activeNum.text = ""+task.activity;
		// Activity is shown against 120, and Scrollbar clamps size to 0..1. So 60 gives 0.5 and
		// lights the first two boxes, and only 120 or more fills the bar and lights the last one.
		activePercent.size = task.activity * 1.0f/120;
		

        //activity   120  顶部活跃度，宝箱
		for (int i = 0; i < boxArray.Length; i++) {
			boxArray[i].interactable = true;
			boxArray[i].isOn = false;
            lightArray[i].SetActive(false);
		}
        if (activePercent.size >= 0.25f)
        {
            lightArray[0].SetActive(true);
        }
        if (activePercent.size >= 0.5f)
        {
            lightArray[1].SetActive(true);
        }
        if (activePercent.size >= 0.75f)
        {
            lightArray[2].SetActive(true);
        }
        if (activePercent.size == 1)
        {
            lightArray[3].SetActive(true);
        }
		for (int i = 0; i < task.takedActivity.Count; i++)
		{
			// Claimed ids are turned back into box indexes: with base 201, a claimed 203 marks box
			// 2 as taken, disables it and turns its light off.
			int bId = task.takedActivity[i] - tType;
			boxArray[bId].interactable = false;
			boxArray[bId].isOn = true;
            lightArray[bId].SetActive(false);
		}

		//task list
        GameObject taskItemObj = taskContent.GetChild(0).gameObject;
        // Loops over whichever is larger, tasks or existing rows. Existing rows are reused,
        // missing ones are cloned from row 0, and surplus rows are hidden.
        int taskChildCount = Mathf.Max(task.task.Count, taskContent.childCount);
        
        for (int i = 0; i < taskChildCount; i++)
        {
            TaskItem ti = null;
            if (i < task.task.Count)
            {
                GameObject obj = null;
                if (i < taskContent.childCount)
                {
                    obj = taskContent.GetChild(i).gameObject;
                }
                else {
                    obj = GameObject.Instantiate(taskItemObj);
                }
                ti = obj.GetComponent<TaskItem>();
                obj.transform.SetParent(taskContent, false);

                ti.setData(task.task[i], this.btnCallBack_Close);
                obj.SetActive(true);
            }
            else
            {
                taskContent.GetChild(i).gameObject.SetActive(false);
            }
           
        }
        Vector2 size = taskContent.sizeDelta;
        // Content height is 110 per task, so 7 tasks give 770, and hidden rows add no scroll
        // space.
        size.y = 110 * task.task.Count;
        taskContent.sizeDelta = size;
	}

	private void addBoxListener(int index){
		boxArray [index].aotuChangeState = false;
		boxArray [index].onClick.AddListener (() => {
			onActiveBoxValueChange(index);
		});
	}

    void onActiveBoxValueChange(int index)
    {
		SoundManager.Manage.playEffect(ButtonSound);
		ShowTaskType task = null;
        Int32 tType = DayActivityBase;
        if (currentShowType == DayType)
        {
            task = PlayerDataManager.Manage.Main.Tasks.day;
            tType = DayActivityBase;
        }
        else if (currentShowType == WeekType)
        {
            task = PlayerDataManager.Manage.Main.Tasks.week;
            tType = WeekActivityBase;
        }
		// Box index i needs (i + 1) * 30 activity, which gives 30, 60, 90 and 120, the same
		// quarters the lights use. For example, box 1 with 45 activity shows tip 68 and its toggle
		// is reset.
		if (task.activity >= (index + 1 )* 30) {
			CommonData sendData = new CommonData ();
			// The claim sends tType + index, for example 302 for weekly box 1.
			sendData.intNum = (tType + index);
			NetTool.Net.send<CommonData> (SocketConnectTypes.Hall, TakeTaskActivityAwardCode, sendData);
		} else {
			NotifyManage.Manage.notifyTips(68 ,null,null);
			boxArray[index].isOn = false;
			return;
		}
    }





}
