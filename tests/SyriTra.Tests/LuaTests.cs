/*
 * Checks the game's Lua side: Main running at preload, a Lua form's hooks through open, close,
 * reopen and destroy, a Lua component given data, and an HTTP post built from a Lua table.
 * LuaPrints collects what Lua prints while an action runs by hooking Unity's log, because LuaEnv
 * routes print to Debug.Log with a "LUA: " prefix. The HTTP test serves one request from an
 * HttpListener on a free loopback port and steps frames until the Lua callback arrives.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using GF.Http;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace SyriTra.Tests
{
    /// <summary>The Lua environment, a Lua form and a Lua component with their bound views, HTTP from Lua (job 24).</summary>
    public class LuaTests
    {
        /// <summary>The lines Lua prints while the action runs.</summary>
        static List<string> LuaPrints(Action action)
        {
            var lines = new List<string>();
            // Only messages with the five-character "LUA: " prefix are kept, with the prefix cut
            // off; all other log output is ignored.
            Application.LogCallback onLog = (text, trace, type) => { if (text.StartsWith("LUA: ")) lines.Add(text.Substring(5)); };
            Application.logMessageReceived += onLog;
            // The handler is removed in finally, so an action that throws does not leave it
            // collecting messages for later tests.
            try { action(); }
            finally { Application.logMessageReceived -= onLog; }
            return lines;
        }

        [Fact]
        public void MainRunsAtPreloadAndALuaFormRunsItsHooksWithItsBoundViews()
        {
            Play play = null;
            Assert.Equal(new[] { "Main loaded" }, LuaPrints(() => play = new Play("game").Do("wait 3")));
            // pcall returns false and the error. The loader chain throws "module ... not found"
            // when every added loader returns null.
            var missing = LuaManager.LuaEnv.DoString("return pcall(require, 'NoSuchModule')");
            Assert.Equal(false, missing[0]);
            Assert.Contains("module 'NoSuchModule' not found", missing[1].ToString());

            // Form 900 is opened with a title argument. Each step's prints are appended, so the
            // final list gives the hook order for the whole sequence.
            var hooks = LuaPrints(() => GameEntry.UI.OpenUIForm(900, "你好，小字"));
            Assert.Contains("TitleText  \"你好，小字\"", play.Screen());
            hooks.AddRange(LuaPrints(() => play.Do("click CloseBtn")));
            Assert.DoesNotContain("UILuaNotice", play.Screen());
            hooks.AddRange(LuaPrints(() => GameEntry.UI.OpenUIForm(900, "再见")));
            Assert.Contains("TitleText  \"再见\"", play.Screen());
            hooks.AddRange(LuaPrints(() =>
            {
                // Destroying the form's object and stepping one frame fires OnBeforeDestroy.
                // OnInit appears only once, so reopening after close does not init again.
                Object.Destroy(GameObject.Find("UIRoot/UILuaNotice(Clone)"));
                play.Do("frames 1");
            }));
            Assert.Equal(new[] { "UILuaNotice OnInit", "UILuaNotice OnOpen", "UILuaNotice OnClose", "UILuaNotice OnOpen",
                "UILuaNotice OnBeforeDestroy" }, hooks);
            play.NoScriptFailed();
        }

        [Fact]
        public void ALuaComponentInitsOnItsFirstDataAndShowsEachDataItIsGiven()
        {
            var play = new Play("game").Do("wait 3");
            var item = Object.Instantiate(Resources.Load<GameObject>("UI/UIPrefab/FormChinese/UILuaItem"));
            var lua = item.GetComponent<LuaComponent>();
            // Only the first SetData inits. The second replaces the shown value, so the label
            // reads the last data, 3, as text.
            var prints = LuaPrints(() => { lua.SetData("钥"); lua.SetData(3); });
            Assert.Equal(new[] { "UILuaItem OnInit" }, prints);
            Assert.Equal("3", item.transform.Find("Label").GetComponent<UnityEngine.UI.Text>().text);
            play.NoScriptFailed();
        }

        [Fact]
        public void SendHttpDataPostsTheLuaTableFieldsAsAFormAndCallsBackWithTheAnswer()
        {
            var play = new Play("game").Do("wait 3");
            // Binding port 0 lets the OS pick a free loopback port; the probe is stopped so
            // HttpListener can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            using var server = new HttpListener();
            server.Prefixes.Add($"http://127.0.0.1:{port}/");
            server.Start();
            // The server task handles exactly one request, answers "ok" and returns the request's
            // method and body.
            var received = Task.Run(() =>
            {
                var context = server.GetContext();
                var body = new StreamReader(context.Request.InputStream).ReadToEnd();
                var answer = System.Text.Encoding.UTF8.GetBytes("ok");
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
                return (context.Request.HttpMethod, body);
            });

            // DoString returns the chunk's single result, a LuaTable, whose fields SendHttpData
            // posts as the form.
            var table = (XLua.LuaTable)LuaManager.LuaEnv.DoString("return { name = 'xiaozi', level = 3 }")[0];
            HttpCallBackArgs args = null;
            GameEntry.Lua.SendHttpData($"http://127.0.0.1:{port}/score", a => args = a, table);
            Assert.True(received.Wait(10000));
            // Steps one frame and sleeps 10 ms, up to 300 times, until the callback has set args.
            for (int i = 0; i < 300 && args == null; i++) { play.Do("frames 1"); System.Threading.Thread.Sleep(10); }

            Assert.Equal("POST", received.Result.HttpMethod);
            // Fields are compared as a set because Lua does not fix the order in which a table's
            // keys are walked.
            var fields = new HashSet<string>(received.Result.body.Split('&'));
            Assert.Equal(new HashSet<string> { "name=xiaozi", "level=3" }, fields);
            Assert.False(args.HasError);
            Assert.Equal("ok", args.Value);
            play.NoScriptFailed();
        }
    }
}
