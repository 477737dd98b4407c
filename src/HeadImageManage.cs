/*
 * Loads player head textures by URL, with caching, merging of repeat requests and a limit on
 * parallel downloads. The main player's texture, matched by avatar path, is fetched through
 * FileCacheManage and kept in one field. Other players' textures are downloaded with WWW and kept
 * in a dictionary keyed by path. A request for a path already downloading chains its callback onto
 * the pending one, and requests over the limit wait in a queue that advances one entry per
 * finished load. init must run before any load, because the collections are null until then.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using com.hawk.model;
using com.galvolor.plat.model.show;

/// <summary>
/// 玩家头像管理
/// </summary>
public class HeadImageManage : MonoBehaviour {

    /// <summary>
    /// 主玩家头像
    /// </summary>
    Texture2D mainPlayerHeadImage = null;

    /// <summary>
    /// 头像
    /// </summary>
    Dictionary<string, Texture2D> dic_HeadImage = null;

    /// <summary>
    /// 头像加载队列
    /// </summary>
    Queue<LoadImaeParame> loadQueue = null;

    /// <summary>
    /// 正在加载的图片
    /// </summary>
    Dictionary<string, LoadImaeParame> dic_loading = null;

    static HeadImageManage _manage;
    public static HeadImageManage Manage {
        get {
            if (_manage == null) {
                GameObject go = new GameObject();
                go.name = "HeadImageManage";
                _manage = go.AddComponent<HeadImageManage>();
                DontDestroyOnLoad(go);
            }
            return _manage;
        }
    }

    /// <summary>
    /// 初始化对象
    /// </summary>
    public void init() {
        dic_HeadImage = new Dictionary<string, Texture2D>();
        loadQueue = new Queue<LoadImaeParame>();
        dic_loading = new Dictionary<string, LoadImaeParame>();
    }

    /// <summary>
    /// 释放
    /// </summary>
    void OnDestroy() {
        // Returns early when init never ran, so the null collections are not touched.
        if (loadQueue == null || dic_HeadImage == null) return;
        loadQueue.Clear();
        loadQueue = null;
        clearHeadImage();
        dic_HeadImage = null;
    }

    /// <summary>
    /// 根据玩家头像地址加载玩家头像
    /// </summary>
    /// <param name="imagePath"></param>
    /// <param name="overLoad"></param>
    public void loadPlayHeadImage(string imagePath, Action<Texture2D> overLoad) {
        // The cache checks come first, so a hit calls the callback at once and starts no download.
        if (PlayerDataManager.Manage.Main != null && PlayerDataManager.Manage.Main.Info.avatar.Equals(imagePath)) { //主玩家头像
            if (mainPlayerHeadImage != null) {
                if (overLoad != null) overLoad(mainPlayerHeadImage);
                return;
            }
        } else { //其它玩家头像
            if (dic_HeadImage.ContainsKey(imagePath)) {
                if (overLoad != null) overLoad(dic_HeadImage[imagePath]);
                return;
            }
        }
        LoadImaeParame loadParame = new LoadImaeParame();
        loadParame.imagePath = imagePath;
        loadParame.overLoad = overLoad;
        // A new load starts while 0 to 5 are in flight, so up to six run together and a seventh
        // request waits in the queue.
        if (dic_loading.Count <= 5) {
            statLoadImage(loadParame);
        } else {
            loadQueue.Enqueue(loadParame);
        }
    }
    void statLoadImage(LoadImaeParame loadParame) {
        lock (dic_loading) {
            //判断是否正在加载图片
            if (dic_loading.ContainsKey(loadParame.imagePath)) {
                // A second request for the same path joins the running load: its callback is
                // chained onto the first one's, and both fire together.
                dic_loading[loadParame.imagePath].overLoad += loadParame.overLoad;
                return;
            }
            dic_loading.Add(loadParame.imagePath, loadParame);
            StartCoroutine(loadImage(loadParame.imagePath));
        }
    }
    IEnumerator loadImage(string key) {
        bool isMainPlyer = PlayerDataManager.Manage.Main != null && PlayerDataManager.Manage.Main.Info.avatar.Equals(dic_loading[key].imagePath);
        if (isMainPlyer) {
            yield return FileCacheManage.Manage.loadFile(dic_loading[key].imagePath, 1, (WWW _www) => {
                // Both branches treat the response text as Base64 and decode it with
                // Tools.Base64StringToTexture2D.
                Texture2D tx = Tools.Base64StringToTexture2D(_www.text);
                mainPlayerHeadImage = tx;
                if (dic_loading[key].overLoad != null) dic_loading[key].overLoad(tx);
            });
        } else {
            WWW www = new WWW(dic_loading[key].imagePath);
            yield return www;
            if (string.IsNullOrEmpty(www.error)) {
                Texture2D tx = Tools.Base64StringToTexture2D(www.text);
                if (!dic_HeadImage.ContainsKey(dic_loading[key].imagePath)) {
                    dic_HeadImage.Add(dic_loading[key].imagePath, tx);
                }
                if (dic_loading[key].overLoad != null) dic_loading[key].overLoad(tx);
            } else {
                // On a download error the waiting callbacks are not called, but the entry is still
                // removed below and the queue still advances.
                Debug.LogError("下载玩家头像出错 URL=" + dic_loading[key].imagePath);
            }
        }
        //加载完成
        lock (dic_loading) {
            dic_loading.Remove(dic_loading[key].imagePath);
        }
        // Each finished load starts at most one queued request, which keeps the number in flight
        // from growing.
        if (loadQueue.Count > 0) {
            statLoadImage(loadQueue.Dequeue());
        }
    }

    /// <summary>
    /// 释放主玩家头像
    /// </summary>
    public void clearMainPlayerHeadImage() {
        mainPlayerHeadImage = null;
    }

    /// <summary>
    /// 清空头像
    /// </summary>
    public void clearHeadImage() {
        dic_HeadImage.Clear();
    }

    /// <summary>
    /// 清空头像队列
    /// </summary>
    public void clearLoadQueue() {
        loadQueue.Clear();
    }

    //-------------------------------------------------------

    /// <summary>
    /// 上传更改头像
    /// </summary>
    /// <param name="imageData"></param>
    public void UploadChangeHeadImage(string imageData) {
        // Uploads only while the heartbeat connection is the hall; otherwise the call does
        // nothing.
        if (NetTool.Net.HeartbeatLocation == SocketConnectTypes.Hall) {
            CommonData CD = new CommonData();
            CD.str = imageData;
            NetTool.Net.send(SocketConnectTypes.Hall, MesOpcode.CHANGE_HEAD_IMAGE, CD);
        }
    }

    //---------------------------------------------------------

    private class LoadImaeParame {
        /// <summary>
        /// 图片地址
        /// </summary>
        public string imagePath = "";
        /// <summary>
        /// 图片加载完成回调
        /// </summary>
        public Action<Texture2D> overLoad = null;
    }
}
