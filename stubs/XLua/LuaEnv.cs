// Stand-in for xLua (XLua): the Lua environment, handing the interpreting on to MoonSharp. C# objects handed to Lua are
// reached by reflection (every type is registered on first use); a Lua function given where C# expects a delegate
// (button.onClick:AddListener(function() ... end), LuaTable.Get<Action>) becomes that delegate. `require` asks the
// loaders added with AddLoader, in order; `print` goes to Debug.Log. One LuaEnv is used from one thread.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using MoonSharp.Interpreter;
using MoonSharp.Interpreter.Interop;
using MoonSharp.Interpreter.Interop.RegistrationPolicies;
using MoonSharp.Interpreter.Loaders;
using MoonSharp.Interpreter.Platforms;

namespace XLua
{
    public enum GenFlag { No = 0 }

    /// <summary>Marks a type Lua calls; here every type is reachable, so it only documents.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface)]
    public sealed class LuaCallCSharpAttribute : Attribute
    {
        public LuaCallCSharpAttribute(GenFlag flag = GenFlag.No) { }
    }

    public class LuaEnv
    {
        public delegate byte[] CustomLoader(ref string filepath);

        internal readonly Script m_Script;
        readonly List<CustomLoader> m_Loaders = new List<CustomLoader>();

        static LuaEnv()
        {
            // MoonSharp takes a process that has UnityEngine types for Unity and reaches for Unity's asset loader; this is
            // not Unity, so its platform flag is set back before the interpreter starts.
            typeof(PlatformAutoDetector).GetMethod("AutoDetectPlatformFlags", BindingFlags.Static | BindingFlags.NonPublic)?.Invoke(null, null);
            typeof(PlatformAutoDetector).GetProperty(nameof(PlatformAutoDetector.IsRunningOnUnity))?.SetValue(null, false);
            UserData.RegistrationPolicy = new AutoRegistration();
        }

        public LuaEnv()
        {
            m_Script = new Script(CoreModules.Preset_Complete);
            m_Script.Options.ScriptLoader = new Loader(m_Loaders);
            m_Script.Options.DebugPrint = s => UnityEngine.Debug.Log("LUA: " + s);
            Global = new LuaTable(this, m_Script.Globals);
        }

        public LuaTable Global { get; }

        /// <summary>A loader gets the module name given to require ("ui.login") and returns the code, or null to pass.</summary>
        public void AddLoader(CustomLoader loader) => m_Loaders.Add(loader);

        /// <summary>Runs a chunk; with env, the chunk's globals are that table. Returns the chunk's results.</summary>
        public object[] DoString(string chunk, string chunkName = "chunk", LuaTable env = null)
        {
            var result = m_Script.DoString(chunk, env?.m_Table, chunkName);
            if (result.Type == DataType.Tuple) return Array.ConvertAll(result.Tuple, v => LuaTable.FromLua(this, v));
            return result.IsVoid() ? Array.Empty<object>() : new[] { LuaTable.FromLua(this, result) };
        }

        public LuaTable NewTable() => new LuaTable(this, new Table(m_Script));

        sealed class Loader : IScriptLoader
        {
            readonly List<CustomLoader> m_Loaders;
            internal Loader(List<CustomLoader> loaders) { m_Loaders = loaders; }
            public string ResolveModuleName(string modname, Table globalContext) => modname;
            public string ResolveFileName(string filename, Table globalContext) => filename;
            public object LoadFile(string file, Table globalContext)
            {
                foreach (var loader in m_Loaders)
                {
                    var path = file;
                    var bytes = loader(ref path);
                    if (bytes != null) return Encoding.UTF8.GetString(bytes);
                }
                throw new ScriptRuntimeException($"module '{file}' not found");
            }
        }

        /// <summary>Registers every type Lua meets, and teaches MoonSharp to turn Lua functions into the delegate types
        /// its members take.</summary>
        sealed class AutoRegistration : IRegistrationPolicy
        {
            static readonly HashSet<Type> s_Delegates = new HashSet<Type>();
            public bool AllowTypeAutoRegistration(Type type) => true;
            public IUserDataDescriptor HandleRegistration(IUserDataDescriptor newDescriptor, IUserDataDescriptor oldDescriptor)
            {
                if (newDescriptor?.Type != null)
                    foreach (var m in newDescriptor.Type.GetMembers())
                    {
                        if (m is MethodInfo mi) foreach (var p in mi.GetParameters()) AddConverter(p.ParameterType);
                        else if (m is PropertyInfo pi) AddConverter(pi.PropertyType);
                        else if (m is FieldInfo fi) AddConverter(fi.FieldType);
                    }
                return InteropRegistrationPolicy.Automatic.HandleRegistration(newDescriptor, oldDescriptor);
            }
            static void AddConverter(Type t)
            {
                if (!typeof(Delegate).IsAssignableFrom(t) || t == typeof(Delegate) || t == typeof(MulticastDelegate) || t.ContainsGenericParameters) return;
                lock (s_Delegates) if (!s_Delegates.Add(t)) return;
                Script.GlobalOptions.CustomConverters.SetScriptToClrCustomConversion(DataType.Function, t, v => LuaTable.MakeDelegate(t, v.Function));
            }
        }
    }
}
