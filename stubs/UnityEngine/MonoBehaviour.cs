// Stand-in for Unity's UnityEngine.MonoBehaviour: its messages found by name and its coroutines (the real engine is not available here).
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
            get { return _awoken && enabled && gameObject.InScene && gameObject.activeInHierarchy; }
        }

        /// <summary>
        /// Starts the routine whatever the object's state, whereas Unity refuses to start a
        /// coroutine on an inactive GameObject.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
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
            if (!gameObject.InScene)
            {
                return;
            }
            if (!_awoken && !Host.Building && gameObject.activeInHierarchy)
            {
                _awoken = true;
                Call("Awake");
            }
            bool on = _awoken && enabled && gameObject.activeInHierarchy;
            if (on != _onEnabled)
            {
                _onEnabled = on;
                Call(on ? "OnEnable" : "OnDisable");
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
                IEnumerator routine = Call("Start") as IEnumerator;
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
                Call(methodName);
            }
        }

        internal void Shutdown()
        {
            if (_onEnabled)
            {
                _onEnabled = false;
                Call("OnDisable");
            }
            StopAllCoroutines();
        }

        internal void Finish()
        {
            if (_awoken)
            {
                Call("OnDestroy");
            }
        }

        internal object Call(string methodName)
        {
            MethodInfo method = Host.FindMethod(GetType(), methodName);
            // An exception thrown by the message reaches the caller here, whereas Unity logs it
            // and goes on with other objects.
            return method != null ? method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null) : null;
        }
    }
}
