/*
 * Implements a UI form whose behaviour is written in a Lua script. When form data is initialized,
 * it builds a per-form environment table, runs the script in it, reads OnInit, OnOpen, OnClose and
 * OnBeforeDestroy, and calls OnInit. The open, close and destroy overrides each run the base logic
 * first and then the matching Lua function if the script defines one. LuaComGroup turns each
 * serialized LuaCom entry into an object found on its Transform and exposes it to Lua under its
 * Name.
 */
using System;
using GF.Common.Debug;
using GF.UI;
using GF.Common.Log;
using GF.DataTable;
using GF.Resource;
using GF.Common.Utility;

using UnityEngine;
using UnityEngine.UI;
using GF.UI.Components;
using XLua;

namespace SyriTra
{
    /// <summary>
    ///     挂在GameObject上 类似UIFormBase
    /// </summary>
    public class LuaForm : UIFormBase, ILuaBehaviour
    {
        private const string TAG = "LuaForm";

        private Action<object> onInit;
        private Action<object> onOpen;
        private Action onClose;
        private Action onBeforeDestroy;

        private LuaTable scriptEnv;

        public TextAsset luaScript;

        public string ModuleName;
        [Header("Lua组件分组")] [SerializeField] private LuaComGroup[] m_LuaComGroups;

        private UIFormBase baseUI;

        public void SetLuaComs()
        {
            //在表里设置luaField
            var length = m_LuaComGroups.Length;
            // A group that fails is logged with the prefab name, but the loop continues, so the
            // remaining groups are still set.
            for (var comGroupIndex = 0; comGroupIndex < length; ++comGroupIndex)
                if (!m_LuaComGroups[comGroupIndex].SetLuaField(scriptEnv))
                    MDebug.LogError("Lua", "from Prefab name:" + gameObject.name);
        }

        protected override void OnInitFormData(object userData)
        {
            base.OnInitFormData(userData);
            // Without a script or a Lua environment, every callback stays null and the overrides
            // below run only the base form logic.
            if (luaScript == null)
                return;
            if (LuaManager.LuaEnv == null)
                return;
            
            scriptEnv = LuaManager.LuaEnv.NewTable();
            var metaTable = LuaManager.LuaEnv.NewTable();
            // Names not found in scriptEnv fall back to Lua globals. Disposing the C# handle right
            // after does not detach the metatable, because scriptEnv still refers to it.
            metaTable.Set("__index", LuaManager.LuaEnv.Global);
            scriptEnv.SetMetaTable(metaTable);
            metaTable.Dispose();
            scriptEnv.Set("gameObject", gameObject);
            scriptEnv.Set("transform", transform);
            scriptEnv.Set("this", this);

            // The component fields are set before DoString, so the script's top-level code can
            // already read them.
            SetLuaComs();
            // The chunk name is always "LuaBehaviour", so Lua error messages from every form show
            // that name rather than the script asset's name.
            LuaManager.LuaEnv.DoString(luaScript.text, "LuaBehaviour", scriptEnv);

            // The functions are looked up after the script has run. A function the script does not
            // define gives a null delegate, which the ?.Invoke calls skip.
            onInit = scriptEnv.Get<Action<object>>("OnInit");
            onOpen = scriptEnv.Get<Action<object>>("OnOpen");
            onClose = scriptEnv.Get<Action>("OnClose");
            onBeforeDestroy = scriptEnv.Get<Action>("OnBeforeDestroy");

            onInit?.Invoke(userData);
        }

        protected override void OnOpenForm(object userData)
        {
            base.OnOpenForm(userData);
            onOpen?.Invoke(userData);
        }

        protected override void OnCloseForm()
        {
            base.OnCloseForm();
            onClose?.Invoke();
        }

        protected override void OnBeforeDestroy()
        {
            base.OnBeforeDestroy();
            // The Lua callback runs before the delegates and the environment are released, so the
            // script can still reach its fields.
            onBeforeDestroy?.Invoke();

            onInit = null;
            onOpen = null;
            onClose = null;
            onBeforeDestroy = null;

            luaScript = null;
            if (scriptEnv != null)
            {
                scriptEnv.Dispose();
                scriptEnv = null;
            }

            // Every entry in each group's LuaComs array is set to null, while the arrays keep
            // their length.
            int groupIndex = 0;
            int groupLength = m_LuaComGroups.Length;
            for (; groupIndex < groupLength; ++groupIndex)
            {
                LuaComGroup group = m_LuaComGroups[groupIndex];
                int comsIndex = 0;
                int comLength = group.LuaComs.Length;
                for (; comsIndex < comLength; comsIndex++)
                {
                    group.LuaComs[comsIndex] = null;
                }
                group = null;
            }
        }
    }


    /// <summary>
    ///     一组lua组件集合
    /// </summary>
    [Serializable]
    public class LuaComGroup
    {
        public string Name;
        public LuaCom[] LuaComs;

        /// <summary>
        /// For each entry, GameObject and Transform come straight from trans, and the other types
        /// come from GetComponent on it. A type with no case here, or a missing component, leaves
        /// obj null. That entry is then logged and makes the result false, but the loop goes on.
        /// Adding two entries with the same Name to a non-null dict throws, because Dictionary.Add
        /// rejects duplicate keys. A null luaEnv skips the Lua side.
        /// </summary>
        public bool SetLuaField(LuaTable luaEnv, System.Collections.Generic.Dictionary<string, UnityEngine.Object> dict = null)
        {
            var setSucess = true;
            var length = LuaComs.Length;
            for (var comIndex = 0; comIndex < length; ++comIndex)
            {
                var luaCom = LuaComs[comIndex];
                UnityEngine.Object obj = null;
                switch (luaCom.Type)
                {
                    case LuaComType.GameObject:
                        obj = luaCom.trans.gameObject;
                        break;

                    case LuaComType.Transform:
                        obj = luaCom.trans;
                        break;
                    case LuaComType.RectTransform:
                        obj = luaCom.trans.GetComponent<RectTransform>();
                        break;

                    case LuaComType.Button:
                        obj = luaCom.trans.GetComponent<Button>();
                        break;

                    case LuaComType.Image:
                        obj = luaCom.trans.GetComponent<Image>();
                        break;
                    case LuaComType.GFImage:
                        obj = luaCom.trans.GetComponent<GFImage>();
                        break;
                    case LuaComType.RawImage:
                        obj = luaCom.trans.GetComponent<RawImage>();
                        break;

                    case LuaComType.InputField:
                        obj = luaCom.trans.GetComponent<InputField>();
                        break;
                    
                    case LuaComType.Scrollbar:
                        obj = luaCom.trans.GetComponent<Scrollbar>();
                        break;

                    case LuaComType.ScrollRect:
                        obj = luaCom.trans.GetComponent<ScrollRect>();
                        break;

                    case LuaComType.Text:
                        obj = luaCom.trans.GetComponent<Text>();
                        break;
                }

                if (obj == null)
                {
                    MDebug.LogError("Lua",
                        "Error:can't find the com of set type! ComGroups:" + Name + "---LuaCom:" + luaCom.Name);
                    setSucess = false;
                }
                else
                {
                    dict?.Add(luaCom.Name, obj);
                    luaEnv?.Set(luaCom.Name, obj);
                }
            }

            return setSucess;
        }
    }

    /// <summary>
    ///     lua组件类型和实例加载的组件
    /// </summary>
    [Serializable]
    public class LuaCom
    {
        /// <summary>
        /// Name is the key used in the Lua table and in the dictionary. Type selects which object
        /// taken from trans is exposed.
        /// </summary>
        public string Name;
        public LuaComType Type;
        public Transform trans;
    }
}
