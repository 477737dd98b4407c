/*
 * Caches remote files on disk under persistentDataPath/FileCache and keeps the loaded WWW in
 * memory. The first read of Manage creates a persistent GameObject with this component and reads
 * the CacheInfo index, which holds one 'name,version,lastReadTime' line per file. loadFile returns
 * an in-memory result if there is one. Otherwise it reads the disk copy when the stored version
 * matches, or downloads and saves the file. When the component is destroyed the index is
 * rewritten, and files not read for 30 days are deleted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// 文件缓存管理
/// </summary>
public class FileCacheManage : MonoBehaviour
{
    private string cachePath = "";

    private string cacheInfoFilePath = "";

    private Dictionary<string, FileCacheItemData> cacheFileData = null;

    /// <summary>
    /// Built lazily by Manage and cleared in OnDestroy, so the next Manage read creates a fresh
    /// instance.
    /// </summary>
    private static FileCacheManage _manage = null;

    public static FileCacheManage Manage
    {
        get
        {
            if (_manage == null)
            {
                GameObject tmp = new GameObject();
                tmp.name = "FileCacheManage";
                _manage = tmp.AddComponent<FileCacheManage>();
                _manage.init();
                GameObject.DontDestroyOnLoad(tmp);
            }
            return _manage;
        }
    }

    /// <summary>
    /// Must run before any load, because loadFile needs cacheFileData and the paths; Manage calls
    /// it right after AddComponent.
    /// </summary>
    void init()
    {
        cachePath = Application.persistentDataPath + "/FileCache";
        if (!Directory.Exists(cachePath))
        {
            Directory.CreateDirectory(cachePath);
        }
        cacheInfoFilePath = string.Format("{0:s}/CacheInfo", cachePath);
        cacheFileData = new Dictionary<string, FileCacheItemData>();
        readCacheInfo();
    }

    void OnDestroy()
    {
        saveCacheInfo();
        _manage = null;
    }

    /// <summary>
    /// 初始化缓存文件
    /// </summary>
    void readCacheInfo()
    {
        // Blank lines are skipped. A repeated name throws from Dictionary.Add, and a line with
        // fewer than three fields throws on indexing.
        if (File.Exists(cacheInfoFilePath))
        {
            StreamReader sr = new StreamReader(cacheInfoFilePath);
            string lineData;
            while ((lineData = sr.ReadLine()) != null)
            {
                if (!string.IsNullOrEmpty(lineData))
                {
                    string[] dataS = lineData.Split(',');
                    FileCacheItemData tmpData = new FileCacheItemData();
                    tmpData.fileName = dataS[0];
                    tmpData.fileVersion = int.Parse(dataS[1]);
                    tmpData.lastReadTime = long.Parse(dataS[2]);
                    cacheFileData.Add(tmpData.fileName, tmpData);
                }
            }
            sr.Close();
        }
    }
    /// <summary>
    /// 保存缓存信息
    /// </summary>
    void saveCacheInfo()
    {
        // Skips writing when init never ran.
        if (cacheFileData == null)
            return;
        StreamWriter sw = new StreamWriter(cacheInfoFilePath, false, Encoding.UTF8);
        foreach (var v in cacheFileData)
        {
            // 30 × 24 × 60 × 60 × 1000 = 2,592,000,000, which is 30 days in milliseconds. Older
            // entries are deleted from disk and dropped from the rewritten index.
            if (TimeTool.TimeStamp - v.Value.lastReadTime >= 30 * 24 * 60 * 60 * 1000L)
            {
                //检查超时
                string delPath = string.Format("{0:s}/{1:s}", cachePath, v.Value.fileName);
                File.Delete(delPath);
            }
            else
            {
                string data = string.Format("{0:s},{1:D},{2:D}", v.Value.fileName, v.Value.fileVersion, v.Value.lastReadTime);
                sw.WriteLine(data);
            }
        }
        sw.Flush();
        sw.Close();
    }

    /// <summary>
    /// 合作伙伴 下载远程图片
    /// </summary>
    /// <param name="url"></param>
    /// <param name="version"></param>
    /// <param name="overCallBack"></param>
    public void loadFromCacheOrDownload(string url, int version, Action<WWW> overCallBack)
    {
        StartCoroutine(loadFile(url, version, overCallBack));
    }


    /// <summary>
    /// 加载远端资源文件
    /// </summary>
    /// <param name="url"></param>
    /// <returns></returns>
    public IEnumerator loadFile(string url, int version, Action<WWW> overCallBack)
    {
        string path = url;
        // The name is the url's hash code plus its extension, e.g. '.../a.png' becomes
        // '<hash>.png'. The url must contain a '.'.
        string fileName = url.GetHashCode() + url.Substring(url.LastIndexOf("."));
        // An in-memory WWW is returned at once, whatever version is asked for.
        if (cacheFileData.ContainsKey(fileName) && cacheFileData[fileName].loadedFile != null)
        {
            overCallBack(cacheFileData[fileName].loadedFile);
        }
        else
        {
            bool isDownload = true;
            if (cacheFileData.ContainsKey(fileName))
            {
                if (cacheFileData[fileName].fileVersion == version)
                {
                    path = string.Format("file:///{0:s}/{1:s}", cachePath, fileName);
                    isDownload = false;
                }
            }
            WWW www = new WWW(path);
            yield return www;
            // On error only a log line is written, and overCallBack is not called.
            if (string.IsNullOrEmpty(www.error))
            {
                if (isDownload)
                {
                    string savePath = string.Format("{0:s}/{1:s}", cachePath, fileName);
                    if (File.Exists(savePath))
                    {
                        File.Delete(savePath);
                    }
                    File.WriteAllBytes(savePath, www.bytes);
                    if (!cacheFileData.ContainsKey(fileName))
                    {
                        FileCacheItemData fcd = new FileCacheItemData();
                        fcd.fileName = fileName;
                        fcd.fileVersion = version;
                        cacheFileData.Add(fcd.fileName, fcd);
                    }
                }
                // Refreshed on each disk or network load, but not on in-memory hits; this is what
                // keeps a file out of the 30-day purge.
                cacheFileData[fileName].lastReadTime = TimeTool.TimeStamp;
                cacheFileData[fileName].loadedFile = www;
                overCallBack(www);
            }
            else
            {
                Debug.Log("获取文件失败：" + url + "\n" + www.error);
            }
        }
    }




}




/// <summary>
/// One index entry. loadedFile lives only in memory and is never written to CacheInfo.
/// </summary>
public class FileCacheItemData
{
    public string fileName = "";
    public int fileVersion = 0;
    public long lastReadTime = 0;
    public WWW loadedFile = null;
}
