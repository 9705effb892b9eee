/*
 * Owns the single static LuaEnv and loads Lua code from an asset bundle. Init creates the
 * environment, adds MyLoader as a require loader, and then makes sure the bundle is loaded before
 * running "require 'Main'". MyLoader maps a module name to a .bytes asset in that bundle, which is
 * held only through a weak reference. SendHttpData copies a Lua table's keys and values into an
 * HTTP post through GameEntry.Http.
 */
using System.Text;
using GF.Common.IO;
using GF.Common.Log;
using GF.Common.Utility;
using GF.DataTable;
using GF.Http;
using GF.Resource;
using UnityEngine;
using XLua;
using Object = UnityEngine.Object;
using TextAsset = UnityEngine.TextAsset;
using UnityEngine.Networking;
using System;
using GF.Common.Event;
using GF.Pool;

namespace SyriTra
{
    /// <summary>
    ///     Lua脚本管理器,用于获取Lua脚本、执行Lua脚本、停止运行Lua脚本等功能
    /// </summary>
    public class LuaManager : MonoBehaviour
    {
        public static LuaEnv LuaEnv;

        public const string m_LuaScriptsFolder = "Download/XLuaLogic";
        public const string m_luaABFileName = "download/xlualogic";

        private System.WeakReference m_CurrAssetBundle;

        public BetterMemoryStream LoadDatatableMs { get; private set; }
        
        private void Awake()
        {
            // Registers this instance in Awake, so other code can reach it before Init runs.
            GameEntry.Lua = this;
        }

        public void Init()
        {
            LuaEnv = new LuaEnv();
            LuaEnv.AddLoader(MyLoader);
            LoadLuaAssetBundle();
        }

        private void LoadLuaAssetBundle()
        {
            // A bundle that was never loaded, or has since been collected, is loaded again. Main
            // is required only inside the callback and only when the bundle arrives non-null, so a
            // failed load runs nothing.
            if (m_CurrAssetBundle == null || !m_CurrAssetBundle.IsAlive)
            {
                GameEntry.ResourceLoader.LoadAssetBundle(m_luaABFileName, null, (AssetBundle luaBundle) =>
                {
                    if (luaBundle != null)
                    {
                        m_CurrAssetBundle = new WeakReference(luaBundle);
                        this.DoString("require 'Main'");
                    }
                });
            }
            else
            {
                this.DoString("require 'Main'");
            }
        }

        private byte[] MyLoader(ref string filepath)
        {
            //filepath也就是传入的例如Main.lua require这句话时候的Main
            StringBuilder stringBuilder = StringUtility.AllocStringBuilder();
            // A module name such as "ui.login" becomes "ui/login.bytes", and the asset is then
            // looked up under the part that GetLastPathName returns.
            stringBuilder.Append(filepath.Replace(".", "/")).Append(".bytes");
            string filename = IPathUtility.GetLastPathName(stringBuilder.ToString());
            // A bundle collected since the last load is loaded again.
            if (!m_CurrAssetBundle.IsAlive)
            {
                GameEntry.ResourceLoader.LoadAssetBundle(m_luaABFileName, null, (AssetBundle bundle) => m_CurrAssetBundle = new WeakReference(bundle));
            }
            TextAsset asset = (m_CurrAssetBundle.Target as AssetBundle).LoadAsset<TextAsset>(filename);
            // A name the bundle does not hold is passed on, so the next loader can try it.
            if (asset == null)
            {
                return null;
            }
            byte[] luaCodeBytes = asset.bytes;
            // When the first three bytes match these values, they are overwritten with spaces (32)
            // before the code is handed to Lua.
            if (luaCodeBytes.Length >= 3 && luaCodeBytes[0] == 239 && luaCodeBytes[1] == 187 && luaCodeBytes[2] == 191)
                luaCodeBytes[0] = luaCodeBytes[1] = luaCodeBytes[2] = 32;
            return luaCodeBytes;
        }

        /// <summary>
        /// Runs the code in the global environment, not in a per-object table.
        /// </summary>
        public void DoString(string str)
        {
            LuaEnv.DoString(str);
        }

        public void SendHttpData(string url, HttpSendDataCallBack callBack, LuaTable luaTable)
        {
            string key;
            HttpManager.HttpUserPostData postData = GameEntry.Http.GetHttpUserPostData();
            // Each key, turned into a string, becomes a post field whose value is the table's
            // value read as a string.
            System.Collections.IEnumerator keypairs = luaTable.GetKeys().GetEnumerator();
            while (keypairs.MoveNext())
            {
                key = keypairs.Current.ToString();
                postData[key] = luaTable.GetInPath<string>(key);
            }

            GameEntry.Http.SendData(url,callBack,true,postData);
        }

    }
}
