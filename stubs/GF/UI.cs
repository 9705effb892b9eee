// Stand-in for the in-house framework (GF): UI forms. A form id maps to its view through the Resources file
// "UI/UIForms" (Assets/Resources/UI/UIForms.json: { "<form id>": "<Resources path of the view>", ... }); the view's
// root carries the form's UIFormBase. Forms live under the "UIRoot" object, kept across scene loads.
using System.Collections.Generic;
using GF.Common.Json;
using UnityEngine;

namespace GF.UI
{
    /// <summary>A form's script. Also works as a plain MonoBehaviour when it sits in a scene without an id.</summary>
    public class UIFormBase : MonoBehaviour
    {
        internal UIManager m_Manager;
        internal int m_FormId;

        protected virtual void OnInitFormData(object userData) { }
        protected virtual void OnOpenForm(object userData) { }
        protected virtual void OnCloseForm() { }
        protected virtual void OnBeforeDestroy() { }

        /// <summary>Closes the form: OnCloseForm, then it is deactivated. Does nothing when it is not open.</summary>
        public void Close()
        {
            if (m_Manager != null) { m_Manager.CloseUIForm(m_FormId); return; }
            if (!gameObject.activeSelf) return;
            OnCloseForm();
            gameObject.SetActive(false);
        }

        internal void InitForm(object userData) => OnInitFormData(userData);
        internal void OpenForm(object userData) => OnOpenForm(userData);
        internal void CloseForm() => OnCloseForm();

        void OnDestroy()
        {
            OnBeforeDestroy();
            m_Manager?.Forget(this);
        }
    }

    public class UIManager
    {
        const string FormTable = "UI/UIForms";
        Dictionary<int, string> m_Paths;
        readonly Dictionary<int, UIFormBase> m_Forms = new Dictionary<int, UIFormBase>();
        readonly HashSet<int> m_Open = new HashSet<int>(), m_Loading = new HashSet<int>();
        Transform m_Root;

        /// <summary>Opens the form: the first time its view is loaded under UIRoot and gets OnInitFormData; every open
        /// activates it, puts it on top and calls OnOpenForm. A form that is open already only comes to the top.</summary>
        public void OpenUIForm(int uiFormId, object userData = null)
        {
            if (IsExists(uiFormId)) { m_Forms[uiFormId].transform.SetAsLastSibling(); return; }
            if (!m_Forms.TryGetValue(uiFormId, out var form) || form == null)
            {
                form = Load(uiFormId);
                if (form == null) return;
                form.InitForm(userData);
            }
            m_Open.Add(uiFormId);
            form.gameObject.SetActive(true);
            form.transform.SetAsLastSibling();
            form.OpenForm(userData);
        }

        /// <summary>OnCloseForm, then the form is deactivated; a form that is not open is left alone.</summary>
        public void CloseUIForm(int uiFormId)
        {
            if (!m_Open.Remove(uiFormId) || !m_Forms.TryGetValue(uiFormId, out var form) || form == null) return;
            form.CloseForm();
            form.gameObject.SetActive(false);
        }

        public bool IsExists(int uiFormId) => m_Open.Contains(uiFormId) && m_Forms.TryGetValue(uiFormId, out var f) && f != null;
        public bool IsLoading(int uiFormId) => m_Loading.Contains(uiFormId);

        UIFormBase Load(int id)
        {
            if (m_Paths == null)
            {
                var table = Resources.Load<TextAsset>(FormTable);
                if (table == null) Debug.LogError($"UI form table Resources/{FormTable}.json not found.");
                m_Paths = new Dictionary<int, string>();
                if (table != null)
                    foreach (var pair in JsonMap.Read(table.text)) m_Paths[int.Parse(pair.Key)] = pair.Value;
            }
            if (!m_Paths.TryGetValue(id, out var path)) { Debug.LogWarning($"UI form {id} has no view in Resources/{FormTable}.json."); return null; }
            var view = Resources.Load<GameObject>(path);
            if (view == null) { Debug.LogError($"UI form {id}: no view at Resources/{path}."); return null; }
            m_Loading.Add(id);
            try
            {
                var go = Object.Instantiate(view, Root, false);
                var form = go.GetComponent<UIFormBase>();
                if (form == null) { Debug.LogError($"UI form {id}: the root of {path} has no UIFormBase."); Object.Destroy(go); return null; }
                form.m_Manager = this;
                form.m_FormId = id;
                m_Forms[id] = form;
                return form;
            }
            finally { m_Loading.Remove(id); }
        }

        Transform Root
        {
            get
            {
                if (m_Root == null)
                {
                    var go = new GameObject("UIRoot", typeof(RectTransform), typeof(Canvas));
                    Object.DontDestroyOnLoad(go);
                    m_Root = go.transform;
                }
                return m_Root;
            }
        }

        internal void Forget(UIFormBase form)
        {
            if (!m_Forms.TryGetValue(form.m_FormId, out var f) || !ReferenceEquals(f, form)) return;
            m_Forms.Remove(form.m_FormId);
            m_Open.Remove(form.m_FormId);
        }
    }
}

namespace GF.UI.Components
{
    public class GFImage : UnityEngine.UI.Image { }
}
