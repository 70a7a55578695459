// Stand-in only: the part Unity's player would do (frames, input, assets, scenes, the inspector), called by the example and the tests.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        private const BindingFlags AllMembers = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static readonly List<Component> Components = new List<Component>();
        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();

        private static readonly Dictionary<string, Object> _assets = new Dictionary<string, Object>();
        private static readonly Dictionary<string, Action> _scenes = new Dictionary<string, Action>();
        private static readonly Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();
        private static readonly List<Object> _destroyed = new List<Object>();
        private static int _building;
        private static bool _inFrame;
        private static string _pendingScene;

        internal static event Action TweenUpdate;

        internal static event Action Resetting;

        public static string SceneName { get; private set; }

        internal static bool Building
        {
            get { return _building > 0; }
        }

        public static void Step(float deltaTime = 1f / 60f)
        {
            _inFrame = true;
            Time.Advance(deltaTime);
            Input.BeginFrame();
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                behaviour.WakeIfPending();
            }
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                behaviour.StartIfPending();
            }
            Send("Update");
            ResumeCoroutines(false);
            StepAnimators();
            if (TweenUpdate != null)
            {
                TweenUpdate();
            }
            Send("LateUpdate");
            ResumeCoroutines(true);
            // Unity carries out Destroy after the current Update loop; here queued objects are
            // destroyed near the end of Step, and objects queued while that runs are destroyed in
            // the same loop.
            while (_destroyed.Count > 0)
            {
                Object[] destroyed = _destroyed.ToArray();
                _destroyed.Clear();
                foreach (Object obj in destroyed)
                {
                    obj.DestroyNow();
                }
            }
            Input.EndFrame();
            _inFrame = false;
            if (_pendingScene != null)
            {
                string scene = _pendingScene;
                _pendingScene = null;
                LoadNow(scene);
            }
        }

        public static void Run(float seconds)
        {
            // Frames here always last 1/60 s, unlike the measured frame time of Unity's player;
            // Run(0.5f) gives ceil(30 - 0.0001) = 30 steps, and the small subtraction keeps float
            // error from adding a 31st.
            int frames = (int)Math.Ceiling(seconds / (1f / 60f) - 1e-4);
            for (int i = 0; i < frames; i++)
            {
                Step();
            }
        }

        public static bool RunUntil(Func<bool> condition, float maxSeconds, float deltaTime = 1f / 60f)
        {
            for (double elapsed = 0; !condition(); elapsed += deltaTime)
            {
                if (elapsed >= maxSeconds - 1e-4)
                {
                    return false;
                }
                Step(deltaTime);
            }
            return true;
        }

        public static void Reset()
        {
            _pendingScene = null;
            _building = 0;
            _inFrame = false;
            foreach (Component component in Components.ToArray())
            {
                if (component is Transform && component.transform.parent == null)
                {
                    component.gameObject.DestroyNow();
                }
            }
            if (Resetting != null)
            {
                Resetting();
            }
            Components.Clear();
            Coroutines.Clear();
            _destroyed.Clear();
            _assets.Clear();
            _scenes.Clear();
            SceneName = null;
            Time.Reset();
            Input.Reset();
            // Random is reseeded with 0, so each reset draws the same sequence, whereas Unity
            // seeds its generator randomly at startup.
            Random.Reset();
            PlayerPrefs.Forget();
        }

        public static void SetAxis(string name, float value)
        {
            Input.SetAxis(name, value);
        }

        public static void SetKey(KeyCode key, bool down)
        {
            Input.SetKey(key, down);
        }

        public static void Click()
        {
            Input.Click();
        }

        public static void RegisterAsset(string path, Object asset)
        {
            ((Component)asset).gameObject.MarkAsset();
            _assets[path] = asset;
        }

        public static void RegisterScene(string name, Action build)
        {
            _scenes[name] = build;
        }

        public static void Build(Action build)
        {
            _building++;
            build();
            _building--;
            if (_building == 0)
            {
                foreach (MonoBehaviour behaviour in Behaviours())
                {
                    behaviour.WakeIfPending();
                }
            }
        }

        public static T SetField<T>(T target, string field, object value) where T : class
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, AllMembers);
                if (info == null)
                {
                    continue;
                }
                Type fieldType = info.FieldType;
                if (value != null && !fieldType.IsInstanceOfType(value))
                {
                    value = Convert.ChangeType(value, fieldType, CultureInfo.InvariantCulture);
                }
                info.SetValue(target, value);
                return target;
            }
            throw new ArgumentException("No field '" + field + "' in " + target.GetType().Name);
        }

        internal static void DestroyLater(Object obj)
        {
            if (!_destroyed.Contains(obj))
            {
                _destroyed.Add(obj);
            }
        }

        internal static Object FindAsset(string path)
        {
            return _assets[path];
        }

        /// <summary>
        /// Unity's LoadScene completes in the next frame; here a call made inside Step waits until
        /// that Step ends, and a call made outside any Step loads the scene at once.
        /// </summary>
        internal static void LoadScene(string name)
        {
            if (_inFrame)
            {
                _pendingScene = name;
            }
            else
            {
                LoadNow(name);
            }
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            MethodInfo found;
            if (_methods.TryGetValue((type, name), out found))
            {
                return found;
            }
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(AllMembers).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == 0);
            }
            _methods[(type, name)] = found;
            return found;
        }

        private static MonoBehaviour[] Behaviours()
        {
            return Components.OfType<MonoBehaviour>().ToArray();
        }

        private static void Send(string message)
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                behaviour.Message(message);
            }
        }

        private static void ResumeCoroutines(bool endOfFrame)
        {
            foreach (Coroutine coroutine in Coroutines.ToArray())
            {
                if (coroutine.CanResume(endOfFrame))
                {
                    coroutine.Resume();
                }
            }
        }

        private static void StepAnimators()
        {
            foreach (Component component in Components.ToArray())
            {
                Animator animator = component as Animator;
                if (animator != null && animator.enabled && animator.gameObject.InScene && animator.gameObject.activeInHierarchy)
                {
                    animator.HostStep(Time.deltaTime);
                }
            }
        }

        private static void LoadNow(string name)
        {
            foreach (Component component in Components.ToArray())
            {
                if (component is Transform && component.transform.parent == null && component.gameObject.InScene)
                {
                    component.gameObject.DestroyNow();
                }
            }
            _destroyed.Clear();
            SceneName = name;
            Build(_scenes[name]);
        }
    }
}
