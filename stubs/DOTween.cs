// Stand-in for DOTween (DG.Tweening): a small working replacement whose tweens run on the engine
// stand-in's frame loop, with only the members that the game calls.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum Ease
    {
        OutQuad,
        OutCubic,
        InOutCubic
    }

    public enum LoopType
    {
        Yoyo
    }

    public class Tween
    {
        internal Action<float> apply;
        internal float duration;
        float elapsed;
        internal object id;
        Ease ease = Ease.OutQuad;
        int loops = 1;
        bool yoyo;
        Action onUpdate;
        Action onComplete;

        public Tween SetId(object id)
        {
            this.id = id;
            return this;
        }

        public Tween SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        /// <summary>
        /// A loops value of -1, which means infinite in DOTween, is taken literally here: Step then
        /// finds the tween already past its end and completes it on the first frame.
        /// </summary>
        public Tween SetLoops(int loops, LoopType loopType)
        {
            this.loops = loops;
            yoyo = loopType == LoopType.Yoyo;
            return this;
        }

        public Tween OnUpdate(Action action)
        {
            onUpdate = action;
            return this;
        }

        public Tween OnComplete(Action action)
        {
            onComplete = action;
            return this;
        }

        // Moves the tween on by time and says whether it has ended.
        internal bool Step(float time)
        {
            elapsed = Math.Min(elapsed + time, duration * loops);
            int loop = Math.Min((int)(elapsed / duration), loops - 1);
            float t = (elapsed - loop * duration) / duration;
            if (yoyo && loop % 2 == 1)
            {
                t = 1 - t;
            }
            apply(Eased(t));
            onUpdate?.Invoke();
            if (elapsed < duration * loops)
            {
                return false;
            }
            onComplete?.Invoke();
            return true;
        }

        float Eased(float t)
        {
            switch (ease)
            {
                case Ease.OutCubic:
                    return 1 - (1 - t) * (1 - t) * (1 - t);
                case Ease.InOutCubic:
                    return t < 0.5f ? 4 * t * t * t : 1 - (float)Math.Pow(2 - 2 * t, 3) / 2;
                default:
                    return 1 - (1 - t) * (1 - t);
            }
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();

        internal static Tween Add(float duration, Action<float> apply)
        {
            Tween tween = new Tween { duration = duration, apply = apply };
            tweens.Add(tween);
            return tween;
        }

        public static Tween To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            float start = getter();
            return Add(duration, t => setter(start + (endValue - start) * t));
        }

        // Puts the tweens with this id at their end value and fires their OnComplete.
        public static void Complete(object id)
        {
            Finish(tweens.Where(t => Equals(t.id, id)).ToList());
        }

        public static void CompleteAll()
        {
            Finish(tweens.ToList());
        }

        static void Finish(List<Tween> finished)
        {
            foreach (Tween tween in finished)
            {
                tweens.Remove(tween);
                tween.Step(float.MaxValue);
            }
        }

        // Called by the engine stand-in once a frame.
        internal static void Update(float deltaTime)
        {
            foreach (Tween tween in tweens.ToList())
            {
                if (tweens.Contains(tween) && tween.Step(deltaTime))
                {
                    tweens.Remove(tween);
                }
            }
        }

        internal static void Clear()
        {
            tweens.Clear();
        }
    }

    public static class ShortcutExtensions
    {
        static Tween Move(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
        {
            Vector3 start = getter();
            return DOTween.Add(duration, t => setter(start + (endValue - start) * t));
        }

        public static Tween DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return Move(() => target.position, v => target.position = v, endValue, duration);
        }

        public static Tween DOMoveY(this Transform target, float endValue, float duration)
        {
            return DOTween.To(() => target.position.y, y => target.position = new Vector3(target.position.x, y, target.position.z), endValue, duration);
        }

        public static Tween DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return DOTween.To(() => target.localPosition.y, y => target.localPosition.y = y, endValue, duration);
        }

        public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Move(() => target.localScale, v => target.localScale = v, endValue, duration);
        }

        // Shakes the scale by punch, dying away, and ends where it started.
        public static Tween DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato, float elasticity)
        {
            // elasticity is ignored here, unlike DOTween, where it sets how far the shake swings
            // back past the start.
            Vector3 start = target.localScale;
            return DOTween.Add(duration, t => target.localScale = start + punch * ((float)Math.Sin(t * Math.PI * (vibrato + 1)) * (1 - t)));
        }

        public static Tween DOColor(this Graphic target, Color endValue, float duration)
        {
            Color start = target.color;
            return DOTween.Add(duration, t => target.color = Color.Lerp(start, endValue, t));
        }

        public static Tween DOFade(this Graphic target, float endValue, float duration)
        {
            return DOTween.To(() => target.color.a, a => target.color.a = a, endValue, duration);
        }

        public static Tween DOColor(this Material target, Color endValue, string property, float duration)
        {
            Color start = target.GetColor(property);
            return DOTween.Add(duration, t => target.SetColor(property, Color.Lerp(start, endValue, t)));
        }
    }
}
