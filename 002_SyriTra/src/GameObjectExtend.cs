/*
 * Extension methods for GameObject and Transform that return the existing component of type T,
 * attaching a new one only when GetComponent yields null.
 */
using UnityEngine;

public static class GameObjectExtend
{
    public static T GetOrAddCompontent<T>(this GameObject go) where T : Component
    {
        var c = go.GetComponent<T>();
        if (c == null)
        {
            c = go.AddComponent<T>();
        }

        return c;
    }

    public static T GetOrAddCompontent<T>(this Transform trans) where T : Component
    {
        var c = trans.GetComponent<T>();
        if (c == null)
        {
            c = trans.gameObject.AddComponent<T>();
        }

        return c;
    }
}
