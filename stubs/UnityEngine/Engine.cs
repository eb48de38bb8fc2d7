// Stand-in for the Unity engine's player loop: the life cycle messages, scaled time, Invoke
// timers, Instantiate's copy and the host API (EngineHost) that steps the loop, presses keys and
// resets everything between tests. The host API is not the engine's own; it takes the place of the
// engine running the player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static List<GameObject> gameObjects = new List<GameObject>();
        internal static List<Component> components = new List<Component>();
        internal static bool running;
        static List<Timer> timers = new List<Timer>();
        static double clock, fixedClock;
        static int frame;
        static long timerOrder;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        class Timer
        {
            public Component owner;
            public string name;
            public Action action;
            public double due;
            public float rate;
            public int frameMade;
            public long order;
        }

        /// <summary>True once Application.Quit has been called.</summary>
        public static bool QuitRequested { get; internal set; }
        /// <summary>The last address that Application.OpenURL was given.</summary>
        public static string LastOpenedURL { get; internal set; }
        /// <summary>Game time in seconds, scaled by Time.timeScale.</summary>
        public static double GameTime { get { return clock; } }

        /// <summary>Runs one frame: 1/targetFrameRate s of real time, scaled by Time.timeScale.</summary>
        public static void Step()
        {
            if (!running)
            {
                running = true;
                Component[] all = components.ToArray();
                foreach (Component c in all)
                    if (c && !c.awoken && c.gameObject.activeInHierarchy) { c.awoken = true; CallMethod(c, "Awake", null); }
                foreach (Component c in all)
                    if (c && c.awoken && IsLive(c)) CallMethod(c, "OnEnable", null);
            }
            frame++;
            float real = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
            Time.deltaTime = real * Time.timeScale;

            Component[] snapshot = components.ToArray();
            foreach (Component c in snapshot)
                if (c && c.awoken && !c.started && IsLive(c)) { c.started = true; CallMethod(c, "Start", null); }

            if (Time.timeScale > 0)
            {
                double target = clock + Time.deltaTime;
                while (fixedClock + Time.fixedDeltaTime <= target + 1e-9)
                {
                    fixedClock += Time.fixedDeltaTime;
                    Time.deltaTime = Time.fixedDeltaTime;
                    foreach (Component c in components.ToArray())
                        if (c is MonoBehaviour && c.started && IsLive(c)) CallMethod(c, "FixedUpdate", null);
                    Physics2D.Step(Time.fixedDeltaTime);
                }
                Time.deltaTime = real * Time.timeScale;
                clock = target;
                RunTimers();
            }

            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour && c.started && IsLive(c)) CallMethod(c, "Update", null);
            Input.EndFrame();
        }

        /// <summary>Runs frames until the given seconds of real time have passed (or the game quits).</summary>
        public static void Run(float seconds)
        {
            float real = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
            int frames = Math.Max(1, (int)Math.Round(seconds / real));
            for (int i = 0; i < frames && !QuitRequested; i++) Step();
        }

        /// <summary>Holds the key down for the next frame only.</summary>
        public static void PressKey(KeyCode key)
        {
            Input.pressedKeys.Add(key);
        }

        /// <summary>A screen tap (mouse button 0) for the next frame only.</summary>
        public static void Tap()
        {
            Input.pressedButtons.Add(0);
        }

        public static void SetScreen(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }

        /// <summary>Reads PlayerPrefs from the file, and lets PlayerPrefs.Save write there.</summary>
        public static void UsePrefsFile(string path)
        {
            PlayerPrefs.Load(path);
        }

        /// <summary>Forgets every object, timer, key, preference and setting.</summary>
        public static void Reset()
        {
            gameObjects.Clear();
            components.Clear();
            timers.Clear();
            running = false;
            clock = fixedClock = 0;
            frame = 0;
            Time.Reset();
            Input.EndFrame();
            PlayerPrefs.Clear();
            Application.Reset();
            QuitRequested = false;
            LastOpenedURL = null;
            Screen.width = 1920;
            Screen.height = 1080;
            Random.InitState(Environment.TickCount);
            Physics2D.Reset();
            ResetHooks?.Invoke();
        }

        /// <summary>Other stand-ins (ads, store, tweens) clear their own state here.</summary>
        public static event Action ResetHooks;

        static bool IsLive(Component c)
        {
            if (!c || !c.gameObject.activeInHierarchy) return false;
            return !(c is Behaviour b) || b.enabled;
        }

        internal static void Wake(Component c)
        {
            if (!c.awoken) { c.awoken = true; CallMethod(c, "Awake", null); }
            if (IsLive(c)) CallMethod(c, "OnEnable", null);
        }

        /// <summary>A newly active object: Awake where it has not run, then OnEnable, down the hierarchy.</summary>
        internal static void Activate(GameObject go)
        {
            if (!running) return;
            List<Component> list = new List<Component>();
            CollectActive(go, list);
            foreach (Component c in list)
                if (c && !c.awoken && c.gameObject.activeInHierarchy) { c.awoken = true; CallMethod(c, "Awake", null); }
            foreach (Component c in list)
                if (c && c.awoken && IsLive(c)) CallMethod(c, "OnEnable", null);
        }

        static void CollectActive(GameObject go, List<Component> list)
        {
            if (!go.activeInHierarchy) return;
            list.AddRange(go.components);
            foreach (Transform child in go.transform.children.ToArray()) CollectActive(child.gameObject, list);
        }

        internal static List<Component> ActiveBehaviours(GameObject go)
        {
            List<Component> list = new List<Component>();
            if (!running) return list;
            CollectActive(go, list);
            list.RemoveAll(c => !c.awoken || !IsLive(c));
            return list;
        }

        internal static void Disable(List<Component> list)
        {
            foreach (Component c in list)
                if (c) CallMethod(c, "OnDisable", null);
        }

        static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
                if (found == null)
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.Name == name && Array.TrueForAll(m.GetParameters(), p => p.HasDefaultValue || p.Position == 0)) { found = m; break; }
            }
            methods[(type, name)] = found;
            return found;
        }

        /// <summary>Calls a method by name, private ones too, as SendMessage and Invoke do.</summary>
        internal static bool CallMethod(Component target, string name, object value)
        {
            MethodInfo m = FindMethod(target.GetType(), name);
            if (m == null) return false;
            ParameterInfo[] ps = m.GetParameters();
            object[] args = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
                args[i] = i == 0 && value != null ? Convert(value, ps[0].ParameterType) : (ps[i].HasDefaultValue ? ps[i].DefaultValue : null);
            try
            {
                // A method that returns IEnumerator, such as a Start written as a coroutine, is
                // only called here and its enumerator is dropped, so none of its body runs. Unity
                // starts such a Start as a coroutine.
                m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }

        static object Convert(object value, Type type)
        {
            if (type.IsInstanceOfType(value)) return value;
            if (value is string s)
            {
                if (type == typeof(int)) return int.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
                if (type == typeof(float)) return float.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
                if (type == typeof(bool)) return bool.Parse(s);
            }
            return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>A call after delay seconds of scaled time (the next frame for 0 or less), repeating every rate when rate is 0 or more.</summary>
        internal static void Schedule(Component owner, string name, float delay, float rate, Action action)
        {
            timers.Add(new Timer
            {
                owner = owner,
                name = name,
                action = action,
                due = clock + Math.Max(0, delay),
                rate = rate,
                frameMade = frame,
                order = ++timerOrder
            });
        }

        internal static void Cancel(Component owner, string name)
        {
            timers.RemoveAll(t => t.owner == owner && (name == null ? t.action == null : t.name == name));
        }

        static void RunTimers()
        {
            while (true)
            {
                Timer next = null;
                foreach (Timer t in timers)
                    if (t.due <= clock + 1e-9 && t.frameMade < frame && (next == null || t.due < next.due || (t.due == next.due && t.order < next.order)))
                        next = t;
                if (next == null) return;
                if (next.rate >= 0)
                {
                    next.due += Math.Max(next.rate, 1e-4);
                    next.order = ++timerOrder;
                }
                else timers.Remove(next);
                if (!next.owner) { timers.Remove(next); continue; }
                if (next.action != null) next.action();
                else CallMethod(next.owner, next.name, null);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                List<Component> live = go.activeInHierarchy ? ActiveBehaviours(go) : null;
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                // Only OnDisable is sent here, to the object and to its children's components.
                // Unity also sends OnDestroy to each script that had been awoken.
                if (live != null) Disable(live);
                foreach (Component c in go.components) { c.destroyed = true; components.Remove(c); }
                if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
                go.destroyed = true;
                gameObjects.Remove(go);
            }
            else if (obj is Component c && !(c is Transform))
            {
                if (running && c.awoken && IsLive(c)) CallMethod(c, "OnDisable", null);
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                components.Remove(c);
            }
            timers.RemoveAll(t => t.owner == obj || (obj is GameObject g && t.owner != null && t.owner.owner == g));
        }

        /// <summary>
        /// Instantiate: copies the object's whole hierarchy and points every reference inside the
        /// copy (fields, arrays, lists, nested serializable classes) at the copied objects. The copy
        /// has no parent; its Awake and OnEnable run at once when it is active.
        /// </summary>
        internal static Object Clone(Object original)
        {
            GameObject root = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<GameObject> made = new List<GameObject>();
            CopyHierarchy(root, map, made);
            foreach (GameObject go in made)
            {
                Remap(go, map);
                foreach (Component c in go.components) Remap(c, map);
            }
            GameObject copy = (GameObject)map[root];
            if (copy.transform.parentTransform != null && !map.ContainsKey(root.transform.parentTransform))
                copy.transform.parentTransform = null;
            foreach (GameObject go in made)
            {
                gameObjects.Add(go);
                foreach (Component c in go.components) components.Add(c);
            }
            if (copy.activeInHierarchy) Activate(copy);
            return (Object)map[original];
        }

        static void CopyHierarchy(GameObject go, Dictionary<object, object> map, List<GameObject> made)
        {
            // The copy keeps the original's name unchanged. Unity's Instantiate appends "(Clone)"
            // to the copy's name.
            GameObject copy = (GameObject)go.ShallowCopy();
            copy.destroyed = false;
            map[go] = copy;
            made.Add(copy);
            foreach (Component c in go.components)
            {
                Component cc = (Component)c.ShallowCopy();
                cc.awoken = cc.started = false;
                map[c] = cc;
            }
            foreach (Transform child in go.transform.children) CopyHierarchy(child.gameObject, map, made);
        }

        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

        static FieldInfo[] FieldsOf(Type type)
        {
            if (fieldCache.TryGetValue(type, out FieldInfo[] fields)) return fields;
            List<FieldInfo> list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.FieldType.IsPrimitive && f.FieldType != typeof(string) && !f.FieldType.IsEnum) list.Add(f);
            return fieldCache[type] = list.ToArray();
        }

        static void Remap(object target, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in FieldsOf(target.GetType()))
            {
                object value = f.GetValue(target);
                object mapped = MapValue(value, map);
                if (!ReferenceEquals(mapped, value)) f.SetValue(target, mapped);
            }
        }

        static object MapValue(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            if (map.TryGetValue(value, out object copy)) return copy;
            if (value is Object) return value;
            Type type = value.GetType();
            if (value is Array array)
            {
                Array result = (Array)array.Clone();
                map[value] = result;
                for (int i = 0; i < result.Length; i++) result.SetValue(MapValue(array.GetValue(i), map), i);
                return result;
            }
            if (value is IList list && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList result = (IList)Activator.CreateInstance(type);
                map[value] = result;
                foreach (object item in list) result.Add(MapValue(item, map));
                return result;
            }
            string space = type.Namespace ?? "";
            if (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && !(value is Delegate) && space != "System" && !space.StartsWith("System."))
            {
                object result = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
                map[value] = result;
                Remap(result, map);
                return result;
            }
            return value;
        }
    }
}
