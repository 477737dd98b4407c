/*
 * Queues notification requests and turns each one into a UI object. The object is one of four
 * kinds: a box with one or two buttons, a scrolling announcement, a fading float text, or a
 * one-shot text popped at a given spot. addNotify and notifyTips only append to a static list.
 * Update then takes one entry per frame, looks its style up in the NotifyTemplate table, and
 * createNotify picks an object id and asks the base manager for an object, which onObjCreate
 * builds from a loaded prefab plus a GameNotify subclass. Each subclass fills its text in
 * showNotify, runs its own tween and, when done, asks the manager to destroy its id. Announcements
 * also share the currentShow list with the manager, so each new one is placed after the last and
 * the box hides once the list empties.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;
using com.galvolor.plat.model;
using com.hawk.model;

public class NotifyManage : GameObjectManage<GameNotify>
{  
    private static NotifyManage _Manage;

    #region //单例
    /// <summary>
    /// Built on first access: an empty RectTransform named NotifyManage is parented under the
    /// object found by the name MainCanvas, and this component is added to it. An object with that
    /// name must therefore exist before the first call.
    /// </summary>
    public static NotifyManage Manage
    {
        get
        {
            if (_Manage == null)
            {
                //加载UI
                GameObject maincanvas = GameObject.Find("MainCanvas");

                //临时代码
                GameObject obj = new GameObject();
                obj.name = "NotifyManage";
                RectTransform rt = obj.AddComponent<RectTransform>();
                rt.SetParent(maincanvas.transform, false);
                // Anchors 0..1 with zero offsets stretch the object over the whole canvas, so the
                // full-screen parents made in Awake also cover it.
                rt.anchorMin = Vector2.zero;
                rt.anchorMax = Vector2.one;
                rt.offsetMax = Vector2.zero;
                rt.offsetMin = Vector2.zero;

                _Manage = obj.AddComponent<NotifyManage>();
            }
            return _Manage;
        }
    }
    #endregion

    private Transform boxParent = null;            //弹出框父物体
    private Transform floatTextParent = null;      //浮动文字父物体
    private Transform afficheParent = null;        //公告父物体
    /// <summary>
    /// Bundle name passed to every loadAsset call in this class.
    /// </summary>
    private string bundleNma = "notify";           //UI组名字
    protected override void Awake()
    {
        base.Awake();

        // currentShow is created here, not at its declaration, and OnDestroy sets it back to null.
        currentShow = new System.Collections.Generic.List<RectTransform>();
        floatTextParent = Tools.creatUIFullSeneObj("floatTextParent", transform).transform;
        boxParent = Tools.creatUIFullSeneObj("boxParent", transform).transform;
        // Setting the static here also covers an instance placed in a scene rather than built by
        // Manage.
        _Manage = this;
    }

    /// <summary>
    /// 外部赋值公告父物体
    /// </summary>
    public void setAfficheParent(Transform tf)
    {
        // Null means no host was given, so the default AfficheBox prefab is instantiated under
        // WindowManage.GameMainCanvas and used as the host.
        if (tf == null)
        {
            //默认公告位置创建
            GameObject affiche = ResourcesManage.Manage.loadAsset<GameObject>("Notify/", bundleNma, "AfficheBox");
            affiche = GameObject.Instantiate<GameObject>(affiche);
            affiche.transform.SetParent(WindowManage.GameMainCanvas, false);
            tf = affiche.transform;
        }

        Transform parent = tf;
        // Sibling index 1 puts the host second among its siblings, drawing above the first one and
        // below the rest.
        parent.transform.SetSiblingIndex(1);
        // Announcements are parented to the host's child named AfficheBox, while
        // setAfficheBoxActive toggles the host itself. Until this method runs, createNotify drops
        // every type 3 notice.
        afficheParent = parent.FindChild("AfficheBox").transform;

        setAfficheBoxActive(false);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        boxParent = null;
        floatTextParent = null;
        // afficheParent is a child of the host, so destroying its parent removes the whole
        // announcement box.
        if (afficheParent != null)
            Destroy(afficheParent.parent.gameObject);
        currentShow = null;
        // Clearing the static lets Manage build a fresh instance on the next access.
        _Manage = null;
    }
    /// <summary>
    /// 指定父物体的消息框
    /// </summary>
    public Transform FTAtPositionParent
    {
        get { return ftAtPositionParent; }
        set { ftAtPositionParent = value; }
    }
    /// <summary>
    /// Static, so a parent set here outlives the manager instance; createNotifyAtPosition parents
    /// its objects to it.
    /// </summary>
    private static Transform ftAtPositionParent = null;      //本地飘动提示文字

    /// <summary>
    /// Static FIFO shared with Update: addNotify appends at the end and Update removes index 0.
    /// </summary>
    private static System.Collections.Generic.List<Notify> notifyList = new System.Collections.Generic.List<Notify>();    //临时存储

    /// <summary>
    /// 清除所有消息状态为消息更新状态
    /// </summary>
    public static void clearNotifyMes()
    {
        notifyList.Clear();
    }

    /// <summary>
    /// 增加消息
    /// </summary>
    public void addNotify(Notify notify)
    {
        if (notify == null)
            return;
        // For these six styles any caller-supplied param is replaced by a fresh CommonData with
        // intNum 0, and style 33 gets intNum 1. All other styles keep param as given.
        if (notify.style == 24 || notify.style == 32 || notify.style == 51 || notify.style == 82 || notify.style == 85 || notify.style == 122)
        {
            CommonData cd = new CommonData();
            cd.intNum = 0;
            notify.param = cd;
        }
        else if (notify.style == 33)
        {
            CommonData cd = new CommonData();
            cd.intNum = 1;
            notify.param = cd;
        }
        // Only queued here; the object appears on a later Update, one notification per frame.
        notifyList.Add(notify);
    }
    /// <summary>
    /// 模拟游戏tips（本地循环提示）
    /// </summary>
    public void notifyTips(int id, CommonData param = null, params string[] infoArray)
    {
        // Each string in infoArray becomes a format argument for the template content in
        // GameNotify.showNotify. For example, content containing {0} with infoArray {"5"} shows 5
        // in place of {0}.
        Notify notify = new Notify();
        notify.style = id;
        notify.param = param;
        if (infoArray != null)
        {
            for (int i = 0; i < infoArray.Length; i++)
            {
                notify.info.Add(infoArray[i]);
            }
        }
        addNotify(notify);
    }
    /// <summary>
    /// 在指定位置，播放特效TEXT
    /// </summary>
    public void notifyTipsAtPosition(string tipsText, Vector3 position, float scale, Font font = null)
    {
        Notify notify = new Notify();
        // Style -1 with explicit text skips both the queue and the template table;
        // GameNotifyFAtPosition.showNotify reads notify.text directly.
        notify.style = -1;
        notify.text = tipsText;

        createNotifyAtPosition(notify, position, scale, font);
    }

    /// <summary>
    /// id计数器
    /// </summary>
    private int currentID = 10000;
    /// <summary>
    /// Every read increments the counter, so two reads give two different ids. Returned values run
    /// from 10001 upward. When the increment reaches 9999999, the counter is reset and 10000 is
    /// returned instead.
    /// </summary>
    private int GetID
    {
        get
        {
            currentID += 1;
            if (currentID >= 9999999)
                currentID = 10000;
            return currentID;
        }
    }

    private System.Collections.Generic.List<RectTransform> currentShow = null;


    private void Update()
    {
        // One notification per frame, so a burst of five notices is spread over five frames.
        if (notifyList.Count > 0)
        {
            Notify notify = notifyList[0];
            notifyList.RemoveAt(0);
            createNotify(notify);
        }
    }

    /// <summary>
    /// Called by the base manager; typeId is the template type passed to createObject. The ranges
    /// are 1 or 2 for the box, 3 for announcement text, 101 and up for float text, and anything
    /// else (including 0 from createNotifyAtPosition) for at-position text. That last kind gets no
    /// parent here; its caller sets one.
    /// </summary>
    protected override GameNotify onObjCreate(int typeId, int param)
    {
        GameObject obj = null;
        // A prefab already cached in prefabsDis under this typeId is reused instead of being
        // loaded again.
        if (prefabsDis.ContainsKey(typeId))
        {
            obj = prefabsDis[typeId];
        }
        else
        {
            string name = "";
            if (typeId == 1 || typeId == 2)
            {
                name = "NotifyBox";
            }
            else if (typeId == 3)
            {
                name = "AfficheText";
            }
            else if (typeId >= 101)
            {
                name = "FloatText";
            }
            else
            {
                name = "FloatAtPositionText";
            }
            //加载
            obj = ResourcesManage.Manage.loadAsset<GameObject>("Notify/", bundleNma, name);
        }
        //实例化
        obj = GameObject.Instantiate<GameObject>(obj);

        //添加控制组件
        GameNotify gameNotify = null;
        if (typeId == 1 || typeId == 2)
        {
            gameNotify = obj.AddComponent<GameNotifyBox>();
            obj.transform.SetParent(boxParent, false);
        }
        else if (typeId == 3)
        {
            GameNotifyAffiche gna = obj.AddComponent<GameNotifyAffiche>();
            // The kill callback lets the manager drop the announcement from currentShow when its
            // scroll tween ends.
            gna.onKillCallBack = onAfficheKill;
            gameNotify = gna;
            obj.transform.SetParent(afficheParent, false);
        }
        else if (typeId >= 101)
        {
            gameNotify = obj.AddComponent<GameNotifyFloatText>();
            obj.transform.SetParent(floatTextParent, false);
        }
        else
        {
            gameNotify = obj.AddComponent<GameNotifyFAtPosition>();
        }
        gameNotify.typeId = typeId;
        return gameNotify;
    }


    /// <summary>
    /// 创建消息
    /// </summary>
    private void createNotify(Notify notify)
    {
        if (notify == null)
            return;

        int id = 0;
        GameNotify gameNotify = null;

        // type=1:直接红色显示;type=2:选择响应框
        NotifyTemplate nt = DataManage.Manage.getTable<NotifyTemplate>().getData(notify.style);
        if (nt == null)
            return;
        //确保公告已经设定好了父物体
        if (nt.type == 3 && afficheParent == null)
            return;

        // Boxes use the style itself as id, so each style has at most one live box. A repeat
        // notice reuses it and only replaces its text and data.
        if (nt.type == 1 || nt.type == 2)
        {
            //响应框永久保留，并替换字符内容
            if (survivalContainsKey(notify.style))
            {
                gameNotify = getItem(notify.style);
            }
            else
            {
                id = notify.style;
            }
        }
        else if (nt.type >= 101)
        {
            //飘动文字只允许播放一条
            if (survivalContainsKey(notify.style))
            {
                return;
            }
            id = notify.style;
        }
        else
        {
            // Other types take a fresh counter id, so any number of them can coexist.
            id = GetID;
        }
        if (gameNotify == null)
        {
            gameNotify = createObject(nt.type, id);
        }

        //成功创建后
        gameNotify.showNotify(notify);
        gameNotify.gameObject.SetActive(true);
        //文字组件特殊处理
        if (nt.type == 3 && afficheParent != null)
        {
            // Announcements line up left to right: each starts at the right edge of the last shown
            // one, clamped at 0. Last at x=-50 with width 200 gives 150; last at x=-300 with width
            // 200 gives -100, clamped to 0.
            float xtp = 0;
            if (currentShow.Count > 0)
            {
                RectTransform rt = currentShow[currentShow.Count - 1];
                xtp = rt.anchoredPosition3D.x + rt.sizeDelta.x;
                if (xtp < 0)
                    xtp = 0;
            }
            gameNotify.transform.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(xtp, 0, 0);
            currentShow.Add(gameNotify.transform as RectTransform);
            setAfficheBoxActive(true);
        }
        else if (nt.type >= 101)
        {
            //默认设置位置
            gameNotify.transform.localPosition = Vector3.zero;
        }
    }
    /// <summary>
    /// 设置一次式特效文本
    /// </summary>
    private void createNotifyAtPosition(Notify notify,Vector3 position, float scale, Font font)
    {
        // Type 0 selects the at-position variant in onObjCreate; with a fresh id per call, several
        // can play at once.
        GameNotify gameNotify = createObject(0, GetID);
        RectTransform rt = gameNotify.transform as RectTransform;
        // position is applied as anchored coordinates inside whatever FTAtPositionParent holds;
        // scale affects x and y only.
        rt.SetParent(ftAtPositionParent, false);
        rt.anchoredPosition3D = position;
        rt.localScale = new Vector3(scale, scale, 1);
        // A null font keeps the prefab's own font.
        if (font != null)
        {
            gameNotify.setFont(font);
        }

        gameNotify.showNotify(notify);
    }

    private void setAfficheBoxActive(bool soh)
    {
        // Toggles the host that holds AfficheBox; before setAfficheParent it does nothing.
        if (afficheParent != null)
            afficheParent.parent.gameObject.SetActive(soh);
    }
    private void onAfficheKill(int id)
    {
        // Drops the first entry of currentShow; once the list is empty the box hides until
        // createNotify shows another announcement.
        currentShow.RemoveAt(0);
        if (currentShow.Count <= 0)
        {
            //已经滚动完了将其隐藏
            setAfficheBoxActive(false);
        }
    }
}


/// <summary>
/// 所有组件的基础类
/// </summary>
public class GameNotify : GameObjectItem
{
    // 所有文本一致提供接收文本------方便设置字体和播放提示文字
    protected UnityEngine.UI.Text notifyText = null;

    /// <summary>
    /// notifyText is assigned by each subclass in its Awake; this base class never sets it.
    /// </summary>
    public void setFont(Font font)
    {
        notifyText.font = font;
    }

    /// <summary>
    /// 设置消息
    /// </summary>
    public virtual void showNotify(Notify norify)
    {
        // With no template for the style, text and active state are left unchanged.
        NotifyTemplate nt = DataManage.Manage.getTable<NotifyTemplate>().getData(norify.style);
        if (nt == null)
            return;
        //消息提示内容
        if (norify.info.Count > 0)
        {
            // info entries serve as format arguments; with none, the content is shown as written
            // and braces are not treated as placeholders.
            notifyText.text = string.Format(nt.content, norify.info.ToArray());
        }
        else
        {
            notifyText.text = nt.content;
        }
        // An index of childCount moves the object to the last slot, so it draws above its
        // siblings.
        transform.SetSiblingIndex(transform.parent.childCount);
        this.gameObject.SetActive(true);
    }
}

/// <summary>
/// 消息弹出框
/// </summary>
public class GameNotifyBox : GameNotify
{ 
    /// <summary>
    /// Kept for the button handler, which reads its style and param after the close animation has
    /// started.
    /// </summary>
    protected Notify notifyData = null;   //消息数据

    private Transform nobutton = null;
    private Transform yesButton = null;
    private enum NBButton
    {
        noButton = 1,
        yesButton = 2
    }

    /// <summary>
    /// Awake runs during AddComponent in onObjCreate, so these child paths must exist in the
    /// NotifyBox prefab.
    /// </summary>
    void Awake()
    {
        //不想像之前一样自己绑定，直接优化使用组件方式
        notifyText = transform.FindChild("Panel/bg/bg2/notifyText").GetComponent<Text>();

        nobutton = transform.FindChild("Panel/bg/bg2/buttons/noButton");
        var no = nobutton.GetComponent<Button>();
        no.onClick.AddListener(() => { clickNotifyBoxButton(NBButton.noButton); });

        yesButton = transform.FindChild("Panel/bg/bg2/buttons/yesButton");
        var yes = yesButton.GetComponent<Button>();
        yes.onClick.AddListener(() => { clickNotifyBoxButton(NBButton.yesButton); });
    }

    /// <summary>
    /// 点击了消息框按钮一方
    /// </summary>
    private void clickNotifyBoxButton(NBButton button)
    {
        // The close animation starts on every click, with colse passed as its callback, before any
        // template check.
        Transform showOb = transform.GetChild(0);
        AnimationTools.animationClose(showOb, colse);

        if (notifyData == null)
            return;
        NotifyTemplate nt = DataManage.Manage.getTable<NotifyTemplate>().getData(notifyData.style);
        if (nt == null)
            return;
        // A redir of 0 or less means the buttons only close the box. Type 1 redirects from its
        // single button; type 2 redirects only from yes.
        if (nt.redir > 0)
        {
            //根据不同类型赋予不同消息参数
            if (nt.type == 1 || (nt.type == 2 && button == NBButton.yesButton))
            {
                //临时做法（拉应到底“邀请好友赠送金币”）
                if (nt.redir == 4641)
                    notifyData.param.intNums.Add(6400);

                RedirFuncManage.Manage.callRedirFunction((short)nt.redir, notifyData.param);
            }
        }
    }

    /// <summary>
    /// Releases this object's id in the manager and hides it.
    /// </summary>
    private void colse()
    {
        NotifyManage.Manage.destroyObject(id);
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// 声明组件创建
    /// </summary>
    public override void showNotify(Notify norify)
    {
        base.showNotify(norify);

        notifyData = norify;
        // type=1:直接红色显示;type=2:选择响应框
        NotifyTemplate nt = DataManage.Manage.getTable<NotifyTemplate>().getData(notifyData.style);
        if (nt == null)
            return;
        Vector3 yesposition = yesButton.localPosition;
        // Type 2 shows both buttons with yes mirrored against no: no at x=-120 puts yes at 120.
        // Other types hide no and centre yes at x=0.
        if (nt.type == 2)
        {
            yesposition.x = -nobutton.localPosition.x;
            nobutton.gameObject.SetActive(true);
        }
        else
        {
            nobutton.gameObject.SetActive(false);
            yesposition.x = 0f;
        }
        yesButton.localPosition = yesposition;

        Transform showOb = transform.GetChild(0);
        AnimationTools.animationShow(showOb, false);
    }
}
/// <summary>
/// 公告
/// </summary>
public class GameNotifyAffiche : GameNotify
{
    /// <summary>
    /// Invoked with this object's id when the scroll tween is killed.
    /// </summary>
    public CallBack.CallBack_Int onKillCallBack = null;

    void Awake()
    {

        //不想像之前一样自己绑定，直接优化使用组件方式
        notifyText = transform.GetComponent<Text>();
    }
    /// <summary>
    /// 声明组件创建
    /// </summary>
    public override void showNotify(Notify norify)
    {
        base.showNotify(norify);
        //调整公告的大小
        RectTransform rt = transform as RectTransform;
        Vector2 rts = rt.sizeDelta;
        // Width is the text's preferred width plus 10, rounded up: 243.2 gives 254.
        rts.x = Mathf.CeilToInt(notifyText.preferredWidth + 10.0f);
        rt.sizeDelta = rts;
        // SetSpeedBased makes 80 a speed in units per second. The target is 300 plus the object's
        // own width to the left of the origin, so width 254 ends at -554. OnKill also fires when
        // DOTween auto-kills the finished tween.
        rt.DOLocalMoveX(-300.0f - rts.x, 80.0f).SetSpeedBased().SetEase(Ease.Linear).OnKill(onKill);
    }
    /// <summary>
    /// Releases the id, hides the object, then lets the manager update currentShow.
    /// </summary>
    private void onKill()
    {
        NotifyManage.Manage.destroyObject(id);
        this.gameObject.SetActive(false);
        if (onKillCallBack != null)
            onKillCallBack(id);
    }
}

public class GameNotifyFloatText : GameNotify
{
    private Image ftBG = null;

    void Awake()
    {
        //不想像之前一样自己绑定，直接优化使用组件方式
        ftBG = transform.GetComponent<Image>();
        notifyText = transform.GetChild(0).GetComponent<Text>();
    }
    /// <summary>
    /// 声明组件创建
    /// </summary>
    public override void showNotify(Notify norify)
    {
        base.showNotify(norify);

        RectTransform rt = transform as RectTransform;
        Vector2 rts = rt.sizeDelta;
        // Padding of 80 around the text: a preferred width of 100 gives 180.
        rts.x = Mathf.CeilToInt(notifyText.preferredWidth + 80.0f);
        rt.sizeDelta = rts;

        // Both start opaque white because the sequence below fades them to alpha 0.
        ftBG.color = Color.white;
        notifyText.color = Color.white;

        Sequence ftMove = DOTween.Sequence();
        // Both fades are inserted at 1.5 s and last 1.5 s: fully visible for 1.5 s, gone at 3 s,
        // then the appended callback runs.
        ftMove.Insert(1.5f, ftBG.DOColor(new Color(0,0,0,0), 1.5f));
        ftMove.Insert(1.5f, notifyText.DOColor(new Color(1, 1, 1, 0), 1.5f));
        ftMove.AppendCallback(() => onKill());
    }
    private void onKill()
    {
        NotifyManage.Manage.destroyObject(id);
        this.gameObject.SetActive(false);
    }
}

public class GameNotifyFAtPosition : GameNotify
{
    void Awake()
    {
        //不想像之前一样自己绑定，直接优化使用组件方式
        notifyText = transform.GetChild(0).GetComponent<Text>();
    }
    /// <summary>
    /// 声明组件创建
    /// </summary>
    public override void showNotify(Notify norify)
    {
        // The base showNotify is not called, so the template table is skipped and notify.text is
        // shown directly.
        notifyText.text = norify.text;
        RectTransform rt = notifyText.transform as RectTransform;
        Vector2 rts = rt.sizeDelta;
        // Width is fitted to the text child, without padding.
        rts.x = Mathf.CeilToInt(notifyText.preferredWidth);
        rt.sizeDelta = rts;

        notifyText.color = Color.white;

        // Scale pulses through 1.5, 0.8, 1.2 and 1.0 over 0.3+0.2+0.2+0.1 = 0.8 s. The fade is
        // inserted at 0.7 s for 0.1 s, so it ends with the last scale step, and then onKill runs.
        Sequence moveText = DOTween.Sequence();
        moveText.Append(rt.DOScale(1.5f, 0.3f));
        moveText.Append(rt.DOScale(0.8f, 0.2f));
        moveText.Append(rt.DOScale(1.2f, 0.2f));
        moveText.Append(rt.DOScale(1.0f, 0.1f));
        moveText.Insert(0.7f, notifyText.DOColor(new Color(1, 1, 1, 0), 0.1f));
        moveText.AppendCallback(() => onKill());

        // Done here because the base method, which normally does this, is skipped.
        transform.SetSiblingIndex(transform.parent.childCount);
        this.gameObject.SetActive(true);
    }

    private void onKill()
    {
        NotifyManage.Manage.destroyObject(id);
        this.gameObject.SetActive(false);
    }
}
