/*
 * Two-level dictionary that maps an outer key to an inner dictionary of second keys and values;
 * reading the indexer adds an empty inner dictionary for an unseen key, so map[a][b] = v works at
 * once.
 */
using System.Collections.Generic;

/// <summary>
/// 自定义通用的多key字典
/// </summary>
public class MultiKeyDictionary<T1, T2, T3>
    : Dictionary<T1, Dictionary<T2, T3>>
{
    /// <summary>
    /// 自定义索引器
    /// </summary>
    public new Dictionary<T2, T3> this[T1 key]
    {
        get
        {
            if (!ContainsKey(key))
            {
                Add(key, new Dictionary<T2, T3>());
            }

            Dictionary<T2, T3> dictionary;
            this.TryGetValue(key, out dictionary);
            return dictionary;
        }
    }

    /// <summary>
    /// 自定义contains key
    /// </summary>
    public bool ContainsKey(T1 key1, T2 key2)
    {
        Dictionary<T2, T3> dictionary;

        TryGetValue(key1, out dictionary);
        // TryGetValue leaves dictionary null for a missing outer key, so this check answers false
        // without adding an entry, unlike the indexer.
        if (dictionary == null)
        {
            return false;
        }

        return dictionary.ContainsKey(key2);
    }
}
