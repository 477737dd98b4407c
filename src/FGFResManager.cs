/*
 * Keeps one scene-wide instance that hands out sprites by card or pattern key and caches them.
 * Awake publishes the instance through Manager and OnDestroy clears it and the cache, so callers
 * get a live instance only between those two calls. Each sprite is loaded once through
 * ResourcesManage and then served from the dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

public class FGFResManager : MonoBehaviour {
    /// <summary>
    /// Set in Awake and reset to null in OnDestroy; it reads null before the first Awake or after
    /// destruction.
    /// </summary>
    private static FGFResManager _manager;

    public static FGFResManager Manager
    {
        get { return _manager; }
    }

    /// <summary>
    /// Cache shared by both getters; the "PK_" and "PX_" prefixes keep their keys apart.
    /// </summary>
    Dictionary<string, Sprite> resSpriteDic;

    void Awake()
    {
        resSpriteDic = new Dictionary<string, Sprite>();
        _manager = this;
    }

    void OnDestroy()
    {
        resSpriteDic.Clear();
        _manager = null;
    }

    public Sprite getPokerSprite(int type,int id)
    {
        // When id is positive, a type of 3 or more is shifted down by two, so type 3, id 5 gives
        // the key "PK_1_5", the same as type 1, id 5.
        if (id > 0 && type >= 3)
        {
            type = type - 2;
        }
        string key = string.Format("PK_{0:D}_{1:D}", type, id);
        // On a miss the loaded sprite is stored under the key, so later calls with the same key
        // skip the load.
        if (!resSpriteDic.ContainsKey(key))
        {
            Sprite sp = ResourcesManage.Manage.loadAsset<Sprite>("Chess/pai/", "friedgoldenflower", key);
            resSpriteDic.Add(key, sp);
        }
        return resSpriteDic[key];
    }
    public Sprite getPXSprite(int type, int id)
    {
        string key = string.Format("PX_{0:D}_{1:D}", type, id);
        if (!resSpriteDic.ContainsKey(key))
        {
            Sprite sp = ResourcesManage.Manage.loadAsset<Sprite>("Chess/", "friedgoldenflower", key);
            resSpriteDic.Add(key, sp);
        }
        return resSpriteDic[key];
    }
}
