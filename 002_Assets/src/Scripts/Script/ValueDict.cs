/*
 * Stores typed values by string key, with optional getter and setter delegates that take over a
 * key. Each of the three Hashtables maps typeof(T) to a dictionary for that T. So the same key
 * under int and under float are separate entries, and a read must use the exact type it was
 * written with.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class ValueDict
{
    public const string SCALE_ATK = "SCALE_ATK";//攻击力缩放
    public const string SCALE_HP = "SCALE_HP";//生命缩放
    public const string ATK = "ATK";//攻击力
    public const string HP = "HP";//生命
    public const string CURRENT_HP = "CURRENT_HP";//当前生命

    public const string POWER = "POWER";//威力（子弹）

    public const string TARGET_POWER = "TARGET_POWER";//威力（buff）

    public const string IS_CRI = "IS_CRI";//是否暴击（子弹）

    /// <summary>
    /// Maps a Type to the Dictionary&lt;string, T&gt; of plain stored values; getDicts and setDicts
    /// hold delegates in the same way.
    /// </summary>
    private Hashtable dicts = new Hashtable();

    private Hashtable getDicts = new Hashtable();

    private Hashtable setDicts = new Hashtable();

    public ValueDict() { }

    /// <summary>
    /// A registered setter receives the value instead of storage, so nothing is kept here for that
    /// key unless the setter keeps it.
    /// </summary>
    public void Set<T>(string key, T value)
    {
        var setDict = GetSetDict<T>();
        if (setDict.ContainsKey(key))
        {
            Action<T> setT = setDict[key];
            setT(value);
        }
        else
        {
            Dictionary<string, T> dict = GetDict<T>();
            dict[key] = value;
        }
    }

    /// <summary>
    /// A missing key throws KeyNotFoundException inside the try, and the exception is swallowed. So
    /// absent keys, and keys stored under another type, both read as default(T), for example 0 for
    /// int.
    /// </summary>
    public T Get<T>(string key)
    {
        try
        {
            var getDict = GetGetDict<T>();
            if (getDict.ContainsKey(key))
            {
                Func<T> getT = getDict[key];
                return getT();
            }
            else
            {
                Dictionary<string, T> dict = GetDict<T>();
                return dict[key];
            }
        }
        catch (Exception)
        {
        }
        return default(T);
    }

    public void Register<T>(string key, Func<T> getMethod, Action<T> setMethod)
    {
        var getDict = GetGetDict<T>();
        var setDict = GetSetDict<T>();
        getDict[key] = getMethod;
        setDict[key] = setMethod;
    }

    /// <summary>
    /// With only a getter registered, later Set calls on this key fill the plain dictionary, but
    /// Get keeps returning the getter's result.
    /// </summary>
    public void Register<T>(string key, Func<T> getMethod)
    {
        var getDict = GetGetDict<T>();
        getDict[key] = getMethod;
    }

    public Dictionary<string, T> GetDict<T>()
    {
        var type = typeof(T);
        if (dicts.ContainsKey(type))
        {
            return dicts[type] as Dictionary<string, T>;
        }
      var dict = new Dictionary<string, T>();
        dicts[type] = dict;
        return dict;
    }

    public Dictionary<string, Func<T>> GetGetDict<T>()
    {
        var type = typeof(T);
        if (getDicts.ContainsKey(type))
        {
            return getDicts[type] as Dictionary<string, Func<T>>;
        }
        var dict = new Dictionary<string, Func<T>>();
        getDicts[type] = dict;
        return dict;
    }

    public Dictionary<string, Action<T>> GetSetDict<T>()
    {
        var type = typeof(T);
        if (setDicts.ContainsKey(type))
        {
            return setDicts[type] as Dictionary<string, Action<T>>;
        }
        var dict = new Dictionary<string, Action<T>>();
        setDicts[type] = dict;
        return dict;
    }
}
