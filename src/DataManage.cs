using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

/// <summary>
/// A table a coroutine can wait on. Tables are read at once, so the wait ends at its first step.
/// </summary>
public interface IDataTable : IEnumerator
{
}

/// <summary>
/// One design table: its rows by id, read from a JSON array whose keys are the row class's fields.
/// </summary>
public class DataTable<T> : IDataTable where T : Data, new()
{
    public Dictionary<int, T> table = new Dictionary<int, T>();

    public DataTable(string json)
    {
        // A missing file reads as an empty table.
        if (string.IsNullOrEmpty(json))
            return;
        foreach (T row in JsonMapper.ToObject<T[]>(json))
        {
            table[row.id] = row;
        }
    }

    /// <summary>
    /// null when no row has that id.
    /// </summary>
    public T getData(int id)
    {
        T row;
        table.TryGetValue(id, out row);
        return row;
    }

    public object Current { get { return null; } }
    public bool MoveNext() { return false; }
    public void Reset() { }
}

/// <summary>
/// 策划表管理. Each table is the file named after its row class in the "data" bundle. Forever tables
/// stay for the whole run; the others are dropped at each scene load and read again when next asked
/// for.
/// </summary>
public class DataManage
{
    private static DataManage _manage;
    public static DataManage Manage
    {
        get
        {
            if (_manage == null)
            {
                _manage = new DataManage();
            }
            return _manage;
        }
    }

    private Dictionary<Type, IDataTable> tables = new Dictionary<Type, IDataTable>();
    private List<Type> foreverTables = new List<Type>();

    public DataTable<T> getTable<T>() where T : Data, new()
    {
        IDataTable t;
        if (!tables.TryGetValue(typeof(T), out t))
        {
            t = readTable<T>("", "data", typeof(T).Name);
            tables[typeof(T)] = t;
        }
        return (DataTable<T>)t;
    }

    private DataTable<T> readTable<T>(string path, string bundle, string name) where T : Data, new()
    {
        return new DataTable<T>(ResourcesManage.Manage.loadAsset<TextAsset>(path, bundle, name).text);
    }

    private void keep<T>() where T : Data, new()
    {
        getTable<T>();
        if (!foreverTables.Contains(typeof(T)))
            foreverTables.Add(typeof(T));
    }

    public void createForeverDataTable<T>(string table, string path, string bundle) where T : Data, new()
    {
        tables[typeof(T)] = readTable<T>(path, bundle, table);
        keep<T>();
    }

    /// <summary>
    /// The hall's tables.
    /// </summary>
    public IEnumerator initForeverTable()
    {
        keep<AssetsInfo>();
        keep<NotifyTemplate>();
        keep<FArenaData>();
        keep<TaskData>();
        keep<VIPData>();
        keep<CheckinData>();
        keep<TitleData>();
        keep<CourtRulesData>();
        keep<ItemRecvData>();
        keep<FItemData>();
        keep<FEquip>();
        keep<FBetLvData>();
        keep<LotteryData>();
        yield break;
    }

    /// <summary>
    /// The fishing room's tables; the fish table is the one returned.
    /// </summary>
    public IDataTable initFishDataTable()
    {
        getTable<FRoadData>();
        getTable<FShapeData>();
        getTable<FSkill>();
        getTable<FBonusData>();
        getTable<PokedexData>();
        return getTable<FFishData>();
    }

    public void clearZeroHourDataTable()
    {
        List<Type> keys = new List<Type>(tables.Keys);
        foreach (Type t in keys)
        {
            if (!foreverTables.Contains(t))
                tables.Remove(t);
        }
    }

    public void destroy()
    {
        tables.Clear();
        foreverTables.Clear();
        _manage = null;
    }
}
