// Stand-in for DOTween (DG.Tweening): tweens that move a transform's value over the engine's frames.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear, OutBack }

    public class Tweener
    {
        static List<Tweener> s_Tweens = new List<Tweener>();

        static Tweener()
        {
            Engine.Frame += step;
            Engine.Resetting += s_Tweens.Clear;
        }

        Transform m_Target;
        string m_Property;
        float m_Duration;
        float m_Time;
        /// <summary>
        /// This stub defaults to Linear, unlike DOTween, whose default ease is OutQuad.
        /// </summary>
        Ease m_Ease = Ease.Linear;
        Action<float> m_Apply;

        internal Tweener(Transform target, string property, float duration, Action<float> apply)
        {
            m_Target = target;
            m_Property = property;
            m_Duration = duration;
            m_Apply = apply;
            // Here a new tween replaces one already running on the same target and property.
            // DOTween keeps both running unless the old one is killed.
            s_Tweens.RemoveAll(t => t.m_Target == target && t.m_Property == property);
            s_Tweens.Add(this);
        }

        public Tweener SetEase(Ease ease)
        {
            m_Ease = ease;
            return this;
        }

        public Tweener Play()
        {
            return this;
        }

        static void step(float seconds)
        {
            foreach (Tweener t in s_Tweens.ToArray())
            {
                if (!t.m_Target)
                {
                    s_Tweens.Remove(t);
                    continue;
                }
                t.m_Time += seconds;
                if (t.m_Time >= t.m_Duration)
                {
                    s_Tweens.Remove(t);
                    t.m_Apply(1f);
                }
                else
                {
                    t.m_Apply(ease(t.m_Ease, t.m_Time / t.m_Duration));
                }
            }
        }

        static float ease(Ease ease, float p)
        {
            if (ease == Ease.OutBack)
            {
                const float s = 1.70158f;
                p -= 1f;
                return p * p * ((s + 1f) * p + s) + 1f;
            }
            return p;
        }
    }

    public static class ShortcutExtensions
    {
        // p is 1 only at the end, where the value lands exactly on the end value.
        static float lerp(float a, float b, float p) => p == 1f ? b : a + (b - a) * p;
        static Vector2 lerp(Vector2 a, Vector2 b, float p) => p == 1f ? b : a + (b - a) * p;
        static Vector3 lerp(Vector3 a, Vector3 b, float p) => p == 1f ? b : a + (b - a) * p;

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.localScale;
            return new Tweener(target, "scale", duration, p => target.localScale = lerp(from, endValue, p));
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration)
        {
            float from = target.position.x;
            return new Tweener(target, "moveX", duration, p =>
            {
                Vector3 pos = target.position;
                pos.x = lerp(from, endValue, p);
                target.position = pos;
            });
        }

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
        {
            Vector2 from = target.anchoredPosition;
            return new Tweener(target, "anchorPos", duration, p => target.anchoredPosition = lerp(from, endValue, p));
        }

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration)
        {
            float from = target.anchoredPosition.x;
            return new Tweener(target, "anchorPosX", duration, p =>
            {
                Vector2 pos = target.anchoredPosition;
                pos.x = lerp(from, endValue, p);
                target.anchoredPosition = pos;
            });
        }

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration)
        {
            Vector2 from = target.sizeDelta;
            return new Tweener(target, "sizeDelta", duration, p => target.sizeDelta = lerp(from, endValue, p));
        }
    }
}
