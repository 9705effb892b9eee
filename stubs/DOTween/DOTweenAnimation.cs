// Stand-in for DOTween Pro's DOTweenAnimation component (DG.Tweening): one tween that a view describes with its
// serialized fields, made in Awake (playing at once when autoPlay) and driven by DORestart/DOPlayForward/DOPlayBackwards.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        public enum AnimationType { None = 0, Move = 1, LocalMove = 2, Scale = 5, Fade = 7 }

        public AnimationType animationType;
        /// <summary>The tweened object (empty: this one). A Fade fades it if it is a CanvasGroup, Graphic or SpriteRenderer,
        /// else the first of those on its object.</summary>
        public Component target;
        public float duration = 1, delay;
        public Ease easeType = Ease.OutQuad;
        public int loops = 1;
        public LoopType loopType;
        public bool isRelative, autoPlay = true, autoKill = true;
        public float endValueFloat;
        public Vector3 endValueV3;

        Tween m_Tween;

        void Awake() => CreateTween();
        void OnDestroy() { m_Tween?.Kill(); m_Tween = null; }

        /// <summary>Back to the start values and plays again (a killed tween is made again first).</summary>
        public void DORestart() { if (Ready()) m_Tween.Restart(); }
        public void DOPlayForward() { if (Ready()) m_Tween.PlayForward(); }
        public void DOPlayBackwards() { if (Ready()) m_Tween.PlayBackwards(); }

        bool Ready()
        {
            if (m_Tween == null || m_Tween.m_Killed) CreateTween();
            return m_Tween != null;
        }

        void CreateTween()
        {
            var tr = target != null ? target.transform : transform;
            Tweener t;
            switch (animationType)
            {
                case AnimationType.Move: t = tr.DOMove(endValueV3, duration); break;
                case AnimationType.LocalMove:
                    t = Tweener.To(tr, () => tr.localPosition, v => tr.localPosition = v, endValueV3, duration, Plugins.Options.TweenValues.Lerp, Plugins.Options.TweenValues.Add);
                    break;
                case AnimationType.Scale:
                    t = Tweener.To(tr, () => tr.localScale, v => tr.localScale = v, endValueV3, duration, Plugins.Options.TweenValues.Lerp, Plugins.Options.TweenValues.Add);
                    break;
                case AnimationType.Fade: t = Fade(); break;
                default: t = null; break;
            }
            m_Tween = t;
            if (t == null) return;
            t.SetEase(easeType).SetDelay(delay).SetLoops(loops).SetAutoKill(autoKill);
            t.m_LoopType = loopType;
            t.m_Relative = isRelative;
            t.m_Playing = autoPlay;
        }

        Tweener Fade()
        {
            var go = target != null ? target.gameObject : gameObject;
            var c = target is CanvasGroup || target is Graphic || target is SpriteRenderer ? target
                : (Component)go.GetComponent<CanvasGroup>() ?? (Component)go.GetComponent<Graphic>() ?? go.GetComponent<SpriteRenderer>();
            switch (c)
            {
                case CanvasGroup g: return g.DOFade(endValueFloat, duration);
                case Graphic g: return ShortcutExtensions.FadeGraphic(g, endValueFloat, duration);
                case SpriteRenderer s: return s.DOFade(endValueFloat, duration);
                default: Debug.LogWarning($"DOTweenAnimation on '{name}': nothing to fade."); return null;
            }
        }
    }
}
