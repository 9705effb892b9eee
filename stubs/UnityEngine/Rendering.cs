// Stand-in for the Unity engine (UnityEngine): cameras, renderers, colliders, canvases and audio. Nothing is drawn or
// played: each keeps the state the scripts set and read, and cameras do the viewport and world conversions.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Camera.main looks up every active camera on each read, as Unity's does, so cache it where it
    /// is read often.
    /// </summary>
    public class Camera : Behaviour
    {
        [SerializeField] bool m_Orthographic = true;
        [SerializeField] float m_OrthographicSize = 5, m_FieldOfView = 60, m_FarClipPlane = 1000, m_Depth;
        public float farClipPlane { get => m_FarClipPlane; set => m_FarClipPlane = value; }
        public float depth { get => m_Depth; set => m_Depth = value; }
        public float aspect => (float)Screen.width / Screen.height;
        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;

        public static Camera[] allCameras
        {
            get
            {
                var list = new List<Camera>();
                foreach (var go in Engine.AllSceneObjects())
                    foreach (var c in go.GetComponents<Camera>()) if (c.isActiveAndEnabled) list.Add(c);
                return list.ToArray();
            }
        }
        public static Camera main => Array.Find(allCameras, c => c.CompareTag("MainCamera"));

        float HalfHeight(float distance) => m_Orthographic ? m_OrthographicSize : distance * Mathf.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad);
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            float hh = HalfHeight(v.z), hw = hh * aspect;
            var local = new Vector3((v.x - 0.5f) * 2 * hw, (v.y - 0.5f) * 2 * hh, v.z);
            return transform.position + transform.rotation * local;
        }
        public Vector3 WorldToViewportPoint(Vector3 w)
        {
            var local = Quaternion.Inverse(transform.rotation) * (w - transform.position);
            float hh = HalfHeight(local.z), hw = hh * aspect;
            return new Vector3(local.x / (2 * hw) + 0.5f, local.y / (2 * hh) + 0.5f, local.z);
        }
        public Vector3 ViewportToScreenPoint(Vector3 v) => new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
        public Vector3 ScreenToViewportPoint(Vector3 s) => new Vector3(s.x / pixelWidth, s.y / pixelHeight, s.z);
        public Vector3 ScreenToWorldPoint(Vector3 s) => ViewportToWorldPoint(ScreenToViewportPoint(s));
        public Vector3 WorldToScreenPoint(Vector3 w) => ViewportToScreenPoint(WorldToViewportPoint(w));
    }

    public class Renderer : Component
    {
        [SerializeField] bool m_Enabled = true;
        [SerializeField] int m_SortingLayerID, m_SortingOrder;
        [SerializeField] int m_LightmapIndex = -1;
        [SerializeField] Vector4 m_LightmapScaleOffset = new Vector4(1, 1, 0, 0);
        [SerializeField] Material[] m_Materials = new Material[0];
        public bool enabled { get => m_Enabled; set => m_Enabled = value; }
        public int sortingLayerID { get => m_SortingLayerID; set => m_SortingLayerID = value; }
        public int sortingOrder { get => m_SortingOrder; set => m_SortingOrder = value; }
        public int lightmapIndex { get => m_LightmapIndex; set => m_LightmapIndex = value; }
        public Vector4 lightmapScaleOffset { get => m_LightmapScaleOffset; set => m_LightmapScaleOffset = value; }
        public bool isPartOfStaticBatch { get; internal set; }
        /// <summary>
        /// This returns the stored material itself, so a change to it reaches every renderer that
        /// holds it; Unity's getter gives this renderer its own copy.
        /// </summary>
        public Material material
        {
            get
            {
                if (m_Materials.Length == 0) m_Materials = new[] { new Material() { name = "Default" } };
                return m_Materials[0];
            }
            set => m_Materials = new[] { value };
        }
        public Material[] materials { get => m_Materials; set => m_Materials = value; }
    }
    public class MeshRenderer : Renderer { }
    public enum SpriteDrawMode { Simple, Sliced, Tiled }
    public class SpriteRenderer : Renderer
    {
        [SerializeField] Sprite m_Sprite;
        [SerializeField] Color m_Color = Color.white;
        [SerializeField] Vector2 m_Size = Vector2.one;
        [SerializeField] SpriteDrawMode m_DrawMode;
        public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
        public Color color { get => m_Color; set => m_Color = value; }
        public Vector2 size { get => m_Size; set => m_Size = value; }
        public SpriteDrawMode drawMode { get => m_DrawMode; set => m_DrawMode = value; }
    }

    public struct SortingLayer
    {
        static readonly List<string> s_Names = new List<string> { "Default" };
        public static int NameToID(string name)
        {
            var i = s_Names.IndexOf(name);
            if (i < 0) { s_Names.Add(name); i = s_Names.Count - 1; }
            return i;
        }
    }

    public class Collider2D : Behaviour { }
    public class BoxCollider2D : Collider2D { public Vector2 size { get; set; } = Vector2.one; }
    public class PolygonCollider2D : Collider2D
    {
        [SerializeField] Vector2[] m_Points = new Vector2[0];
        public Vector2[] points { get => m_Points; set => m_Points = value; }
    }

    public sealed class Canvas : Behaviour
    {
        [SerializeField] int m_SortingOrder;
        public int sortingOrder { get => m_SortingOrder; set => m_SortingOrder = value; }
        public int sortingLayerID { get; set; }
    }
    public sealed class CanvasGroup : Behaviour
    {
        [SerializeField] float m_Alpha = 1;
        [SerializeField] bool m_Interactable = true;
        public float alpha { get => m_Alpha; set => m_Alpha = Mathf.Clamp01(value); }
        public bool interactable { get => m_Interactable; set => m_Interactable = value; }
    }

    /// <summary>Plays nothing: it records the clip and whether it is playing (a one-shot lasts its clip's length).</summary>
    public sealed class AudioSource : Behaviour
    {
        [SerializeField] AudioClip m_Clip;
        [SerializeField] bool m_Loop, m_PlayOnAwake = true;
        [SerializeField] float m_Volume = 1;
        double m_StartTime = double.NegativeInfinity;
        bool m_Playing;
        public AudioClip clip { get => m_Clip; set => m_Clip = value; }
        public bool loop { get => m_Loop; set => m_Loop = value; }
        public bool playOnAwake { get => m_PlayOnAwake; set => m_PlayOnAwake = value; }
        public float volume { get => m_Volume; set => m_Volume = Mathf.Clamp01(value); }
        public float time => m_Playing ? (float)(Time.s_Time - m_StartTime) : 0;
        public bool isPlaying => m_Playing && m_Clip != null && (m_Loop || Time.s_Time - m_StartTime < m_Clip.length);
        public void Play() { m_Playing = true; m_StartTime = Time.s_Time; }
        public void Stop() { m_Playing = false; }
        /// <summary>
        /// Pause works like Stop here, so time then reads 0; Unity keeps the paused position.
        /// </summary>
        public void Pause() { m_Playing = false; }
    }

    public sealed class LightmapData
    {
        public Texture2D lightmapColor { get; set; }
    }
    public static class LightmapSettings
    {
        public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];
    }
    public static class StaticBatchingUtility
    {
        /// <summary>Marks every renderer under the root as part of one static batch.</summary>
        public static void Combine(GameObject staticBatchRoot)
        {
            foreach (var r in staticBatchRoot.GetComponentsInChildren<Renderer>(true)) r.isPartOfStaticBatch = true;
        }
    }
}

namespace UnityEngine
{
    public static class RectTransformUtility
    {
        /// <summary>The screen point on the rectangle's plane (a camera-less canvas maps screen to world 1:1).</summary>
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            if (cam == null) { worldPoint = new Vector3(screenPoint.x, screenPoint.y, rect != null ? rect.position.z : 0); return true; }
            var depth = rect != null ? Vector3.Dot(rect.position - cam.transform.position, cam.transform.forward) : 0;
            worldPoint = cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, depth));
            return true;
        }
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) =>
            cam == null ? (Vector2)worldPoint : (Vector2)cam.WorldToScreenPoint(worldPoint);
    }
}
