/*
 * Boots the game scene. Awake starts a coroutine that loads one resource bundle and drives the
 * loading bar, while Start hides the camera and EventSystem until Loading reports it is done. When
 * the queue reports nothing left, the bar moves to 0.6 and then 0.65. The world and game prefabs
 * are then instantiated under MainCanvas, with their managers attached.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 炸金花界面主入口
/// </summary>
public class FriedgoldenflowerMain : MonoBehaviour {

    void Awake(){
        StartCoroutine(init());
    }

    void Start() {
        Camera camera = transform.GetComponent<Camera>();
        camera.enabled = false;
        GameObject eventSystem = GameObject.Find("EventSystem");
        eventSystem.SetActive(false);
        // The camera and input come back only through this callback, so the scene stays invisible
        // and unclickable until Loading invokes it.
        Loading.overLoadCallBack = delegate {
            camera.enabled = true;
            eventSystem.SetActive(true);
        };
    }

    /// <summary>
    /// 初始化界面数据
    /// </summary>
    IEnumerator init() {
        Queue<string> loadQueue = new Queue<string>();
        loadQueue.Enqueue("friedgoldenflower");
        yield return new WaitForEndOfFrame(); 
        float coefficient = 0.6f; //系数(资源加载完毕时进度条应该走到的值)
        int totalCount = loadQueue.Count;
        ResourcesManage.Manage.loadQueue(loadQueue, delegate(int remain) {
            if(remain <= 0) {
                Loading.toProgress(coefficient);
                StartCoroutine(overLoad());
                return;
            }
            //进度 = 当前个数/总个数 * 界面加载进度条系数
            float current = (totalCount - remain) * 1f / totalCount * coefficient;
            current = Mathf.Clamp(current, 0, coefficient);
            Loading.toProgress(current);
        });
    }
    /// <summary>
    /// 加载完毕处理
    /// </summary>
    IEnumerator overLoad() {
        Loading.toProgress(0.65f);
        yield return new WaitForEndOfFrame();
        gameObject.AddComponent<OnApp>();
        //炸金花窗口
        GameObject moudelPul = GameObject.Find("MainCanvas");
        WindowManage.GameMainCanvas = moudelPul.transform;
        GameObject root = ResourcesManage.Manage.loadAsset<GameObject>("Chess/", "friedgoldenflower", "ChessWorld");
        root = GameObject.Instantiate(root);
        root.transform.SetParent(moudelPul.transform, false);
        // From here on WindowManage.GameMainCanvas points at the instantiated ChessWorld root
        // rather than MainCanvas, and the game prefab below is parented there.
        WindowManage.GameMainCanvas = root.transform;
        GameObject moudel = ResourcesManage.Manage.loadAsset<GameObject>("Chess/", "friedgoldenflower", "Friedgoldenflower");
        moudel = GameObject.Instantiate(moudel);
        moudel.transform.SetParent(root.transform, false);
        // FGFResManager is attached before Friedgoldenflower, so it already exists on the object
        // when the game component is added.
        moudel.AddComponent<FGFResManager>();
        moudel.AddComponent<Friedgoldenflower>();
    }
}
