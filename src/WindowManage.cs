/*
 * Caches one GameWindow per WindowID and creates missing windows from asset data. createWindow
 * either reparents the cached window and calls back at once, or reserves the id, loads the prefab
 * named by the AssetsInfo row for that id, and calls back once the window is instantiated. The
 * singleton is built on first access to Manage; destroy destroys every window and drops the
 * instance, so the next access starts again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WindowManage
{
    private Dictionary<WindowID, GameWindow> windowDic = null;

    private static WindowManage _manage;
    public static WindowManage Manage
    {
        get
        {
            if (_manage == null)
            {
                _manage = new WindowManage();
            }
            return _manage;
        }
    }

    /// <summary>
    /// 线程同步对象
    /// </summary>
    public readonly object _syncObject = new object();
    #region 初始化

    private WindowManage()
    {
        windowDic = new Dictionary<WindowID, GameWindow>();
        // CameraHeight and CameraWidth are static, so they are measured only once:
        // orthographicSize 5 gives a height of 1000, and a 16:9 aspect then gives a width of 1778.
        if (CameraHeight == 0 && CameraWidth == 0)
        {
            Camera _camera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
            CameraHeight = Mathf.CeilToInt(_camera.orthographicSize * 2 * 100);
            CameraWidth = Mathf.CeilToInt(_camera.aspect * CameraHeight);
        }
    }

    public void cleatr()
    {
        lock (_syncObject)
        {
            foreach (GameWindow gw in windowDic.Values)
            {
                if (gw != null)
                {
                    gw.destroy();
                }
            }
            windowDic.Clear();
        }
    }

    public void destroy()
    {
        cleatr();
        windowDic = null;
        GameMainCanvas = null;
        _manage = null;
    }
    #endregion
    #region Fields
    public static float CameraHeight = 0f;
    public static float CameraWidth = 0f;

    public static Transform GameMainCanvas = null;
    #endregion
    #region 窗口管理



    /// <summary>
    /// 创建窗口
    /// </summary>
    /// <typeparam name="T">继承GameWindow</typeparam>
    /// <param name="gwid">窗口ID</param>
    /// <param name="callBack">创建完成回调 返回GameWindow</param>
    /// <param name="parent">父级对象</param>
    /// <param name="unload">是否卸载资源</param>
    public void createWindow<T>(WindowID gwid, Action<T> callBack, Transform parent = null, bool unload = true) where T : GameWindow
    {

        lock (_syncObject)
        {
            // A null entry means a load is still pending; a second request made in that state gets
            // no callback.
            if (windowDic.ContainsKey(gwid))
            {
                if (windowDic[gwid] != null)
                {
                    // Passing false keeps the window's local layout instead of preserving its
                    // world position.
                    windowDic[gwid].transform.SetParent(parent == null ? GameMainCanvas : parent, false);
                    callBack(windowDic[gwid] as T);
                }
            }
            else
            {
                // Reserving the id before loading keeps a repeat request from starting a second
                // load.
                windowDic.Add(gwid, null);
                AssetsInfo assetData = DataManage.Manage.getTable<AssetsInfo>().getData((int)gwid);

                ResourcesManage.Manage.loadAsset<GameObject>(assetData.assetPath, assetData.assetBundle, assetData.prefabsName, p =>
                {
                    GameObject _instance = GameObject.Instantiate(p) as GameObject;
                    // Kept inactive, so callers decide when to show it, for example through
                    // toTopShow.
                    _instance.SetActive(false);
                    GameWindow _GWwindow = _instance.AddComponent<T>();
                    _GWwindow.init();
                    windowDic[gwid] = _GWwindow;
                    windowDic[gwid].transform.SetParent(parent == null ? GameMainCanvas : parent, false);
                    callBack(windowDic[gwid] as T);
                });
            }
        }
    }

    #endregion
}
