/*
 * Runs a collapsible side panel of five skill grids. init wires the background, toggle and fold
 * buttons, mirrors the layout for the left or right side, and records the mask's authored width
 * before shrinking it to zero. setShowState tweens that width open or shut. While the panel opens,
 * delayedShowGrid runs on each tween update and reveals one grid per quarter of progress; when the
 * closing tween is killed, onKill_hide hides them all again. The panel also opens by itself on a
 * game-money update of zero or less, and every method except the singleton hooks relies on fields
 * that init fills.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class FWarheadManage : MonoBehaviour {

    /// <summary>
    /// Singleton reference, set in Awake and cleared in OnDestroy, so Manage is null before Awake
    /// and after destruction.
    /// </summary>
    private static FWarheadManage _Manager;
    public static FWarheadManage Manage
    {
        get { return FWarheadManage._Manager; }
    }

    /// <summary>
    /// Always five entries once init has run: indices 0 to 3 are fixed skills and index 4 depends
    /// on VIP level.
    /// </summary>
    FSkillGrid[] skillArray;

    void Awake()
    {
        FWarheadManage._Manager = this;
    }
    void OnDestroy()
    {
        FWarheadManage._Manager = null;
    }
    private Image bgButton = null;
    private RectTransform bgMask = null;
    private bool showState = false;
    /// <summary>
    /// The mask's full width as authored in the prefab; the opening tween grows sizeDelta.x back to
    /// this value.
    /// </summary>
    private float maxWidth = 0;
    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="inLeft">true-在左边，false-在右边</param>
    public void init(bool inLeft)
    {
        Button bg = transform.GetComponent<Button>();
        bg.onClick.AddListener(bgClick);
        bgButton = transform.GetComponent<Image>();

        // (0,0) anchors and pivots the first child at the bottom-left corner, (1,0) at the
        // bottom-right, before the 40-unit inward offset below.
        Vector2 pos = Vector2.zero;
        if (!inLeft)
            pos = new Vector2(1.0f, 0.0f);

        RectTransform rt = transform.GetChild(0) as RectTransform;
        rt.anchorMin = pos;
        rt.anchorMax = pos;
        rt.pivot = pos;
        rt.anchoredPosition = new Vector2(0, rt.anchoredPosition.y);

        Vector3 v = rt.anchoredPosition3D;
        if (inLeft)
        {
            rt.anchorMax = Vector2.zero;
            rt.anchorMin = Vector2.zero;
            v.x = 40.0f;
        }
        else
        {
            rt.anchorMax = AnchoredTools.oneZero;
            rt.anchorMin = AnchoredTools.oneZero;
            v.x = -40.0f;
        }
        rt.anchoredPosition3D = v;

        Button btn = rt.FindChild("Button").GetComponent<Button>();
        btn.onClick.AddListener(()=>
        {
            SoundManager.Manage.playEffect(3);
            setShowState(!showState);
        });

        bgMask = rt.FindChild("bgMask") as RectTransform;
        // A negative x scale mirrors the mask and its contents horizontally when the panel sits on
        // the right.
        bgMask.localScale = new Vector3(inLeft ? 1 : -1, 1, 1);
        Vector2 size = bgMask.sizeDelta;
        maxWidth = size.x;
        size.x = 0;
        bgMask.sizeDelta = size;
        bgMask.gameObject.SetActive(true);

        Button foldBtn = bgMask.FindChild("Fold").GetComponent<Button>();
        foldBtn.onClick.AddListener(() =>{
            setShowState(false);
        });

        Transform items = bgMask.FindChild("Item");

        skillArray = new FSkillGrid[5];
        skillArray[0] = FSkillGrid.createSkillGrid(items, 10700, 2, !inLeft);
        skillArray[1] = FSkillGrid.createSkillGrid(items, 10701, 2, !inLeft);
        skillArray[2] = FSkillGrid.createSkillGrid(items, 10702, 2, !inLeft);
        skillArray[3] = FSkillGrid.createSkillGrid(items, 10704, 2, !inLeft);

        FSkill baoFuSkill = DataManage.Manage.getTable<FSkill>().getData(10703);
        // The fifth grid gets mode 0 while the player's VIP level is below the skill's releaseVip,
        // and 2 otherwise, like the other four.
        skillArray[4] = FSkillGrid.createSkillGrid(items, 10703, (PlayerDataManager.Manage.Main.Mall.vip < baoFuSkill.releaseVip) ? 0 : 2, !inLeft);

        // Every grid starts hidden; only delayedShowGrid turns them on, one at a time, while the
        // panel opens.
        for (int i = 0; i < skillArray.Length; i++)
        {
            skillArray[i].gameObject.SetActive(false);
        }

        setShowState(false);

        PlayerDataManager.Manage.Main.UpdataBasic += new UpdataPlayerDataHandler_Basic(UpdataPlayerData_Basic);
    }

    private void UpdataPlayerData_Basic(short opconde, com.galvolor.plat.model.show.ShowBasic basic)
    {
        // The automatic open only happens while the panel is collapsed, so an already open panel
        // is not restarted.
        if (showState == false)
        {
            if(basic.gameMoney <= 0)
                setShowState(true);
        }
    }

    private void setShowState(bool soh)
    {
        showState = soh;
        // Killing first fires the closing tween's OnKill (onKill_hide) before the new tween is
        // stored, so its "tween = null" cannot wipe the opening tween that delayedShowGrid reads.
        bgMask.DOKill();
        Vector2 size = bgMask.sizeDelta;
        if (soh)
        {
            size.x = maxWidth;
            nextShow = 0;
            tween = bgMask.DOSizeDelta(size, 0.5f).OnUpdate(delayedShowGrid);
        }
        else
        {
            size.x = 0.0f;
            bgMask.DOSizeDelta(size, 0.3f).OnKill(onKill_hide);
        }
        // The background catches raycasts only while the panel is open, so a click outside the
        // grids closes it through bgClick; when closed, clicks pass through.
        bgButton.raycastTarget = showState;
    }

    void onKill_hide()
    {
        for (int i = 0; i < skillArray.Length; i++)
        {
            skillArray[i].gameObject.SetActive(false);
        }
        tween = null;
    }

    Tweener tween = null;
    int nextShow = 0;
    void delayedShowGrid()
    {
        // k counts completed quarters of progress: at 0.6, k is 2. Only one grid is revealed per
        // update even if k is ahead, and grid 4 appears only at full progress, where k reaches 4.
        float chipPercentness = tween.ElapsedDirectionalPercentage();
        int k = (int)(chipPercentness / 0.25f);
        if (k >= nextShow && nextShow < skillArray.Length)
        {
            skillArray[nextShow].gameObject.AddComponent<JellyAnimation>();
            skillArray[nextShow].gameObject.SetActive(true);
            nextShow += 1;
        }
    }

    public void useWarhead(com.galvolor.plat.model.show.ShowSkillKill ssk)
    {
        // Kill reports from other players are ignored.
        if (ssk.senderId != PlayerDataManager.Manage.Main.id) return;
        for (int i = 0; i < skillArray.Length; ++i) {
            skillArray[i].useSkill();
        }
    }

    private void bgClick()
    {
        setShowState(false);
    }
}
