// Part of the Unity engine stand-in: an operation that finishes in a later frame.
using System;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        volatile bool m_done;
        Action<AsyncOperation> m_completed;

        public bool isDone { get { return m_done; } }
        public virtual float progress { get { return m_done ? 1f : 0f; } }
        public int priority { get; set; }
        public bool allowSceneActivation { get; set; } = true;

        public event Action<AsyncOperation> completed
        {
            add { if (m_done) value(this); else m_completed += value; }
            remove { m_completed -= value; }
        }

        /// <summary>Marks the operation done and raises completed (called on the frame loop).</summary>
        internal void complete()
        {
            if (m_done) return;
            m_done = true;
            var c = m_completed; m_completed = null;
            c?.Invoke(this);
        }
    }
}
