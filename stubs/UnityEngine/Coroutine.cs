// Stands in for Unity's coroutine types: Coroutine, YieldInstruction, WaitForSeconds, WaitForEndOfFrame, CustomYieldInstruction.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Stand-in's own hook for other areas (WWW, AsyncOperation, tweens...): a coroutine that
    /// yields an object implementing this interface waits, checked once per frame after Update (and
    /// once at the yield itself), until keepWaiting is false.</summary>
    public interface IKeepWaiting
    {
        bool keepWaiting { get; }
    }

    public partial class YieldInstruction { }

    public sealed partial class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_owner;
        internal IEnumerator m_routine;
        internal string m_methodName;
        internal readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        internal object m_wait;             // what the coroutine waits for (null: the next frame)
        internal double m_resumeAt;         // for WaitForSeconds
        internal int m_frame;               // frame of the last yield
        internal bool m_yieldInEndOfFrame;  // the last yield happened in the end-of-frame phase
        internal bool m_done;
        internal Coroutine() { }
    }

    public sealed partial class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed partial class WaitForEndOfFrame : YieldInstruction { }

    public abstract partial class CustomYieldInstruction : IEnumerator, IKeepWaiting
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }
}
