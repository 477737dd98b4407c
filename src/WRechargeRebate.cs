/*
 * Runs a window with a left toggle list and two panes. The first toggle shows the recharge rebate
 * task rows, and each downloaded activity gets a toggle that shows its picture, text and an
 * optional go button. init finds the widgets, downloads the activity JSON through the file cache,
 * builds the activity toggles in the callback, and subscribes updataShowTasks to task updates.
 * Rebate rows are built on the first selection and paired by position with tasks sorted by id. The
 * static isWei flag is shared with RechargeRebateItem.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using com.hawk.model;
using System.Collections.Generic;
using com.galvolor.plat.model.show;
using LitJson;
public class WRechargeRebate : GameWindow {
    /// <summary>
    /// True lets the next not-reached row show its remaining amount; RechargeRebateItem clears it
    /// after one row and sets it again on a claim.
    /// </summary>
    public static bool isWei = true;
    private Button closeBtn = null;
    private Toggle tg = null;
    private RectTransform content = null;
    /// <summary>
    /// Number of rebate rows built, used to size the scroll content; it is only ever incremented.
    /// </summary>
    private int haveRebate=0;
    private List<TaskData> rebate = null;
    private RechargeRebateItem[] itemArray = null;
    private GameObject over = null;
    private Transform left = null;
    List<WActivityNewData> picture = null;
    private Image centerImage = null;
    private Button gobtn = null;
    private Text text = null;
    private Toggle[] item = null;
    private GameObject black = null;
    /// <summary>
    /// Index into picture of the activity currently shown, read by the go button.
    /// </summary>
    private int toggleId = 0;
    private GameObject content1 = null;
    private GameObject content2 = null;
    private RectTransform contentAct = null;
    /// <summary>
    /// Inits the close button.
    /// </summary>
    public override void init()
    {
        closeBtn = transform.FindChild("bg/top/close").GetComponent<Button>();
        closeBtn.onClick.AddListener(btnCallBack_close);

        over = transform.FindChild("bg/Content/display/over").gameObject;

        gobtn = transform.FindChild("bg/Center/GoBtn").GetComponent<Button>();
        gobtn.onClick.AddListener(btnCallBack_gobtn);
        content1 = transform.FindChild("bg/Content").gameObject;
        content2=transform.FindChild("bg/Center").gameObject;

        left = transform.FindChild("bg/GameObject/Scroll View/Viewport/Left/TgGroup");
        contentAct = transform.FindChild("bg/GameObject/Scroll View/Viewport/Left") as RectTransform;
        centerImage = transform.FindChild("bg/Center/RawImage").GetComponent<Image>();
        black = transform.FindChild("bg/Center/RawImage/Image").gameObject;
        text = transform.FindChild("bg/Center/wenben/Scroll View/Viewport/Content/Text").GetComponent<Text>();
        GameObject actGo = null;
        // The callback runs after the activity list loads, so picture and the activity toggles do
        // not exist until then.
        FileCacheManage.Manage.loadFromCacheOrDownload(GameData.FILEURL_ACTIVITY, GameData.VERSION_ACTIVITY, (www) =>
        {
            picture = JsonMapper.ToObject<List<WActivityNewData>>(www.text);
            if (picture.Count > 0)
            {
                for (int i = 0; i < picture.Count; i++)
                {
                    // Child 1 of the toggle group is the template: the first activity reuses it
                    // and is displayed at once, while the others are copies switched off.
                    if (i == 0)
                    {
                        actGo = left.GetChild(i + 1).gameObject;
                        setText(picture[i].activityText);
                        FileCacheManage.Manage.loadFromCacheOrDownload(picture[i].activityPath, 1, (xxx) =>
                        {
                            Texture2D tt = xxx.texture;
                            Sprite sprite = Sprite.Create(tt, new Rect(0, 0, tt.width, tt.height), new Vector2(0.5f, 0.5f));
                            centerImage.sprite = sprite;
                            centerImage.SetNativeSize();
                        });
                        black.SetActive(false);
                    }
                    else
                    {
                        actGo = Instantiate(left.GetChild(1).gameObject);
                        actGo.GetComponent<Toggle>().isOn = false;
                    }
                    // The list area grows by 80 units per activity, for example 240 for three.
                    contentAct.sizeDelta = new Vector2(0, 80 * (i+1));
                    actGo.transform.SetParent(left, false);
                    actGo.transform.FindChild("Text").GetComponent<Text>().text = picture[i].activityName;
                    item=new Toggle[left.childCount];
                    // Only j equal to i matches, so each pass wires the toggle at child i+1, the
                    // one just placed, to btnCallBack_toggle.
                    for (int j = 0; j < left.childCount - 1; j++)
                    {
                        if (i == j)
                        {
                            item[i] = left.GetChild(j + 1).GetComponent<Toggle>();
                            item[i].onValueChanged.AddListener((arg0) =>
                            {
                                if (arg0) { btnCallBack_toggle(j-1); }
                            });
                        }
                    }
                }
            }
            else {
                // With an empty list, the template toggle is hidden so no blank entry shows.
                left.GetChild(1).gameObject.SetActive(false);
            }
        });
        content = transform.FindChild("bg/Content/Scroll View/Viewport/Content") as RectTransform;
        
        // The first child of Left is the rebate tab; its name is set to "1" and parsed back as the
        // argument to onValueChanged.
        Transform contentS = transform.FindChild("bg/GameObject/Scroll View/Viewport/Left");
        GameObject go = contentS.GetChild(0).gameObject;
        go.name = "1";
        tg = go.transform.GetChild(0).GetComponent<Toggle>();
        tg.onValueChanged.AddListener((arg0) =>
        {
            if (arg0) { 
                onValueChanged(int.Parse(go.name));
            }
        });
        // Server task updates refresh the rebate rows through this handler.
        PlayerDataManager.Manage.Main.UpdataTasks += updataShowTasks;
    }

    private void setText(string str)
    {
        // The activity text uses "#n" as its line-break marker.
        text.text = str.Replace("#n", "\n");
    }

    /// <summary>
    /// 活动详情页的左边列表选择回调
    /// </summary>
    /// <param name="index">Index.</param>
    private void btnCallBack_toggle(int index) {
        // Switches to the activity pane, plays a sound, shows the entry whose index matches and
        // records that index in toggleId.
        content1.SetActive(false);
        content2.SetActive(true);
        SoundManager.Manage.playEffect(3);
        for (int i = 0; i <= picture.Count; i++)
        {
            if (i == index)
            {   
                LoadTexture(picture[i]);
                toggleId = i;
            }
        }
    }

    /// <summary>
    /// Loads the texture.
    /// </summary>
    /// <param name="data">Data.</param>
    private void LoadTexture(WActivityNewData data)
    {
        setText(data.activityText);
        //3.读取对应的数据
        FileCacheManage.Manage.loadFromCacheOrDownload(data.activityPath, 1, (xxx) =>
        {
            Texture2D tt = xxx.texture;
            Sprite sprite = Sprite.Create(tt, new Rect(0, 0, tt.width, tt.height), new Vector2(0.5f, 0.5f));
            centerImage.sprite = sprite;
            centerImage.SetNativeSize();
        });
        if (data.activityFunctionId>0)
        {
            gobtn.gameObject.SetActive(true);
        }
        else {
            gobtn.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// 去按钮
    /// </summary>
    private void btnCallBack_gobtn() {
        for (int i = 0; i < picture.Count; i++)
        {
            if (i == toggleId)
            {
                // Integer division drops the last digit, so 100150 and 100155 both give 10015 and
                // open the mall on tab 3; values that match no case do nothing.
                switch (picture[i].activityFunctionId/10)
                {
                    case 10003: WindowManage.Manage.createWindow<WArena>(WindowID.Arena,(WArena wArena)=>{
                             wArena.show();
                         },null,true);
                        break;
                    case 10015:
                        WindowManage.Manage.createWindow<WMall>(WindowID.Mall,(WMall wMall)=> {
                            wMall.showMall(3);
                        },null,true);
                        break;
                    case 10018:
                        WindowManage.Manage.createWindow<WMall>(WindowID.Mall, (WMall wMall) =>
                        {
                            wMall.showMall(4);
                        }, null, true);
                        break;
                    case 10022:
                        WindowManage.Manage.createWindow<WCoupon>(WindowID.Coupon, (WCoupon wCoupon) =>
                        {
                            wCoupon.showCoupon();
                        }, null, true);
                        break;
                    case 10027:
                        WindowManage.Manage.createWindow<WMonthCard>(WindowID.MonthCard, (WMonthCard wMonthCard) =>
                        {
                            wMonthCard.showMonthCard();
                        }, null, true);
                        break;
                }
            }
        }
    }

    private void onValueChanged(int typeId)
    {
        ShowTaskType pay = PlayerDataManager.Manage.Main.Tasks.pay;
        content1.SetActive(true);
        content2.SetActive(false);
        gobtn.gameObject.SetActive(false);
        // Rows exist after the first call, so later selections only refresh them from the current
        // task data.
        if(rebate!=null){
            updataShowTasks((short)0, PlayerDataManager.Manage.Main.Tasks);
        }
        else{
            rebate = new List<TaskData>();
            // Rebate rows are the TaskData entries whose type is 6.
            foreach (var item in DataManage.Manage.getTable<TaskData>().table)
            {
                if (item.Value.type == 6)
                {
                    rebate.Add(item.Value);
                }
            }
            
            int count = rebate.Count;
            GameObject baseGo = content.GetChild(0).gameObject;
            baseGo.AddComponent<RechargeRebateItem>();
            itemArray = new RechargeRebateItem[count];
            // Runs once per row; the first row reuses the existing child, the rest are copies of it.
            int childMax = count;
            for (int i = 0; i < childMax; i++)
            {
                GameObject _item = null;
                RechargeRebateItem _rr = null;
                if (i == 0)
                {
                    _item = baseGo;
                }
                else
                {
                    _item = Instantiate(baseGo);
                }
                _rr = _item.GetComponent< RechargeRebateItem>();
                haveRebate += 1;
                _item.transform.SetParent(content, false);
                itemArray[i] = _rr;
            }

            // Bubble sort by ascending id, so rows are paired by position with tasks in id order;
            // ids 3, 1, 2 become 1, 2, 3.
            for (int i = 1; i <= pay.task.Count - 1; ++i )
            {
                for (int j = 0; j < pay.task.Count - i; ++j)
                {
                    if (pay.task[j + 1].id < pay.task[j].id)
                    {
                        ShowTask temp = pay.task[j];
                        pay.task[j] = pay.task[j + 1];
                        pay.task[j + 1] = temp;
                    }
                }
            }
            for (int i = 0; i < itemArray.Length; i++)
            {
                // Needs at least as many pay tasks as rebate rows, because row i reads
                // pay.task[i].
                itemArray[i].showData(rebate[i],pay.task[i]);
            }
            slideRange(haveRebate);
        }
    }
    //---------------------------------------------------------
    private void updataShowTasks(short opconde, ShowTasks tasks)
    {
        // Reset so the first not-reached row in this pass shows its remaining amount.
        isWei = true;
        ShowTaskType pay = tasks.pay;
        for (int i = 1; i <= pay.task.Count - 1; ++i)
        {
            for (int j = 0; j < pay.task.Count - i; ++j)
            {
                if (pay.task[j + 1].id < pay.task[j].id)
                {
                    ShowTask temp = pay.task[j];
                    pay.task[j] = pay.task[j + 1];
                    pay.task[j + 1] = temp;
                }
            }
        }

        // A task value equal to the target makes the row claimable, a lower value marks it not
        // reached, and a higher value leaves the row unchanged.
        for (int j = 0; j < itemArray.Length; ++j)
        {
            if (pay.task[j].value == int.Parse(rebate[j].param))
            {
                itemArray[j].updataStatus(rebate[j], pay.task[j], 2);

                for (int i = 0; i < pay.takedActivity.Count; i++)
                {
                    // A taken entry divided by 100 gives its task id, so 1203 matches task 12; the
                    // row is then hidden and the list height is set to the untaken count.
                    if (pay.takedActivity[i] / 100 == pay.task[j].id)
                    {
                        itemArray[j].gameObject.SetActive(false);
                        int _height = rebate.Count - pay.takedActivity.Count;
                        slideRange(_height);
                        // over appears only when the taken count equals the number of rebate rows.
                        if (pay.takedActivity.Count == rebate.Count)
                        {
                            over.SetActive(true);
                        }
                        else
                        {
                            over.SetActive(false);
                        }
                    }
                }
            }
            else if (pay.task[j].value < int.Parse(rebate[j].param))
            {
                itemArray[j].updataStatus(rebate[j], pay.task[j], 1);
            }
        }
    }

    //---------------------------------------------------------

    private void slideRange(int _height) {
        // Each row is 95 units, plus 35 of padding, so 4 rows give 415.
        int _singleHeight = 95;
        content.sizeDelta = new Vector2(0, _height * _singleHeight + 35);
    }

    public void showRechargeRebat()
    {
        animationShow();
        // Setting isOn raises its handler only when the toggle changes, so the direct call below
        // makes sure the rebate pane is shown and refreshed on every open.
        tg.isOn = true;
        onValueChanged(0);
    }

    /// <summary>
    /// Btns the call back_close.
    /// </summary>
    private void btnCallBack_close()
    {
        animationClose();
        // Resets the shared flag so the next opening starts with it set.
        isWei = true;
    }
}
