// Stand-in for Unity's UnityEngine.MonoBehaviour: its messages found by name and its coroutines (the real engine is not available here).
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        private bool _awoken;
        private bool _onEnabled;
        private bool _started;

        private bool Ready
        {
            get { return !IsDestroyed && _awoken && enabled && gameObject.InScene && gameObject.activeInHierarchy; }
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
            {
                return null;
            }
            if (IsDestroyed || !gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine coroutine = new Coroutine(this, routine);
            Host.Coroutines.Add(coroutine);
            coroutine.Resume();
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
            {
                routine.Stop();
            }
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine coroutine in Host.Coroutines.ToArray())
            {
                if (coroutine.Owner == this)
                {
                    coroutine.Stop();
                }
            }
        }

        internal void Refresh()
        {
            if (IsDestroyed || !gameObject.InScene)
            {
                return;
            }
            if (!_awoken && !Host.Building && gameObject.activeInHierarchy)
            {
                _awoken = true;
                Call("Awake", null, 0);
            }
            bool on = _awoken && enabled && !IsDestroyed && gameObject.activeInHierarchy;
            if (on != _onEnabled)
            {
                _onEnabled = on;
                Call(on ? "OnEnable" : "OnDisable", null, 0);
            }
            if (!gameObject.activeInHierarchy)
            {
                StopAllCoroutines();
            }
        }

        internal void WakeIfPending()
        {
            if (!_awoken)
            {
                Refresh();
            }
        }

        internal void StartIfPending()
        {
            if (Ready && !_started)
            {
                _started = true;
                IEnumerator routine = Call("Start", null, 0) as IEnumerator;
                if (routine != null)
                {
                    StartCoroutine(routine);
                }
            }
        }

        internal void Message(string methodName)
        {
            if (Ready && _started)
            {
                Call(methodName, null, 0);
            }
        }

        internal void Shutdown()
        {
            if (_onEnabled)
            {
                _onEnabled = false;
                Call("OnDisable", null, 0);
            }
            StopAllCoroutines();
        }

        internal void Finish()
        {
            if (_awoken)
            {
                Call("OnDestroy", null, 0);
            }
        }

        internal object Call(string methodName, object value, int maxParameters)
        {
            MethodInfo method = Host.FindMethod(GetType(), methodName, maxParameters);
            if (method == null)
            {
                return null;
            }
            try
            {
                object[] arguments = method.GetParameters().Length == 0 ? null : new[] { value };
                return method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arguments, null);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return null;
            }
        }
    }
}
