// Stand-in for the Unity engine's constraints (UnityEngine.Animations): a ParentConstraint that, while active,
// moves its object after every LateUpdate to follow its sources: position = source.TransformPoint(translation
// offset) averaged by weight, rotation = the heaviest source's rotation * its rotation offset. With no weighted
// source it puts the object at translationAtRest.
using System.Collections.Generic;

namespace UnityEngine.Animations
{
    public struct ConstraintSource
    {
        public Transform sourceTransform { get; set; }
        public float weight { get; set; }
    }

    public sealed class ParentConstraint : Behaviour
    {
        static readonly List<ParentConstraint> s_Live = new List<ParentConstraint>();
        static ParentConstraint()
        {
            Engine.LateUpdating += () => { foreach (var c in s_Live.ToArray()) c.Evaluate(); };
            Engine.Resetting += s_Live.Clear;
        }

        readonly List<ConstraintSource> m_Sources = new List<ConstraintSource>();
        Vector3[] m_TranslationOffsets = new Vector3[0], m_RotationOffsets = new Vector3[0];

        public bool constraintActive { get; set; }
        public Vector3 translationAtRest { get; set; }
        public Vector3[] translationOffsets { get => (Vector3[])m_TranslationOffsets.Clone(); set => m_TranslationOffsets = Fit(value); }
        public Vector3[] rotationOffsets { get => (Vector3[])m_RotationOffsets.Clone(); set => m_RotationOffsets = Fit(value); }

        /// <summary>Replaces the sources; the offset arrays keep one entry per source.</summary>
        public void SetSources(List<ConstraintSource> sources)
        {
            if (sources == null) throw new System.ArgumentNullException(nameof(sources));
            m_Sources.Clear();
            m_Sources.AddRange(sources);
            m_TranslationOffsets = Fit(m_TranslationOffsets);
            m_RotationOffsets = Fit(m_RotationOffsets);
        }

        Vector3[] Fit(Vector3[] offsets)
        {
            var fit = new Vector3[m_Sources.Count];
            if (offsets != null) System.Array.Copy(offsets, fit, System.Math.Min(offsets.Length, fit.Length));
            return fit;
        }

        void OnEnable() { if (!s_Live.Contains(this)) s_Live.Add(this); }
        void OnDisable() => s_Live.Remove(this);

        void Evaluate()
        {
            if (m_Destroyed || !constraintActive || !isActiveAndEnabled) return;
            float total = 0, heaviest = 0;
            Vector3 position = Vector3.zero;
            Quaternion rotation = Quaternion.identity;
            for (int i = 0; i < m_Sources.Count; i++)
            {
                var s = m_Sources[i];
                if (s.sourceTransform == null || s.weight <= 0) continue;
                position += s.sourceTransform.TransformPoint(m_TranslationOffsets[i]) * s.weight;
                total += s.weight;
                // Unlike Unity, which blends the sources' rotations by weight, this stub takes the
                // rotation of the single heaviest source; when weights tie, the first one listed
                // wins, because only a strictly greater weight replaces it.
                if (s.weight > heaviest) { heaviest = s.weight; rotation = s.sourceTransform.rotation * Quaternion.Euler(m_RotationOffsets[i]); }
            }
            if (total <= 0) { transform.localPosition = translationAtRest; return; }
            transform.SetPositionAndRotation(position / total, rotation);
        }
    }
}
