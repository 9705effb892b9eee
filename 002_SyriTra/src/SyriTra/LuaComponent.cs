/*
 * Runs a Lua script inside its own environment table for a GameObject. The table is built lazily
 * on the first SetData call. Before the script runs, the table is given gameObject, transform,
 * this and the configured component fields; the script's SetData and OnInit functions are read
 * afterwards. Every later SetData forwards its data to the script, and OnDestroy disposes the
 * table.
 */
using System;
using GF.Common.Debug;
using UnityEngine;
using XLua;

namespace SyriTra
{
    /// <summary>
    ///     挂在GameObject上 类似MonoBehaviour 3dPanel时候只有SetData和回调
    /// </summary>
    public class LuaComponent : MonoBehaviour, ILuaBehaviour
    {
        public TextAsset luaScript;

        [Header("Lua组件分组")] [SerializeField] private LuaComGroup[] m_LuaComGroups;

        private LuaTable scriptEnv;
        public Action<object> setDataAction;
        private bool _inited;
        public void SetLuaComs()
        {
            if (m_LuaComGroups == null)
                return;
            var length = m_LuaComGroups.Length;
            for (var i = 0; i < length; ++i)
                if (!m_LuaComGroups[i].SetLuaField(scriptEnv))
                    MDebug.LogError("Lua", "from Prefab name:" + gameObject.name);
        }

        public void SetData(object data)
        {
            // _inited is set before the checks. If the script or LuaEnv is missing, setup is never
            // retried and setDataAction stays null, so later calls do nothing.
            if (!_inited)
            {
                _inited = true;
                if (luaScript == null) return;
                if (LuaManager.LuaEnv == null) return;
                scriptEnv = LuaManager.LuaEnv.NewTable();
                var metaTable = LuaManager.LuaEnv.NewTable();
                // Names the script does not define are read from Lua globals, while its own
                // assignments stay in scriptEnv.
                metaTable.Set("__index", LuaManager.LuaEnv.Global);
                scriptEnv.SetMetaTable(metaTable);
                metaTable.Dispose();
                scriptEnv.Set("gameObject", gameObject);
                scriptEnv.Set("transform", transform);
                scriptEnv.Set("this", this);
                SetLuaComs();
                LuaManager.LuaEnv.DoString(luaScript.text, luaScript.name, scriptEnv);
                setDataAction = scriptEnv.Get<Action<object>>("SetData");
                scriptEnv.Get<Action>("OnInit")?.Invoke();
            }
            setDataAction?.Invoke(data);
        }

        private void OnDestroy()
        {
            setDataAction = null;
            if (scriptEnv != null) 
                scriptEnv.Dispose();
        }
    }
}
