// Stand-in for Unity's UnityEngine.Coroutine, stepped by the host's frames (the real engine is not available here).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        private readonly Stack<IEnumerator> _routines = new Stack<IEnumerator>();
        private Coroutine _waiting;
        private double _resumeTime;
        private int _frame;
        private bool _endOfFrame;
        private bool _waitsForChild;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Owner = owner;
            _routines.Push(routine);
        }

        internal MonoBehaviour Owner { get; private set; }

        internal bool Done { get; private set; }

        internal bool CanResume(bool endOfFrame)
        {
            // An inactive owner only pauses the coroutine here; Unity stops a behaviour's
            // coroutines when its object is deactivated.
            if (Done || _waitsForChild || !Owner.gameObject.activeInHierarchy)
            {
                return false;
            }
            if (endOfFrame || _endOfFrame)
            {
                return endOfFrame && _endOfFrame;
            }
            return Time.frameCount > _frame && Time.Scaled >= _resumeTime - 1e-6;
        }

        internal void Resume()
        {
            _endOfFrame = false;
            _waitsForChild = false;
            while (!Done && _routines.Count > 0)
            {
                IEnumerator routine = _routines.Peek();
                if (!routine.MoveNext())
                {
                    _routines.Pop();
                    continue;
                }

                object current = routine.Current;
                IEnumerator nested = current as IEnumerator;
                Coroutine child = current as Coroutine;
                if (nested != null)
                {
                    _routines.Push(nested);
                    continue;
                }
                if (child != null)
                {
                    if (!child.Done)
                    {
                        child._waiting = this;
                        _waitsForChild = true;
                        return;
                    }
                }
                WaitForSeconds wait = current as WaitForSeconds;
                _frame = Time.frameCount;
                _resumeTime = wait != null ? Time.Scaled + wait.Seconds : 0;
                _endOfFrame = current is WaitForEndOfFrame;
                return;
            }
            if (!Done)
            {
                Stop();
                if (_waiting != null && !_waiting.Done)
                {
                    _waiting.Resume();
                }
            }
        }

        internal void Stop()
        {
            Done = true;
            Host.Coroutines.Remove(this);
        }
    }
}
