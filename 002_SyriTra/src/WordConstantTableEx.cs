/*
 * Lazily created single instance that caches the word constant table as name-to-value strings.
 * Init must run before GetValue. It reloads from the data table each time, and later rows override
 * earlier ones with the same name.
 */
using SyriTra;
using System;
using System.Collections;
using System.Collections.Generic;

public class WordConstantTableEx
{
    private static WordConstantTableEx _instance;

    public static WordConstantTableEx Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new WordConstantTableEx();
            }

            return _instance;
        }
    }

    private Dictionary<string, string> KeyValue = new Dictionary<string, string>();

    public void Init()
    {
        KeyValue.Clear();
        IList<WordConstantEntity> dataRows = GameEntry.DataTable.WordConstantDB.GetList();
        foreach (var item in dataRows)
        {
            if (!KeyValue.ContainsKey(item.Name))
            {
                KeyValue.Add(item.Name, item.Value);
            }
            else
            {
                KeyValue[item.Name] = item.Value;
            }
        }
    }

    public string GetValue(string key)
    {
        if (!KeyValue.ContainsKey(key))
        {
            // An unknown key throws rather than returning a default.
            throw new Exception("常量表没有" + key);
        }
        return KeyValue[key];
    }
}
