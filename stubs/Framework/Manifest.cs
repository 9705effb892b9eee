// Stand-in for the in-house Framework namespace: Manifest (named lookup of a view's objects) and Framework.Timer.
using UnityEngine;

namespace Framework
{
    /// <summary>Sits on a view's root; GetItem finds an object of the view by name.</summary>
    public class Manifest : MonoBehaviour
    {
        /// <summary>The first object of that name in the view (depth first, inactive ones too; a part copied into a larger
        /// view also finds that view's objects): the GameObject itself when T is GameObject, else its component T.</summary>
        public T GetItem<T>(string name)
        {
            Transform t = null;
            for (var root = transform; t == null && root != null; root = root.parent) t = GF.Unity.TransformSearch.FindDeep(root, name);
            if (t == null) { Debug.LogError($"Manifest of '{gameObject.name}' has no item '{name}'."); return default; }
            if (typeof(T) == typeof(GameObject)) return (T)(object)t.gameObject;
            var c = t.GetComponent<T>();
            if (c == null) Debug.LogError($"Manifest item '{name}' of '{gameObject.name}' has no {typeof(T).Name}.");
            return c;
        }
    }
}

namespace Framework.Timer
{
    /// <summary>The game imports this namespace; nothing calls into it.</summary>
    public sealed class Countdown
    {
    }
}
