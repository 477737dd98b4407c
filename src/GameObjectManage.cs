/*
 * Pools MonoBehaviour items of type T by type id and tracks live ones by a unique id. createObject
 * takes the oldest pooled item of the requested type, or asks the subclass hook onObjCreate for a
 * new one, and then registers it as live. destroyObject deactivates an item, returns it to its
 * type's pool and calls onObjDestroy. Awake must run before either method is used, and OnDestroy
 * clears and drops every dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameObjectManage<T> : MonoBehaviour where T : GameObjectItem
{
    protected Dictionary<int, GameObject> prefabsDis = null;

    /// <summary>
    /// Live items keyed by id; ids must be unique, because Dictionary.Add throws on a duplicate.
    /// </summary>
    private Dictionary<int, T> itemSurvival = null;
    /// <summary>
    /// Inactive items waiting for reuse, one list per typeId.
    /// </summary>
    private Dictionary<int, List<T>> itemCemetery = null;

    protected virtual void Awake()
    {
        prefabsDis = new Dictionary<int, GameObject>();
        itemSurvival = new Dictionary<int, T>();
        itemCemetery = new Dictionary<int, List<T>>();
    }

    protected virtual void OnDestroy()
    {
        if (prefabsDis != null)
            prefabsDis.Clear();

        if (itemSurvival != null)
            itemSurvival.Clear();
        if (itemCemetery != null)
            itemCemetery.Clear();

        prefabsDis = null;
        itemSurvival = null;
        itemCemetery = null;
    }

    public virtual bool init()
    {
        return true;
    }

    /// <summary>
    /// Subclasses build a new item here; the default null makes createObject return null without
    /// registering anything.
    /// </summary>
    protected virtual T onObjCreate(int typeId, int param)
    {
        return default(T);
    }

    protected virtual void onObjDestroy(T t)
    {

    }

    /// <summary>
    /// 创建一个OBJ
    /// </summary>
    protected virtual T createObject(int typeId, int id, int param = 0)
    {
        if (!itemCemetery.ContainsKey(typeId))
        {
            itemCemetery.Add(typeId, new List<T>());
        }

        T t;
        t = null;

        // Reused items keep the state they had when pooled, including SetActive(false) and their
        // typeId; this method does not reactivate them.
        if (itemCemetery[typeId].Count > 0)
        {
            t = itemCemetery[typeId][0];
            itemCemetery[typeId].RemoveAt(0);
        }
        else
        {
            t = onObjCreate(typeId, param);
        }

        if (t != null)
        {
            t.id = id;
            itemSurvival.Add(id, t);

            return t;
        }
        return t as T;
       
    }

    /// <summary>
    /// 销毁一个OBJ
    /// </summary>
    public virtual void destroyObject(int id)
    {
        if (itemSurvival.ContainsKey(id))
        {
            T _t = itemSurvival[id];
            _t.gameObject.SetActive(false);
            itemSurvival.Remove(id);
            // Filed under the item's own typeId, whose list exists only if createObject ran for
            // that typeId, so items from onObjCreate need the typeId they were requested with.
            itemCemetery[_t.typeId].Add(_t);
            onObjDestroy(_t);
        }
    }

    /// <summary>
    /// 生存字典是否包含某Obj
    /// </summary>
    protected bool survivalContainsKey(int id)
    {
        return itemSurvival.ContainsKey(id);
    }

    /// <summary>
    /// 根据ID，获取生存对象
    /// </summary>
    protected T getItem(int id)
    {
        if (survivalContainsKey(id))
        {
            return itemSurvival[id];
        }
        return default(T);
    }

    /// <summary>
    /// 获取生存对象数量
    /// </summary>
    protected int getSurvivalNum()
    {
        return itemSurvival.Count;
    }

    /// <summary>
    /// 获取所有生存物体对象
    /// </summary>
    protected Dictionary<int, T>.ValueCollection getAllSurvival()
    {
        // This is a live view that reflects later creates and destroys; destroying an item while
        // iterating it throws.
        return itemSurvival.Values;
    }
}

public class GameObjectItem : MonoBehaviour
{
    [HideInInspector]
    public int id = 0;
    protected int _typeId = 0;

    public virtual int typeId
    {
        get { return _typeId; }
        set { _typeId = value; }
    }
}
