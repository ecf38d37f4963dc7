using System;
using System.Collections.Generic;

/// <summary>
/// Turns a dictionary into a list for saving and back, since JsonUtility writes no dictionaries.
/// </summary>
public static class Utility_DicSerializ<T, TKey>
{
    public static void List2Dic(List<T> list, out Dictionary<TKey, T> dic, Func<T, TKey> getKey)
    {
        dic = new Dictionary<TKey, T>();
        if (list == null)
        {
            return;
        }
        foreach (var item in list)
        {
            dic[getKey(item)] = item;
        }
    }

    public static void Dic2List(Dictionary<TKey, T> dic, out List<T> list)
    {
        list = dic == null ? new List<T>() : new List<T>(dic.Values);
    }
}
