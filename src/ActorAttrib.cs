/*
 * Keeps an actor's numeric attributes in a dictionary keyed by attribute type and calls per-type
 * change listeners whenever a value is set. Values arrive singly or as a list of ShowAttrib
 * entries, and both paths go through the single-value setter. Reads of a type that was never set
 * give 0 or false. The init method empties both the values and the listeners.
 */
using System.Collections.Generic;
using com.galvolor.plat.model.show;
using com.galvolor.plat.model.enums;

public class ActorAttrib
{
    /// <summary>
    /// Divisor for AttackSpeed, so an incoming 1500 is stored as 1.5.
    /// </summary>
    const float speedExpand = 1000f;

    System.Collections.Generic.Dictionary<AttribType, float> _actorAttribDic = null;
    Dictionary<AttribType, OnAttributeValueChange> _onValueChangeDic = null;

    public ActorAttrib()
    {
        _actorAttribDic = new Dictionary<AttribType, float>();
        _onValueChangeDic = new Dictionary<AttribType, OnAttributeValueChange>();
    }

    public void init()
    {
        _actorAttribDic.Clear();
        _onValueChangeDic.Clear();
    }

    public void setAttrib(List<ShowAttrib> sttribList)
    {
        for (int i = 0; i < sttribList.Count; i++)
        {
            setAttrib(sttribList[i].type, (float)sttribList[i].valueNew);
        }
    }

    /// <summary>
    /// Scales AttackSpeed first, then stores or overwrites the value, then calls the listener with
    /// the scaled value.
    /// </summary>
    public void setAttrib(AttribType type, float valueNew)
    {
        if (type == AttribType.AttackSpeed)
        {
            valueNew /= speedExpand;
        }
        if (_actorAttribDic.ContainsKey(type))
        {
            _actorAttribDic[type] = valueNew;
        }
        else
        {
            _actorAttribDic.Add(type, valueNew);
        }
        if (_onValueChangeDic.ContainsKey(type))
        {
            _onValueChangeDic[type](valueNew);
        }
    }

    public float getAttrib(AttribType type)
    {
        if (_actorAttribDic.ContainsKey(type))
        {
            return _actorAttribDic[type];
        }
        return 0;
    }

    public bool getAttribBool(AttribType type)
    {
        if (_actorAttribDic.ContainsKey(type))
        {
            return _actorAttribDic[type] > 0;
        }
        return false;
    }

    /// <summary>
    /// A second listener for the same type is chained with +=, so both run on each change.
    /// </summary>
    public void addListener(AttribType type, OnAttributeValueChange oabc)
    {
        if (_onValueChangeDic.ContainsKey(type))
        {
            _onValueChangeDic[type] += oabc;
        }
        else
        {
            _onValueChangeDic.Add(type, oabc);
        }
    }
}
