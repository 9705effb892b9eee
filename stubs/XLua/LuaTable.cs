// Stand-in for xLua (XLua): a Lua table as C# sees it, over a MoonSharp table. Reads honour a metatable whose __index
// is a table (a script environment falls back to the globals). Values set go to Lua as tables, numbers, strings or
// C# objects; values read come back as LuaTable, double, string, bool, the C# object, or the delegate asked for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Linq.Expressions;
using MoonSharp.Interpreter;

namespace XLua
{
    public class LuaTable : IDisposable
    {
        readonly LuaEnv m_Env;
        internal Table m_Table;

        internal LuaTable(LuaEnv env, Table table) { m_Env = env; m_Table = table; }

        public void Set(string key, object value) => m_Table.Set(key, ToLua(m_Env, value));

        public void SetMetaTable(LuaTable metaTable) => m_Table.MetaTable = metaTable?.m_Table;

        /// <summary>The value under key as T; a Lua function asked for as a delegate type becomes one; nil gives default.</summary>
        public T Get<T>(string key) => (T)Convert(Lookup(m_Table, key), typeof(T));

        /// <summary>Follows a dotted path ("a.b.c") through nested tables.</summary>
        public T GetInPath<T>(string path)
        {
            var v = DynValue.NewTable(m_Table);
            foreach (var part in path.Split('.'))
            {
                if (v.Type != DataType.Table) return default;
                v = Lookup(v.Table, part);
            }
            return (T)Convert(v, typeof(T));
        }

        public IEnumerable GetKeys()
        {
            foreach (var k in m_Table.Keys) yield return FromLua(m_Env, k);
        }

        /// <summary>Lets go of the table; Lua keeps it while Lua refers to it.</summary>
        public void Dispose() => m_Table = null;

        static DynValue Lookup(Table t, string key)
        {
            for (int depth = 0; t != null && depth < 100; depth++)
            {
                var v = t.RawGet(key);
                if (v != null && !v.IsNil()) return v;
                var index = t.MetaTable?.RawGet("__index");
                t = index != null && index.Type == DataType.Table ? index.Table : null;
            }
            return DynValue.Nil;
        }

        object Convert(DynValue v, Type type)
        {
            if (v == null || v.IsNil()) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type == typeof(LuaTable)) return v.Type == DataType.Table ? new LuaTable(m_Env, v.Table) : null;
            if (typeof(Delegate).IsAssignableFrom(type)) return v.Type == DataType.Function ? MakeDelegate(type, v.Function) : null;
            if (type == typeof(string)) return v.CastToString();
            if (type == typeof(object)) return FromLua(m_Env, v);
            return v.ToObject(type);
        }

        internal static object FromLua(LuaEnv env, DynValue v)
        {
            switch (v.Type)
            {
                case DataType.Nil: case DataType.Void: return null;
                case DataType.Table: return new LuaTable(env, v.Table);
                default: return v.ToObject();
            }
        }

        internal static DynValue ToLua(LuaEnv env, object value)
        {
            if (value == null) return DynValue.Nil;
            if (value is LuaTable t) return DynValue.NewTable(t.m_Table);
            return DynValue.FromObject(env.m_Script, value);
        }

        /// <summary>The Lua function behind each delegate made here, so that Lua reading one back gets its function.</summary>
        static readonly ConditionalWeakTable<Delegate, Closure> s_Functions = new ConditionalWeakTable<Delegate, Closure>();
        static readonly HashSet<Type> s_BackConverted = new HashSet<Type>();

        /// <summary>A delegate of the given type that calls the Lua function with its arguments and returns its result.</summary>
        internal static Delegate MakeDelegate(Type type, Closure fn)
        {
            lock (s_BackConverted)
                if (s_BackConverted.Add(type))
                    Script.GlobalOptions.CustomConverters.SetClrToScriptCustomConversion(type,
                        (Script script, object d) => s_Functions.TryGetValue((Delegate)d, out var f) ? DynValue.NewClosure(f) : null);
            var invoke = type.GetMethod("Invoke");
            var ps = Array.ConvertAll(invoke.GetParameters(), p => Expression.Parameter(p.ParameterType, p.Name));
            var args = Expression.NewArrayInit(typeof(object), Array.ConvertAll(ps, p => (Expression)Expression.Convert(p, typeof(object))));
            Expression body = Expression.Call(typeof(LuaTable).GetMethod(nameof(CallLua), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static),
                Expression.Constant(fn), args, Expression.Constant(invoke.ReturnType, typeof(Type)));
            if (invoke.ReturnType != typeof(void)) body = Expression.Convert(body, invoke.ReturnType);
            var del = Expression.Lambda(type, body, ps).Compile();
            s_Functions.AddOrUpdate(del, fn);
            return del;
        }

        static object CallLua(Closure fn, object[] args, Type returnType)
        {
            var result = fn.Call(Array.ConvertAll(args, a => a is LuaTable t ? DynValue.NewTable(t.m_Table) : DynValue.FromObject(fn.OwnerScript, a)));
            return returnType == typeof(void) ? null : result.ToScalar().ToObject(returnType);
        }
    }
}
