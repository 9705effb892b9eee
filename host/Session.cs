using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace SyriTra.Host
{
    /// <summary>
    /// The host's side of the engine: builds a scene, runs its frame loop and takes the typed commands.
    /// The program and the tests both play through it.
    /// </summary>
    public sealed class Session
    {
        public const string Help =
            "commands: click <name> [n] | joystick <x> <y> [seconds] | drag <name> [n] <col> <row> | key <KeyCode> | frames <n> | wait <seconds> | screen | help | quit";
        readonly TextWriter m_Out;

        public Session(string scene, TextWriter output)
        {
            m_Out = output;
            Engine.Reset();
            if (scene == "lightmap") Scenes.Lightmap();
            else if (scene == "game") Scenes.Game();
            else throw new ArgumentException($"unknown scene '{scene}'");
            Engine.Step();
        }

        public bool Quit => Engine.QuitRequested;

        /// <summary>Runs one typed command; a command that acts on the game is followed by one frame.</summary>
        public void Execute(string line)
        {
            var words = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return;
            switch (words[0].ToLowerInvariant())
            {
                case "frames": Engine.Step(int.Parse(words[1])); break;
                case "wait": Engine.Step(Frames(Num(words[1]))); break;
                case "key": Input.PressKey(Enum.Parse<KeyCode>(words[1], true)); Engine.Step(); break;
                case "click": Click(words[1], words.Length > 2 ? int.Parse(words[2]) : 0); Engine.Step(); break;
                case "drag":
                    Drag(words[1], words.Length > 4 ? int.Parse(words[2]) : 0, int.Parse(words[words.Length - 2]), int.Parse(words[words.Length - 1]));
                    break;
                case "joystick":
                    Joystick(new Vector2(Num(words[1]), Num(words[2])), words.Length > 3 ? Num(words[3]) : 0.2f);
                    break;
                case "screen": m_Out.Write(Screen()); break;
                case "quit": Engine.Quit(); break;
                case "help": m_Out.WriteLine(Help); break;
                default: m_Out.WriteLine($"unknown command '{words[0]}'. {Help}"); break;
            }
        }

        static float Num(string word) => float.Parse(word, CultureInfo.InvariantCulture);
        static int Frames(float seconds) => (int)Math.Round(seconds / Engine.FrameTime);

        /// <summary>Holds the on-screen joystick in a direction for a time, then lets go (one frame more).</summary>
        void Joystick(Vector2 direction, float seconds)
        {
            var stick = Shown<ETCJoystick>(null, 0)?.GetComponent<ETCJoystick>();
            if (stick == null) { m_Out.WriteLine("no joystick is shown"); return; }
            stick.onMoveStart.Invoke();
            for (int i = Math.Max(1, Frames(seconds)); i > 0; i--)
            {
                stick.onMove.Invoke(direction);
                Engine.Step();
            }
            stick.onMoveEnd.Invoke();
            Engine.Step();
        }

        /// <summary>The shown object (of that name, when one is given) with a T: the n-th from the top of the screen print
        /// when n is given, else the last (top-most); null when there is none.</summary>
        static GameObject Shown<T>(string name, int n)
        {
            var found = new List<GameObject>();
            foreach (var go in Engine.AllSceneObjects())
                if ((name == null || go.name == name) && go.activeInHierarchy && go.GetComponent<T>() != null) found.Add(go);
            return n > 0 ? (n <= found.Count ? found[n - 1] : null) : (found.Count > 0 ? found[found.Count - 1] : null);
        }

        /// <summary>Clicks the shown object of that name that takes clicks (a button), picked as <see cref="Shown{T}"/> does.</summary>
        void Click(string name, int n)
        {
            var target = Shown<IPointerClickHandler>(name, n);
            if (target == null) { m_Out.WriteLine($"no button named '{name}' is shown"); return; }
            var data = new PointerEventData(EventSystem.current) { pointerPress = target };
            ExecuteEvents.Execute(target, data, ExecuteEvents.pointerDownHandler);
            ExecuteEvents.Execute(target, data, ExecuteEvents.pointerUpHandler);
            ExecuteEvents.Execute(target, data, ExecuteEvents.pointerClickHandler);
        }

        /// <summary>Drags the shown object of that name that takes drags (the n-th from the top of the screen print when n
        /// is given, else the top-most) to the map cell (col, row): a touch whose first motion is upward begins the drag,
        /// one frame of dragging follows, and it is let go at the cell's point on the screen (one frame each).</summary>
        void Drag(string name, int n, int col, int row)
        {
            var target = Shown<IDragHandler>(name, n);
            var chunk = SyriTra.GameEntry.ChunkList?.CurrentChunk;
            if (target == null || chunk == null) { m_Out.WriteLine(target == null ? $"no draggable object named '{name}' is shown" : "no map is shown"); return; }
            Vector2 point = Camera.main.WorldToScreenPoint(chunk.GetPos(row, col) + new Vector3(0.22f, 0.22f, 0));
            var data = new PointerEventData(EventSystem.current) { pointerDrag = target, pointerEnter = target, dragging = true, delta = new Vector2(0, 10) };
            Input.SetTouch(point, new Vector2(0, 10), TouchPhase.Began);
            data.position = point;
            ExecuteEvents.Execute(target, data, ExecuteEvents.beginDragHandler);
            Engine.Step();
            Input.SetTouch(point, Vector2.zero, TouchPhase.Moved);
            ExecuteEvents.Execute(target, data, ExecuteEvents.dragHandler);
            Engine.Step();
            Input.SetTouch(point, Vector2.zero, TouchPhase.Ended);
            ExecuteEvents.Execute(target, data, ExecuteEvents.endDragHandler);
            Engine.Step();
        }

        /// <summary>The stand-in's whole rendering: every active object that shows something, with what it shows.</summary>
        public string Screen()
        {
            var sb = new StringBuilder();
            foreach (var root in Engine.Roots()) Print(root.transform, 0, sb);
            return sb.ToString();
        }

        /// <summary>Prints the object when it or something under it shows something.</summary>
        static void Print(Transform t, int depth, StringBuilder sb)
        {
            if (!t.gameObject.activeInHierarchy) return;
            var shown = new List<string>();
            foreach (var c in t.GetComponents<Component>())
            {
                var d = Describe(c);
                if (d != null) shown.Add(d);
            }
            var children = new StringBuilder();
            foreach (Transform child in t) Print(child, depth + 1, children);
            if (shown.Count == 0 && children.Length == 0) return;
            sb.Append(' ', depth * 2).Append(t.name);
            if (shown.Count > 0) sb.Append("  ").Append(string.Join("  ", shown));
            sb.AppendLine().Append(children);
        }

        static string Describe(Component c)
        {
            switch (c)
            {
                case Text t: return $"\"{t.text}\"";
                case Button b: return b.interactable ? "[button]" : "[button, disabled]";
                case Image i: return i.color.a <= 0 ? null : i.sprite != null ? $"image {i.sprite.name}" : "image";
                case UnityEngine.Playables.PlayableDirector d: return d.enabled ? $"timeline {d.time:0.0}/{d.duration:0.0} s" : null;
                case CanvasGroup g: return g.alpha < 1 ? $"alpha {g.alpha:0.00}" : null;
                case SpriteRenderer sr: return sr.color.a <= 0 ? null : $"sprite {sr.sprite?.name} at {sr.transform.position}";
                case Spine.Unity.SkeletonAnimation sa: return sa.state.GetCurrent(0) == null ? null : $"spine {sa.state.GetCurrent(0).animation.Name} at {sa.transform.position}";
                case Renderer r when r.lightmapIndex >= 0:
                    var s = $"{r.GetType().Name} lightmap {r.lightmapIndex} {r.lightmapScaleOffset}";
                    return r.isPartOfStaticBatch ? s + " static-batched" : s;
                default: return null;
            }
        }
    }

    /// <summary>The start objects of the scenes; scenes are not written, so they are built here in code.</summary>
    public static class Scenes
    {
        /// <summary>
        /// The game's first scene: GameEntry with its inactive Components child (contexts, models, the cameras
        /// and loading view of GameComponent, dialogs, Lua, the SDK components). GameEntry.Start switches them on.
        /// </summary>
        public static void Game()
        {
            var entry = new GameObject("GameEntry");
            var components = new GameObject("Components");
            components.SetActive(false);
            components.transform.SetParent(entry.transform);
            Set(entry.AddComponent<SyriTra.GameEntry>(), "Components", components);

            Set(components.AddComponent<SyriTra.ContextComponent>(), "m_AvailableTypeNames",
                new[] { "SyriTra.GameContext", "SyriTra.SceneContext", "SyriTra.DialogContext" });
            Set(components.AddComponent<SyriTra.ModelComponent>(), "m_AvailableTypeNames",
                new[] { "SyriTra.AccountModel", "SyriTra.LevelModel" });
            components.AddComponent<SyriTra.ResComponent>();

            var mainCamera = new GameObject("Main Camera", typeof(Camera), typeof(Cinemachine.CinemachineBrain)) { tag = "MainCamera" };
            mainCamera.transform.position = new Vector3(0, 0, -10);
            mainCamera.transform.SetParent(components.transform);
            var uiCamera = new GameObject("UICamera", typeof(Camera));
            uiCamera.transform.SetParent(components.transform);
            var virtualCamera = new GameObject("CM vcam2D", typeof(Cinemachine.CinemachineVirtualCamera), typeof(Cinemachine.CinemachineConfiner2D));
            virtualCamera.transform.SetParent(components.transform);
            var canvas = new GameObject("UICanvas", typeof(RectTransform), typeof(Canvas));
            canvas.transform.SetParent(components.transform);
            var loading = Object.Instantiate(Resources.Load<GameObject>("UI/UIPrefab/FormChinese/Loading"), canvas.transform);
            loading.name = "Loading";

            var game = components.AddComponent<SyriTra.GameComponent>();
            game.MainCamera = mainCamera.GetComponent<Camera>();
            game.UICamera = uiCamera.GetComponent<Camera>();
            game.Loading = loading.GetComponent<SyriTra.Loading>();
            game.VirtualCamera2D = virtualCamera.GetComponent<Cinemachine.CinemachineVirtualCamera>();
            game.MyConfiner2D = virtualCamera.GetComponent<Cinemachine.CinemachineConfiner2D>();
            game.UIGroup = new GameObject[0];

            var dialog = components.AddComponent<SyriTra.DialogComponent>();
            dialog.GameCamera = game.MainCamera;
            dialog.UICanvas = canvas.GetComponent<Canvas>();
            dialog.UIRoot = (RectTransform)canvas.transform;
            dialog.PopupPrefab = Resources.Load<GameObject>("UI/UIPrefab/FormChinese/DialogPopup");

            components.AddComponent<SyriTra.LuaManager>();
            var tracking = components.AddComponent<TrackingIOComponent>();
            tracking.Appkey = "syritra-local";
            tracking.ChannelId = "0";
            components.AddComponent<TopOnComponent>();
        }

        /// <summary>Sets a serialized field the scene would hold (the engine's serializer does the same).</summary>
        static void Set(object target, string field, object value) =>
            target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).SetValue(target, value);

        /// <summary>001_GFTests' LightmapAttach test scene: a Test object whose Prefab is a small view with renderers.</summary>
        public static void Lightmap()
        {
            var test = new GameObject("Test").AddComponent<GFTests.Renderer.LightmapAttach.Test>();
            test.Prefab = Resources.Load<GameObject>("LightmapAttach/LightmapBuilding");
            test.StaticBatching = true;
            new GameObject("PoissonDiskSampling").AddComponent<GFTests.Common.Math.TEST_PoissonDiskSampling2D>();
        }
    }
}
