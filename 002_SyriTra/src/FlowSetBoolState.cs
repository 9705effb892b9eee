/*
 * Stores a named bool in a static dictionary shared by every instance and read by
 * FlowGetBoolState, so values outlive any single tree until overwritten. A null or empty Name
 * stores nothing.
 */
using System.Collections.Generic;
using SyriTra;
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;

public class FlowSetBoolState : Action
{
    public string Name;
    public bool Value;

    public override void OnStart()
    {
        base.OnStart();
        if (string.IsNullOrEmpty(Name))
        {
            return;
        }

        SetBoolValue(Name, Value);
    }

    public static Dictionary<string, bool> m_Dic = new Dictionary<string, bool>();

    public static void SetBoolValue(string name, bool value)
    {
        // Indexer assignment adds or overwrites, so a repeated name keeps the last value.
        m_Dic[name] = value;
    }

    public static bool GetBoolValue(string name)
    {
        // TryGetValue leaves re at its default of false when the name is missing.
        m_Dic.TryGetValue(name, out var re);
        return re;
    }
}
