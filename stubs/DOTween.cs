// Stand-in for the DOTween tween library (namespace DG.Tweening): DOJump on a Transform and the
// Sequence it returns. As the library does, a [DOTween] object in the scene advances the tweens
// once a frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public class Sequence
    {
        internal Transform target;
        internal Vector3 start, end;
        internal float jumpPower, duration, elapsed;
        internal int numJumps;
        bool complete;

        /// <summary>True until the tween ends or its target is destroyed.</summary>
        public bool IsPlaying() => !complete && target != null;

        /// <summary>Moves straight from start to end, lifted by numJumps arcs of height jumpPower.</summary>
        internal void Advance(float dt)
        {
            elapsed += dt;
            float t = Math.Min(1, elapsed / duration), arc = t * numJumps % 1;
            target.position = start + (end - start) * t + new Vector3(0, 4 * jumpPower * arc * (1 - arc), 0);
            complete = t >= 1;
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>snapping (rounding to whole units) is not done here.</summary>
        public static Sequence DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping)
        {
            var tween = new Sequence { target = target, start = target.position, end = endValue, jumpPower = jumpPower, numJumps = numJumps, duration = duration };
            TweenRunner.Add(tween);
            return tween;
        }
    }

    class TweenRunner : MonoBehaviour
    {
        static TweenRunner runner;
        readonly List<Sequence> tweens = new List<Sequence>();

        internal static void Add(Sequence tween)
        {
            if (runner == null)
            {
                runner = new GameObject("[DOTween]").AddComponent<TweenRunner>();
            }
            runner.tweens.Add(tween);
        }

        void Update()
        {
            tweens.RemoveAll(t => !t.IsPlaying());
            tweens.ForEach(t => t.Advance(Time.deltaTime));
        }
    }
}
