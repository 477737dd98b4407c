using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 资源管理. A bundle is the folder of that name under Resources/, and an asset is read from
/// bundle/path+name; a missing one is the engine's blank placeholder. Folders are always there to
/// read, so loading a bundle only reports progress and unloading or holding one frees nothing.
/// </summary>
public class ResourcesManage : MonoBehaviour
{
    private static ResourcesManage _manage;
    public static ResourcesManage Manage
    {
        get
        {
            if (_manage == null)
            {
                GameObject obj = new GameObject();
                obj.name = "ResourcesManage";
                _manage = obj.AddComponent<ResourcesManage>();
            }
            return _manage;
        }
    }

    private void OnDestroy()
    {
        if (_manage == this)
            _manage = null;
    }

    public T loadAsset<T>(string path, string bundleName, string assetName) where T : UnityEngine.Object
    {
        return Resources.Load<T>(bundleName + "/" + path + assetName);
    }

    /// <summary>
    /// The callback runs before this returns (FSkillGrid relies on it).
    /// </summary>
    public void loadAsset<T>(string path, string bundleName, string assetName, Action<T> onLoaded) where T : UnityEngine.Object
    {
        onLoaded(loadAsset<T>(path, bundleName, assetName));
    }

    /// <summary>
    /// One bundle a frame; onProgress gets the count still to load, ending with 0.
    /// </summary>
    public void loadQueue(Queue<string> bundleNames, Action<int> onProgress)
    {
        StartCoroutine(loadBundles(bundleNames, onProgress));
    }

    private IEnumerator loadBundles(Queue<string> bundleNames, Action<int> onProgress)
    {
        do
        {
            yield return new WaitForEndOfFrame();
            if (bundleNames.Count > 0)
                bundleNames.Dequeue();
            onProgress(bundleNames.Count);
        } while (bundleNames.Count > 0);
    }

    public void unloadAssetBundle(string bundleName, bool unloadAllLoadedObjects)
    {
    }

    public void UnloadUnusedAssetBundle(bool unloadAllLoadedObjects)
    {
    }

    public void addHoldAssetBundName(string[] bundleNames)
    {
    }
}
