// 代替 DOTween 插件（DG.Tweening，不在这里，按游戏代码的调用写成）：序列按游戏时间依次执行，由 PlayerLoop.Frame 推进。
using System.Collections.Generic;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public static class DOTween
    {
        private static List<Sequence> sequences = new List<Sequence>();

        /// <summary>
        /// 新建一个序列，从下一帧开始自动播放
        /// </summary>
        public static Sequence Sequence()
        {
            // Unlike DOTween, sequences here advance only when PlayerLoop.Frame calls Step with
            // its frame time.
            Sequence s = new Sequence();
            sequences.Add(s);
            return s;
        }

        /// <summary>
        /// 结束 id 相同的序列；complete 为 true 时先执行它们剩下的回调
        /// </summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            // Only the value given to SetId is matched, whereas DOTween also kills tweens by their
            // target object.
            int count = 0;
            Sequence[] snapshot = sequences.ToArray();
            for (int i = 0; i < snapshot.Length; i++)
            {
                Sequence s = snapshot[i];
                if (!s.killed && object.Equals(s.id, targetOrId))
                {
                    s.killed = true;
                    sequences.Remove(s);
                    if (complete)
                    {
                        s.Complete();
                    }
                    count++;
                }
            }
            return count;
        }

        internal static void Step(float deltaTime)
        {
            Sequence[] snapshot = sequences.ToArray();
            for (int i = 0; i < snapshot.Length; i++)
            {
                Sequence s = snapshot[i];
                if (s.killed)
                {
                    continue;
                }
                if (s.Advance(deltaTime))
                {
                    s.killed = true;
                    sequences.Remove(s);
                }
            }
        }

        internal static void Clear()
        {
            for (int i = 0; i < sequences.Count; i++)
            {
                sequences[i].killed = true;
            }
            sequences.Clear();
        }
    }

    /// <summary>
    /// 等待和回调排成一列，按时间先后执行
    /// </summary>
    public class Sequence
    {
        internal object id;
        internal bool killed;
        private double elapsed;
        private double duration;
        private int next;
        private List<double> times = new List<double>();
        private List<TweenCallback> callbacks = new List<TweenCallback>();

        /// <summary>
        /// Only intervals and callbacks are supported here, whereas a DOTween sequence also holds
        /// tweens.
        /// </summary>
        public Sequence AppendInterval(float interval)
        {
            duration += interval;
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            times.Add(duration);
            callbacks.Add(callback);
            return this;
        }

        public Sequence SetId(object id)
        {
            this.id = id;
            return this;
        }

        /// <summary>
        /// 推进时间，执行到点的回调；全部走完返回 true
        /// </summary>
        internal bool Advance(float deltaTime)
        {
            elapsed += deltaTime;
            while (next < callbacks.Count && times[next] <= elapsed && !killed)
            {
                next++;
                callbacks[next - 1]();
            }
            return next >= callbacks.Count && elapsed >= duration;
        }

        internal void Complete()
        {
            while (next < callbacks.Count)
            {
                next++;
                callbacks[next - 1]();
            }
        }
    }
}
