/*
 * Boots the fishing scene. Awake registers the singleton and starts init, which queues seven
 * resource bundles and runs overLoad once loadQueue reports none remaining. overLoad loads the
 * data tables, picks the arena by GameData.ARENA_TMPL_ID and parses its bet range and rule into
 * static fields. It then builds the map, UI, shells, target stars, drop items, effects and fish in
 * that order, waiting on the init coroutines of some managers, opens arena-specific windows, and
 * finally starts the game UI. Start keeps the EventSystem off until the loading screen's callback
 * turns it back on and starts the music. The static arena fields are shared with other classes and
 * reset in OnDestroy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FishWorld : MonoBehaviour
{
    /// <summary>
    /// Values stored in ArenaBetType; overLoad assigns -2 (auto) itself whenever rateRule holds
    /// several entries.
    /// </summary>
    public enum FGABetType : int
    {
        /// <summary>
        /// 自由下注
        /// </summary>
        free = 0,
        /// <summary>
        /// 最大下注（click up）
        /// </summary>
        maxBet = -1,
        /// <summary>
        /// 锁定下注
        /// </summary>
        lockBet = 1,
        /// <summary>
        /// 按照设定的数额下注（不可调整）
        /// </summary>
        auto = -2,
    }
    /// <summary>
    /// Null until overLoad reads the arena table, and reset to null when this object is destroyed.
    /// </summary>
    public static FArenaData CurrentArena = null;

    public static int[] ArenaBetRange = null;
    /// <summary>
    /// One row of two ints per comma-separated rateRule entry; only filled when that rule has more
    /// than one entry.
    /// </summary>
    public static int[,] ArenaBetRule = null;

    public static int ArenaBetType = 0;

    private static bool _isFlip = false;
    public static bool IsFlip
    {
        get { return _isFlip; }
        // The setter flips both the map and the fish managers, so it needs FMapManage and
        // FFishManage to exist already, which overLoad creates.
        set 
        {
            _isFlip = value;

            FMapManage.Manage.horizontalFlip(_isFlip);
            FFishManage.Manage.verticalFlip(_isFlip);
        }
    }

    //UI用的canvas
    public static Canvas WorldCanvas = null;

    private static FishWorld _world;
    public static FishWorld World
    {
        get { return FishWorld._world; }
    }

    void Awake()
    {
        FishWorld._world = this;

        StartCoroutine(init());
    }

    void Start()
    {
        // Disabling the EventSystem blocks all UI input while loading is in progress.
        GameObject eventSystem = GameObject.Find("EventSystem");
        eventSystem.SetActive(false);
        Loading.overLoadCallBack = ()=>{
            eventSystem.SetActive(true);

            StartCoroutine(delayedPayBgm());
        };
    }

    void OnDestroy()
    {
        CurrentArena = null;
        ArenaBetRange = null;
        ArenaBetRule = null;
        WorldCanvas = null;
        WindowManage.Manage.cleatr();
        FishWorld._world = null;
    }

    /// <summary>
    /// CurrentArena must be set by the time the loading callback fires, because its bgm is read
    /// here after a 0.1 second delay.
    /// </summary>
    private IEnumerator delayedPayBgm()
    {
        yield return new WaitForSeconds(0.1f);
        SoundManager.Manage.playBGM(CurrentArena.bgm);
    }

    //初始加载
    private IEnumerator init()
    {
        ReturnLogin.Init();

        Queue<string> queue = new Queue<string>();
        queue.Enqueue("fisheffect");
        queue.Enqueue("fishfish");
        queue.Enqueue("fishshell");
        queue.Enqueue("numfont");
        queue.Enqueue("skillicon");
        queue.Enqueue("fish");
        queue.Enqueue("fingerling");

        yield return new WaitForEndOfFrame();

        int totalCount = queue.Count;

        // The callback receives the number of bundles still loading; at zero it pushes the loading
        // bar to 0.99 and continues in overLoad.
        ResourcesManage.Manage.loadQueue(queue, (int remain)=>{
            if (remain <= 0)
            {
                Loading.toProgress(0.99f);
                StartCoroutine(overLoad());
            }
        });
    }

    IEnumerator overLoad()
    {
        gameObject.AddComponent<OnApp>();

        IDataTable table = DataManage.Manage.initFishDataTable();
        // The table is yielded before any getTable call below reads from it.
        yield return table;

        FishWorld.CurrentArena = DataManage.Manage.getTable<FArenaData>().getData(GameData.ARENA_TMPL_ID);

        // rateRange is colon-separated integers: "100:1000" becomes {100, 1000}.
        string[] ss = CurrentArena.rateRange.Split(':');
        FishWorld.ArenaBetRange = new int[ss.Length];
        for(int i = 0 ; i < FishWorld.ArenaBetRange.Length ; i++)
        {
            FishWorld.ArenaBetRange[i] = int.Parse(ss[i]);
        }

        // A single entry parses straight into ArenaBetType, for example "1" gives lockBet.
        // "10:1,50:2" instead gives type -2 and rule rows {10,1} and {50,2}.
        string[] bss = CurrentArena.rateRule.Split(',');
        if (bss.Length == 1)
        {
            ArenaBetType = int.Parse(bss[0]);
        }
        else
        {
            ArenaBetType = -2;
            FishWorld.ArenaBetRule = new int[bss.Length, 2];
            for (int i = 0; i < bss.Length; ++i)
            {
                string[] cs = bss[i].Split(':');
                FishWorld.ArenaBetRule[i, 0] = int.Parse(cs[0]);
                FishWorld.ArenaBetRule[i, 1] = int.Parse(cs[1]);
            }
        }


        //等待一帧
        yield return new WaitForEndOfFrame();

        //地图
        GameObject fishMap = ResourcesManage.Manage.loadAsset<GameObject>("Fish/Map/", "fish", "FishMap");
        fishMap = GameObject.Instantiate(fishMap) as GameObject;
        fishMap.AddComponent<FMapManage>();
        FMapManage.Manage.setMap(FishWorld.CurrentArena.res);

        // _mapObj and _allFish are the transforms moved by shake; shakeWorld is only usable after
        // overLoad has set both.
        _mapObj = fishMap.transform.FindChild("Map");

        GameObject mainCanvas = GameObject.Find("MainCanvas");
        AdaptableScreen aScreen = mainCanvas.AddComponent<AdaptableScreen>();
        WorldCanvas = mainCanvas.GetComponent<Canvas>();
        // The whole map is scaled up by 1.15 when AdaptableScreen reports that the screen needs
        // adapting.
        if (aScreen.NeedChange)
        {
            fishMap.transform.localScale = new Vector3(1.15f, 1.15f, 1.15f);
        }

        GameObject showWin = Tools.creatUIFullSeneObj("FishUi", WorldCanvas.transform);
        WindowManage.GameMainCanvas = showWin.transform;
        showWin.AddComponent<FUIManage>();

        GameObject oc = new GameObject();
        oc.name = "AllShell";
        oc.transform.localPosition = new Vector3(0.0f, 27.0f, 0.0f);
        oc.AddComponent<FShellManage>();

        GameObject stars = new GameObject();
        stars.name = "AllTargetStarManage";
        stars.transform.localPosition = new Vector3(0.0f, 28.0f, 0.0f);
        stars.AddComponent<FTargetStarManage>();
        // Target stars, effects and fish each finish their own init coroutine before the next
        // manager is created.
        yield return FTargetStarManage.Manage.init();

        GameObject items = new GameObject();
        items.name = "AllDropItem";
        items.transform.localPosition = new Vector3(0.0f, 37.0f, 0.0f);
        items.AddComponent<DropItemManage>();

        GameObject eft = new GameObject();
        eft.name = "AllEffects";
        eft.transform.localPosition = new Vector3(0.0f, 38.0f, 0.0f);
        eft.AddComponent<FEffectsManage>();
        yield return FEffectsManage.Manage.init();

        GameObject allFish = new GameObject();
        allFish.name = "AllFish";
        allFish.AddComponent<FFishManage>();
        _allFish = allFish.transform;
        yield return FFishManage.Manage.loadAllfish();


        // The BaoFu window is created in every arena; LaBa only for arena ids 1022, 1002 and 1003,
        // and Sign only for arena types 2 and 3.
        WindowManage.Manage.createWindow<WBaoFu>(WindowID.BaoFu, delegate(WBaoFu baofu)
        {
        }, null, true);

        if (CurrentArena.id == 1022 || CurrentArena.id == 1002 || CurrentArena.id == 1003)
        {
            WindowManage.Manage.createWindow<WLaBa>(WindowID.LaBa, delegate(WLaBa wLaba)
            {
            }, null, true);
        }
        if (CurrentArena.type == 3 || CurrentArena.type == 2)
        {
            WindowManage.Manage.createWindow<WSign>(WindowID.Sign, delegate(WSign wSign)
            {
            }, null, true);
        }

        GameObject lightObj = GameObject.Find("Directional Light");
        lightObj.AddComponent<OnFPS>();

        // A separate canvas with overrideSorting and sortingOrder 12 draws its children above
        // canvases with lower sorting orders; NotifyManage uses it as its parent.
        GameObject atPositionParent = Tools.creatUIFullSeneObj("atPositionParent", WorldCanvas.transform);
        Canvas c = atPositionParent.AddComponent<Canvas>();
        c.overrideSorting = true;
        c.sortingOrder = 12;

        PayManage.Manage.init();

        NotifyManage.Manage.setAfficheParent(null);
        NotifyManage.Manage.FTAtPositionParent = atPositionParent.transform;

        FUIManage.Manage.startGanme();
    }

    Transform _mapObj = null;
    Transform _allFish = null;

    /// <summary>
    /// Type 2 gives a strong 0.5 second shake; any other value gives a light 0.1 second one.
    /// </summary>
    public void shakeWorld(int type = 1)
    {
        if (type == 2)
        {
            StartCoroutine(shake(0.5f, new Vector2(0.7f, 0.4f)));
        }
        else
        {
            StartCoroutine(shake(0.1f, new Vector2(0.25f, 0.15f)));
        }
    }

    /// <summary>
    /// Each frame, map and fish move to the same random offset within plus or minus the delta on x
    /// and z (delta 0.25 gives x between -0.25 and 0.25). When time runs out, both go back to zero.
    /// </summary>
    IEnumerator shake(float _shakeTime, Vector2 _shakeDelta)
    {
        while (_shakeTime > 0f)
        {
            float offsetx = _shakeDelta.x * (-1f + 2f * Random.value);
            float offsetz = _shakeDelta.y * (-1f + 2f * Random.value);

            Vector3 lp = new Vector3(offsetx, 0, offsetz);
            _mapObj.localPosition = lp;
            _allFish.localPosition = lp;

            yield return new WaitForEndOfFrame();
            _shakeTime -= Time.deltaTime;
            if (_shakeTime <= 0)
                break;
        }
        _mapObj.localPosition = Vector3.zero;
        _allFish.localPosition = Vector3.zero;
    }
}
