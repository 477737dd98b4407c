/*
 * Drives the arena task banner, showing the current task's fish icon, progress and reward. On
 * reaching the target it plays an effect and, three seconds later, claims the reward by sending
 * TASKS_GET_TASK. After task 1018 is claimed, the banner can swap to a ranking entry with the
 * player's score. This happens only when ARENA_TMPL_ID is neither ARENA_1001 nor ARENA_1023 and
 * the FishRanking permission is 1. Fish updates from PlayerDataManager fill a scratch card bar.
 * When the bar is full, the banner content is replaced by a bouncing scratch card button, and
 * closing that window restores the content and empties the bar.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using show = com.galvolor.plat.model.show;
using hawk = com.hawk;
public class FNewbieTask : MonoBehaviour
{
    private Image icon = null;
    private Text describe = null;
    private Text percent = null;
    private Image awardIcon = null;
    private Text awardText = null;
    private GameObject accomplish = null;
    private TaskData taskData = null;
    private GameObject eff = null;
    private RectTransform recTm = null;
    private int taskId = 0;
    private GameObject taskGo = null;
    private GameObject rangKingGo = null;
    private Text jf = null;
    private GameObject rankHint = null;
    private bool isaccomplish = false;
    private Image gglbar = null;
    private GameObject ggl = null;
    private GameObject content = null;
    /// <summary>
    /// Chosen once, from the arena id when the component is created: ARENA_1024 gets a weekly score
    /// label, other arenas a plain score label.
    /// </summary>
    private string jfString = (GameData.ARENA_TMPL_ID == GameData.ARENA_1024) ? "本周积分:" : "我的积分:";

    void Awake()
    {
        recTm = transform as RectTransform;
        content = transform.FindChild("Content").gameObject;
        eff = content.transform.FindChild("Eff").gameObject;
        taskGo = content.transform.FindChild("Task").gameObject;
        icon = taskGo.transform.FindChild("Center/Icon").GetComponent<Image>();
        describe = taskGo.transform.FindChild("Center/Describe").GetComponent<Text>();
        percent = taskGo.transform.FindChild("Center/Percent").GetComponent<Text>();
        awardIcon = taskGo.transform.FindChild("Center/AwardIcon").GetComponent<Image>();
        awardText = taskGo.transform.FindChild("Center/AwardText").GetComponent<Text>();
        accomplish = taskGo.transform.FindChild("Accomplish").gameObject;
        rangKingGo = content.transform.FindChild("Ranking").gameObject;
        Button showRankingBtn = rangKingGo.GetComponent<Button>();
        showRankingBtn.onClick.AddListener(() =>
        {
            if (GameData.ARENA_TMPL_ID == GameData.ARENA_1024)
            {
                WindowManage.Manage.createWindow<WDTRanking>(WindowID.DTRanking, (wDTRanking) => { wDTRanking.showRanking(); });
            }
            else {
                WindowManage.Manage.createWindow<WGameRanking>(WindowID.GameRanking, (gameRanking) => { gameRanking.showGameRanking(GameData.ARENA_TMPL_ID); });
            }
        });
        jf = rangKingGo.transform.FindChild("JF/Text").GetComponent<Text>();
        rankHint = rangKingGo.transform.FindChild("Image").gameObject;
        GameObject progress = rangKingGo.transform.FindChild("Progress").gameObject;
        // In ARENA_1024 the progress bar and rank hint stay hidden, and the ranking button opens
        // DTRanking instead of the game ranking.
        progress.SetActive(GameData.ARENA_TMPL_ID != GameData.ARENA_1024);
        rankHint.SetActive(GameData.ARENA_TMPL_ID != GameData.ARENA_1024);
        gglbar = progress.transform.FindChild("Bar").GetComponent<Image>();
        // The ranking entry starts hidden; only showRankingEntrance reveals it.
        rangKingGo.SetActive(false);
        ggl = transform.FindChild("GuaGuaLe").gameObject;
        Button gglBtn = ggl.GetComponent<Button>();
        gglBtn.onClick.AddListener(() =>
        {
            WindowManage.Manage.createWindow<WGuaGuaLe>(WindowID.GuaGuaLe, (gGl) => {
                gGl.gGLShow(
                    () =>
                    {
                        ggl.SetActive(false);
                        content.SetActive(true);
                        gglbar.fillAmount = 0;
                    }
                    );
            });
        });

        // JellyAnimation is added at runtime to the scratch card object's first child, so that
        // child must exist.
        JellyAnimation bouce = ggl.transform.GetChild(0).gameObject.AddComponent<JellyAnimation>();
        bouce.deformationCoefficient = 0.5f;
        bouce.timeCoefficient = 1.5f;
        ggl.SetActive(false);

        // From here on, main player fish updates refresh the score text and scratch card bar.
        PlayerDataManager.Manage.Main.UpdataFish += UpdataPlayerData_fish;
    }

    /// <summary>
    /// Reached only through Invoke by name from showTask, so the method name must match that
    /// string. The banner animation runs right after sending, without waiting for a reply.
    /// </summary>
    void btnCallBack_GetAward()
    {
        SoundManager.Manage.playEffect(1001);
        var commonData = new hawk.model.CommonData();
        commonData.intNum = taskData.id;
        NetTool.Net.send<hawk.model.CommonData>(SocketConnectTypes.Game, MesOpcode.TASKS_GET_TASK, commonData);
        {
            //新手任务通关,其他情况下满足显阶过关显示排行入口。
            if (taskData.id == 1018 && GameData.ARENA_TMPL_ID!= GameData.ARENA_1001&& GameData.ARENA_TMPL_ID != GameData.ARENA_1023 && ChannelPermission.Manage.getPermission("FishRanking") == 1)
            {
                // The banner rises to y 100 and then returns to -40 over two seconds, while
                // showRankingEntrance swaps in the ranking view at once.
                Sequence sequence = DOTween.Sequence();
                sequence.Append(recTm.DOAnchorPosY(100, 0.5f));
                sequence.Append(recTm.DOAnchorPosY(-40, 2f));
                showRankingEntrance();
            }
            else
            {
                // Otherwise the banner slides up to y 100, staying out of view until showTask
                // brings in the next task with a tween back to -40.
                recTm.DOAnchorPosY(100, 0.5f);
                eff.SetActive(false);
            }
        }
    }

    public void showTask(show.ShowTask task)
    {

        // Icon, reward and name are rebuilt only when the task id changes; the progress text below
        // is refreshed on every call.
        if (taskId != task.id)
        {
            taskId = task.id;
            accomplish.SetActive(false);
            eff.SetActive(false);
            recTm.DOAnchorPosY(-40, 2f);
            taskData = DataManage.Manage.getTable<TaskData>().getData(task.id);
            string msg = string.Format("Fish_{0:s}", taskData.icon);
            icon.sprite = ResourcesManage.Manage.loadAsset<Sprite>("Fish/UI/", "fish", msg);
            icon.SetNativeSize();
            // award is read as itemId:count, and the item id is also the icon sprite name. For the
            // Yuan item the count is multiplied by 0.02, so 250 shows ×5元.
            string[] awardMsg = taskData.award.Split(':');
            awardIcon.sprite = ResourcesManage.Manage.loadAsset<Sprite>("Icon/", "icon", awardMsg[0]);
            awardIcon.SetNativeSize();
            if (int.Parse(awardMsg[0]) == (int)ItemIDType.Yuan)
            {
                awardText.text = "×" + (float)((int.Parse(awardMsg[1])) * 0.02) + "元";
            }
            else {
                awardText.text ="×"+ awardMsg[1];
            }
            
                describe.text = taskData.name;
            isaccomplish = false;
        }
        // The number after the first underscore in icon is the fish id. For example, an icon
        // ending in _14 gives fish 14 and cannon prompt 1.
        string[] idArray = taskData.icon.Split('_');
        int fishId = int.Parse(idArray[1]);
        int goId = -1;
        percent.text = string.Format("{0:D}/{1:D}", task.value, taskData.getTaskTarget);
        // isaccomplish lets the completion branch run once per task even if later updates still
        // meet the target. It resets when a new task id arrives.
        if (task.value >= taskData.getTaskTarget && !isaccomplish)
        {
            isaccomplish = true;
            accomplish.SetActive(true);
            //播放烟花特效
            eff.SetActive(true);
            Invoke("btnCallBack_GetAward", 3f);
            // All five skill prompts are hidden once the task completes.
            for (int i = 0; i < 5; i++)
            {
                FSkillManage.prompt[i].gameObject.SetActive(false);
            }
        }
        else
        {
            //炮台提示
            switch (fishId)
            {
                case 13:
                    goId = 0;
                    if (isgo01)
                    {
                        isgo01 = false;
                        FSkillManage.prompt[goId].gameObject.SetActive(true);
                    }
                    break;
                case 14:
                    goId = 1;
                    if (isgo02)
                    {
                        isgo02 = false;
                        FSkillManage.prompt[goId].gameObject.SetActive(true);
                    }
                    break;
                case 15:
                    goId = 2;
                    if (isgo03)
                    {
                        isgo03 = false;
                        FSkillManage.prompt[goId].gameObject.SetActive(true);
                    }
                    break;
            }
        }
    }

    public void showRankingEntrance()
    {
        // Deactivating taskGo here makes this body run at most once.
        if (taskGo.activeSelf)
        {
            rangKingGo.SetActive(true);
            taskGo.SetActive(false);
            eff.SetActive(false);
            recTm.anchoredPosition = new Vector2(0, -40f);
            // The rank hint hides after five seconds. The direct call with opcode 0 fills the
            // score text without waiting for a fish update.
            Invoke("hideRankHint", 5);
            //第一次拿到数据
            UpdataPlayerData_fish(0, PlayerDataManager.Manage.Main.Fish);
        }
    }

    void hideRankHint()
    {
        rankHint.SetActive(false);
    }

    bool isgo01 = true;
    bool isgo02 = true;
    bool isgo03 = true;
    void UpdataPlayerData_fish(short opconde, show.ShowFish fish)
    {

        jf.text = string.Format("{0:G}{1:D}", jfString, fish.score);
        // scratchCardRatio is a percentage: 45 gives fill 0.45, and 100 or more clamps to 1. At 1
        // the content is replaced by the scratch card button, whether or not the ranking view is
        // showing.
        float gglRatio = fish.scratchCardRatio * 0.01f;
        gglbar.fillAmount = Mathf.Clamp01(gglRatio);
        if (gglbar.fillAmount == 1)
        {
            ggl.SetActive(true);
            content.SetActive(false);
        }
        else
        {
            content.SetActive(true);
            ggl.SetActive(false);
        }
    }
}
