/*
 * Shows a timed reward task banner with up to three fish goals, a prize amount and a countdown,
 * driven by task updates from PlayerDataManager. A new task id parses the goals, slides the banner
 * in and starts a once-per-second timer; each update then refreshes the goal counts.
 * REWARDTASK_RANKING gives cannons rank icons. REWARDTASK_END marks the winner's cannon with the
 * prize text, reports the result to FUIManage, hides the banner and clears the cannon titles eight
 * seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using show = com.galvolor.plat.model.show;
using hawk = com.hawk;

public class FRewardTask : MonoBehaviour
{
    private Image[] taskIconArray = null;
    private Text[] taskTextArray = null;
    private int rewardTaskId = 0;
    private string param = "";
    private int[] fishIdArray = null;
    private int[] taskVauleArray = null;
    private Text timer = null;
    private Text money = null;
    private Sprite[] rankIngIconArray = null;
    private Sprite[] endIconArray = null;
    private int[] cannonIdArray = null;
    private RectTransform rtm = null;
    private GameObject taskStart = null;
    private float endTime = 0f;
    private float remainingTime = 0f;

    void Awake()
    {
        rtm = transform as RectTransform;
        Transform center = transform.FindChild("Center");
        timer = transform.FindChild("Left/Time/Text").GetComponent<Text>();
        money = transform.FindChild("Left/Money/Text").GetComponent<Text>();
        taskStart = transform.FindChild("TaskOpen").gameObject;

        // Three goal slots sit under Center. One loop of four loads rank icons Fish_No_0 to 3, and
        // end icons Fish_RW_0 and 1 on its first two passes.
        taskIconArray = new Image[3];
        taskTextArray = new Text[3];
        rankIngIconArray = new Sprite[4];
        endIconArray = new Sprite[2];
        for (int i = 0; i < 4; i++)
        {
            if (i < 3)
            {
                taskIconArray[i] = center.GetChild(i).FindChild("Image").GetComponent<Image>();
                taskTextArray[i] = center.GetChild(i).FindChild("Text").GetComponent<Text>();
                if (i < 2) endIconArray[i] = ResourcesManage.Manage.loadAsset<Sprite>("Fish/UI/", "fish", string.Format("Fish_RW_{0:D}", i));
            }
            rankIngIconArray[i] = ResourcesManage.Manage.loadAsset<Sprite>("Fish/UI/", "fish", string.Format("Fish_No_{0:D}", i));
        }
        PlayerDataManager.Manage.Main.UpdataTasks += updataShowTasks;
        PlayerDataManager.Manage.Main.UpdataFish += UpdataPlayerData_fish;
        NetTool.Net.addMessageListener(MesOpcode.REWARDTASK_RANKING, netCallBack_Ranking);
        NetTool.Net.addMessageListener(MesOpcode.REWARDTASK_END, netCallBack_End);
    }

    void UpdataPlayerData_fish(short opconde, show.ShowFish fish)
    {
        float gglRatio = fish.scratchCardRatio * 0.01f;
        // scratchCardRatio is a percentage; at 100 or more the banner is hidden by zero scale
        // rather than deactivated.
        transform.localScale = (gglRatio >= 1)? Vector3.zero : Vector3.one;
    }

    void updataShowTasks(short opconde, show.ShowTasks tasks)
    {
        if (tasks.reward != null)
        {
            // The first takedActivity entry is the task id, and setup runs only when it changes.
            // netCallBack_End resets it to 0 so the same id can start again.
            if (!(rewardTaskId == tasks.reward.takedActivity[0]))
            {
                rewardTaskId = tasks.reward.takedActivity[0];
                // The nextId field is used as the countdown length in seconds, added to real time
                // below.
                var remainTime = DataManage.Manage.getTable<TaskData>().getData(tasks.reward.takedActivity[0]).nextId;
                TaskData taskData = DataManage.Manage.getTable<TaskData>().getData(tasks.reward.takedActivity[0]);
                money.text = "" + tasks.reward.activity;
                param = taskData.param;
                // param holds comma-separated fishId:target pairs. Example: 13:20,14:5 gives fish
                // 13 with target 20 and fish 14 with target 5. The loop follows the reply's task
                // count, so that count must not exceed the pairs or the three slots.
                string[] strArray = param.Split(',');
                fishIdArray = new int[strArray.Length];
                taskVauleArray = new int[strArray.Length];
                for (int i = 0; i < tasks.reward.task.Count; i++)
                {
                    string[] number = strArray[i].Split(':');
                    fishIdArray[i] = int.Parse(number[0]);
                    taskVauleArray[i] = int.Parse(number[1]);
                    taskIconArray[i].sprite = ResourcesManage.Manage.loadAsset<Sprite>("Windows/Fingerling/", "fingerling", string.Format("Finger_{0:D}", fishIdArray[i]));
                    taskIconArray[i].SetNativeSize();
                }
                // Stops any earlier timer and pending closeTaskStart, so only one setTimer
                // repeats.
                CancelInvoke();
                rtm.DOAnchorPosY(0, 1f);
                endTime = Time.realtimeSinceStartup + remainTime;
                InvokeRepeating("setTimer", 0, 1);
                taskStart.SetActive(true);
                Invoke("closeTaskStart", 1);
            }
            // Slots are matched to reply entries by fish id, so reply order does not matter. Text
            // turns green only when the count exactly equals the target; a count above it stays
            // white.
            for (int i = 0; i < tasks.reward.task.Count; i++)
            {
                for (int j = 0; j < tasks.reward.task.Count; j++)
                {
                    if (fishIdArray[i] == tasks.reward.task[j].id)
                    {
                        taskTextArray[i].text = tasks.reward.task[j].value + " / " + taskVauleArray[i];
                        if (tasks.reward.task[j].value.ToString() == taskVauleArray[i].ToString())
                        {
                            taskTextArray[i].color = Color.green;
                        }
                        else
                        {
                            taskTextArray[i].color = Color.white;
                        }
                        break;
                    }
                }
            }
        }
    }

    void closeTaskStart()
    {
        taskStart.SetActive(false);
    }

    void setTimer()
    {
        remainingTime = endTime - Time.realtimeSinceStartup;
        timer.color = (remainingTime < 60) ? Color.red : Color.white;
        // Values are truncated, not padded: 125.7 seconds shows 2:5, and under 60 the text turns
        // red. At zero the banner slides up, and the repeat continues until CancelInvoke.
        timer.text = (int)(remainingTime / 60) + ":" + (int)(remainingTime % 60);
        if (remainingTime <= 0)
        {
            rtm.DOAnchorPosY(110, 1f);
        }
    }

    void netCallBack_Ranking(NetPacket packet)
    {
        var commonData = packet.getBody<hawk.model.CommonData>();
        // The i-th id gets the i-th rank icon, so at most four ids fit the icon array.
        for (int i = 0; i < commonData.intNums.Count; i++)
        {
            FUIManage.Manage.getCannonById(commonData.intNums[i]).taskRanking(rankIngIconArray[i], null);
        }
    }

    void netCallBack_End(NetPacket packet)
    {
        var commonData = packet.getBody<hawk.model.CommonData>();
        cannonIdArray = new int[commonData.intNums.Count];
        for (int j = 0; j < commonData.intNums.Count; j++)
        {
            // intNum is the winner's id; when it is 0, no cannon gets the winning icon or prize
            // text.
            if (commonData.intNum!=0&&commonData.intNum == commonData.intNums[j])
            {
                FUIManage.Manage.getCannonById(commonData.intNums[j]).taskRanking(endIconArray[1], money.text);
            }
            else
            {
                FUIManage.Manage.getCannonById(commonData.intNums[j]).taskRanking(endIconArray[0], null);
            }
            cannonIdArray[j] = commonData.intNums[j];
        }
        // rewardEnd receives 0 when the local player won, 1 otherwise.
        int type = (PlayerDataManager.Manage.Main.id == commonData.intNum) ? 0 : 1;
        FUIManage.Manage.rewardEnd(type);
        rewardTaskId = 0;
        rtm.DOAnchorPosY(110, 1f);
        CancelInvoke();
        // hideTitle clears the titles of the ids saved in cannonIdArray, skipping cannons no
        // longer found.
        Invoke("hideTitle", 8);
    }

    void hideTitle()
    {
        for (int i = 0; i < cannonIdArray.Length; i++)
        {
            if (FUIManage.Manage.getCannonById(cannonIdArray[i]) != null)
            {
                FUIManage.Manage.getCannonById(cannonIdArray[i]).taskRanking(null, null);
            }
        }
    }
}
