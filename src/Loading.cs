/*
 * Drives a loading screen that persists across scene loads. LoadScene clears managers, silences
 * sound and spawns the prefab. Start then loads "gameScene" asynchronously and shows rotating
 * tips. Update moves the progress bar toward a target that toProgress only ever raises, and at 1
 * unload restores sound, destroys the screen and runs the one-shot callback. OnDestroy empties the
 * static scene name, which lets LoadScene run again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using NetTool;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class Loading : MonoBehaviour
{
    public static System.Action overLoadCallBack = null;
    //游戏场景名称
    static string loadSceneName = "HallMain";

    void Start()
    {
        UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
        GameObject logoobj = UnityEngine.Object.Instantiate<GameObject>(Resources.Load<GameObject>("Logo/Logoin_logo"));
        logoobj.transform.SetParent(transform.FindChild("LoadingCanvas"), false);
        logoobj.transform.localPosition = new Vector3(0, 130, 0);

        ReturnLogin.Init();
        //重置数据
        _targeProgres = 0f;
        progres = 0f;
        _progresNum = 0f;

        //开始加载场景
        if (string.IsNullOrEmpty(loadSceneName))
        {
            toProgress(1);
        }
        else
        {
            StartCoroutine(LoadSceneByNative(loadSceneName));
            StartCoroutine(showLoadTips());
        }
    }
    void OnDestroy()
    {
        //释放数据
        loadSceneName = "";
        _targeProgres = 0f;
        progres = 0f;
        overLoadCallBack = null;
    }

    void Update()
    {
        // At 0.02 per frame, going from 0 to 0.25 takes 13 frames, because 13 steps reach 0.26 and
        // the clamp below brings that back to 0.25.
        if (progres < _targeProgres)
        {
            progres += 0.02f;
            progres = Mathf.Min(progres, _targeProgres);
            // The bar reaches 1 only after some caller passes 1 or more to toProgress. The shown
            // coroutine goes no higher than 0.3.
            if (progres >= 1)
            {
                unload();
            }
        }
    }

    private Slider _progresBar = null;
    private Slider progresBar
    {
        get
        {
            // Looks up the bar by path first, then the second child, then a scene-wide search by
            // name, and caches what it finds.
            if (_progresBar == null)
            {
                Transform trans = transform.FindChild("LoadingCanvas/ProgressBar");
                if (trans == null)
                {
                    trans = transform.GetChild(1);
                    if (trans == null)
                    {
                        trans = GameObject.Find("ProgressBar").transform;
                    }
                }
                if (trans != null)
                {
                    _progresBar = trans.GetComponent<Slider>();
                }
            }
            return _progresBar;
        }
    }
    private float _progresNum = 0f;
    private float progres
    {
        get { return _progresNum; }
        // Each assignment also pushes the value to the slider when one exists.
        set
        {
            _progresNum = value;
            if (progresBar != null)
            {
                progresBar.value = _progresNum;
            }
        }
    }

    IEnumerator LoadSceneByNative(string sceneName)
    {
        //释放内存
        Resources.UnloadUnusedAssets();

        //进度条先演示到25%
        yield return new WaitForEndOfFrame();
        toProgress(.25f);

        //异步加载场景 
        StartScene.StartClass = sceneName;
        AsyncOperation op = SceneManager.LoadSceneAsync("gameScene");
        // With activation held back, Unity stops async progress at 0.9, so the loop waits for that
        // and then lets the scene activate.
        op.allowSceneActivation = false;
        while (op.progress < 0.9f)
        {
            yield return new WaitForEndOfFrame();
        }
        toProgress(.3f);
        op.allowSceneActivation = true;
    }

    public void unload()
    {
        SoundManager.Manage.Locked = false;
        SoundManager.Manage.BGMPlayState = 1;
        SoundManager.Manage.EffectPlayState = 1;
        // Destroy takes effect at the end of the frame, so the callback below still runs from this
        // component.
        Destroy(this.gameObject);
        if (overLoadCallBack != null)
        {
            overLoadCallBack();
            overLoadCallBack = null;
        }
        Resources.UnloadUnusedAssets();
    }

    public static void LoadScene(string sceneName)
    {
        // A non-empty name means a load is already under way, so the call does nothing.
        if (loadSceneName != "") return;
        loadSceneName = sceneName;
        StartScene.StartClass = "Loading";
        GameObject loadobj = Resources.Load<GameObject>("Loading/Loading");
        loadobj = GameObject.Instantiate(loadobj);
        loadobj.AddComponent<Loading>();

        try
        {
            // Exceptions from killing tweens are swallowed so the rest of the cleanup still runs.
            DOTween.KillAll(false);
        }
        catch { }

        NetTool.Net.clearMessageListener();
        NetTool.Net.clearErrorListener();
        NetTool.Net.clearLastSendMessageTime();
        PlayerDataManager.Manage.cleatr();
        WindowManage.Manage.destroy();
        NotifyManage.clearNotifyMes();
        DataManage.Manage.clearZeroHourDataTable();
        ResourcesManage.Manage.UnloadUnusedAssetBundle(false);

        // Keeps the resource manager alive through the coming scene change.
        UnityEngine.Object.DontDestroyOnLoad(ResourcesManage.Manage.gameObject);
        SoundManager.Manage.BGMPlayState = 0;
        SoundManager.Manage.EffectPlayState = 0;
        // Sound stays off until unload unlocks it and sets both states back to 1.
        SoundManager.Manage.Locked = true;
    }

    public static void toProgress(float targetProgres)
    {
        // Lower targets are ignored, so progress never moves backward.
        if (targetProgres > _targeProgres)
        {
            _targeProgres = targetProgres;
        }
    }

    static float _targeProgres = 0f;

    #region tips
    private Text _tipsText = null;
    private Text tipsText
    {
        get
        {
            if (_tipsText == null)
            {
                _tipsText = transform.FindChild("LoadingCanvas/TipsText").GetComponent<Text>();
            }
            return _tipsText;
        }
    }
    string[] tipsArray = new string[] { "TIPS:长按屏幕，捕鱼会更轻松哦！",
                                "TIPS:捕获高分鱼可进行抽奖哦！",
                                "TIPS:在房间内可使用“召唤术”召唤BOSS鱼哦！",
                                "TIPS:击杀BOSS有机会获得珍贵弹头哦！",
                                "TIPS:狂暴，分身是可以使用宝石购买的哦！",
                                "TIPS:使用弹头可获得大量金币哦！",
                                "TIPS:“锁定”可以锁定一条大鱼攻击哦！",
                                "TIPS:“冰冻”可以随机冰冻一些区域内的鱼哦！",
                                "TIPS:购买月卡礼包，可以使你捕鱼更加轻松哦！",
                                "TIPS:VIP等级越高，每日抽奖次数越多哦！",
                                "TIPS:VIP等级越高，捕鱼成功率越大哦！",
                                "TIPS:参加大奖赛是获得京东卡唯一的途径哦！",
                                "TIPS:全名赛可获得珍贵弹头哦！",
                                "TIPS:快速赛可获得大量金币哦！",
                                "TIPS:通过锻造，可提升炮台更高倍率哦！",
                                "TIPS:完成每日与每周任务，可获得丰富的奖励哦！",
                                "TIPS:收集鱼卷，可兑换各种道具哦！",
                                "TIPS:装备套装，可以使你捕鱼事半功倍哦！",
                                "TIPS:更换炮台，可使子弹、渔网绚丽多彩哦！",
                                "TIPS:游戏商城内有各种精美道具哦！"};
    /// <summary>
    /// Draws up to 30 random tips, showing each for 6 seconds. A draw equal to the previous index,
    /// which is 0 at the start, is skipped without waiting, so fewer than 30 tips may appear.
    /// </summary>
    IEnumerator showLoadTips()
    {
        int lastNum = 0;
        for (int j = 0; j < 30; j++)
        {
            int i = UnityEngine.Random.Range(0, tipsArray.Length);
            if (i == lastNum)
            {
                continue;
            }
            tipsText.text = tipsArray[i];
            lastNum = i;
            yield return new WaitForSeconds(6);
        }
    }
    #endregion
}
