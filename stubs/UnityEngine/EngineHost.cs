// Host entry of the engine stand-in (no Unity type): scenes, the player loop, object lifetime, messages, coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        class PendingInvoke
        {
            public MonoBehaviour Owner;
            public string Method;
            public float Due;
            public float Repeat;
        }

        class DelayedDestroy
        {
            public Object Target;
            public float Due;
        }

        const BindingFlags kDeclared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static readonly List<GameObject> sRoots = new List<GameObject>();
        static readonly List<MonoBehaviour> sBehaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> sCoroutines = new List<Coroutine>();
        static readonly List<PendingInvoke> sInvokes = new List<PendingInvoke>();
        static readonly List<Object> sPendingDestroy = new List<Object>();
        static readonly List<DelayedDestroy> sDelayedDestroy = new List<DelayedDestroy>();
        internal static readonly List<string> sSceneNames = new List<string>();
        static readonly Dictionary<string, Action> sScenes = new Dictionary<string, Action>();
        static readonly Dictionary<Type, Dictionary<string, List<MethodInfo>>> sMethods = new Dictionary<Type, Dictionary<string, List<MethodInfo>>>();
        static readonly Dictionary<Type, PropertyInfo> sIsDone = new Dictionary<Type, PropertyInfo>();
        static bool sInFrame;
        internal static string sPendingScene;
        // Counts coroutine passes, so that a pass resumes each coroutine at most once.
        static int sPass;

        static EngineHost()
        {
            LoadedSceneName = "";
            LoadedSceneIndex = -1;
        }

        public static string LoadedSceneName { get; private set; }

        // The index of the loaded scene in registration order; -1 before any load.
        public static int LoadedSceneIndex { get; private set; }

        // Unscaled seconds each frame advances the clock by.
        public static float FrameDelta
        {
            get { return Time.sFrameDelta; }
            set { Time.sFrameDelta = value; }
        }

        public static void RegisterScene(string name, Action build)
        {
            if (!sScenes.ContainsKey(name))
            {
                sSceneNames.Add(name);
            }
            sScenes[name] = build;
        }

        public static void LoadScene(string name)
        {
            Action build;
            if (!sScenes.TryGetValue(name, out build))
            {
                Warn("Level '" + name + "' is not registered");
                return;
            }
            foreach (GameObject root in sRoots.ToArray())
            {
                if (!root.mKeepOnLoad)
                {
                    DestroyNow(root);
                }
            }
            LoadedSceneName = name;
            LoadedSceneIndex = sSceneNames.IndexOf(name);
            Time.sLevelLoadTime = Time.sTime;
            if (build != null)
            {
                build();
            }
            BroadcastAll("OnLevelWasLoaded", LoadedSceneIndex);
        }

        // One frame of the player loop; the clock advances at its end.
        public static void Frame()
        {
            sInFrame = true;
            try
            {
                foreach (MonoBehaviour mb in sBehaviours.ToArray())
                {
                    if (!mb.mDestroyed && mb.mLive && !mb.mStarted)
                    {
                        mb.mStarted = true;
                        IEnumerator routine = Call(mb, "Start", null, false) as IEnumerator;
                        if (routine != null)
                        {
                            StartCoroutine(mb, routine, null);
                        }
                    }
                }
                // One FixedUpdate per fixed step of scaled time passed: none while paused.
                while (Time.sFixedTime + Time.kFixedStep <= Time.sTime)
                {
                    // Catch-up steps have no cap here, whereas Unity limits them through
                    // Time.maximumDeltaTime, so a long gap in scaled time runs every missed step.
                    Time.sFixedTime += Time.kFixedStep;
                    CallStarted("FixedUpdate");
                }
                CallStarted("Update");
                RunInvokes();
                ResumeCoroutines(false);
                CallStarted("LateUpdate");
                ResumeCoroutines(true);
                FlushDestroys();
                if (sPendingScene != null)
                {
                    string scene = sPendingScene;
                    sPendingScene = null;
                    LoadScene(scene);
                }
            }
            finally
            {
                sInFrame = false;
            }
            Time.sFrameCount++;
            // The clocks advance by set amounts (deltaTime scaled, FrameDelta unscaled), not by
            // measured wall time as in Unity.
            Time.sTime += Time.deltaTime;
            Time.sUnscaledTime += Time.sFrameDelta;
        }

        public static void RunFrames(int n)
        {
            for (int i = 0; i < n; i++)
            {
                Frame();
            }
        }

        // For tests: destroys every object (kept ones too) and resets the clock.
        public static void Reset()
        {
            foreach (GameObject root in sRoots.ToArray())
            {
                DestroyNow(root);
            }
            sRoots.Clear();
            sBehaviours.Clear();
            sCoroutines.Clear();
            sInvokes.Clear();
            sPendingDestroy.Clear();
            sDelayedDestroy.Clear();
            Time.sTime = 0f;
            Time.sFixedTime = 0f;
            Time.sUnscaledTime = 0f;
            Time.sLevelLoadTime = 0f;
            Time.sFrameCount = 0;
            Time.sFrameDelta = 1f / 30f;
            Time.timeScale = 1f;
            LoadedSceneName = "";
            LoadedSceneIndex = -1;
            Application.mDataFolder = null;
            sPendingScene = null;
            AssetLoader.ForgetEverything();
        }

        internal static void Warn(string message)
        {
            Console.Error.WriteLine("[engine] " + message);
        }

        static void CallStarted(string message)
        {
            foreach (MonoBehaviour mb in sBehaviours.ToArray())
            {
                if (!mb.mDestroyed && mb.mLive && mb.mStarted)
                {
                    Call(mb, message, null, false);
                }
            }
        }

        // Sends a message to every script on an active object (OnLevelWasLoaded, OnApplicationQuit...).
        internal static void BroadcastAll(string message, object value)
        {
            foreach (MonoBehaviour mb in sBehaviours.ToArray())
            {
                if (!mb.mDestroyed && mb.gameObject.activeInHierarchy)
                {
                    Call(mb, message, value, value != null);
                }
            }
        }

        // ---- Messages by reflection (private or public, as the engine finds them) ----

        static List<MethodInfo> MethodsNamed(Type type, string name)
        {
            Dictionary<string, List<MethodInfo>> byName;
            if (!sMethods.TryGetValue(type, out byName))
            {
                byName = new Dictionary<string, List<MethodInfo>>();
                sMethods[type] = byName;
            }
            List<MethodInfo> found;
            if (!byName.TryGetValue(name, out found))
            {
                found = new List<MethodInfo>();
                for (Type t = type; t != null; t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(kDeclared))
                    {
                        if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1)
                        {
                            found.Add(m);
                        }
                    }
                }
                byName[name] = found;
            }
            return found;
        }

        // A one-parameter method that takes the value is preferred when a value is sent; else one without parameters.
        static MethodInfo FindMethod(Type type, string name, object value, bool hasValue)
        {
            List<MethodInfo> methods = MethodsNamed(type, name);
            if (hasValue)
            {
                foreach (MethodInfo m in methods)
                {
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)))
                    {
                        return m;
                    }
                }
            }
            foreach (MethodInfo m in methods)
            {
                if (m.GetParameters().Length == 0)
                {
                    return m;
                }
            }
            return null;
        }

        // Calls the named method if the object has it; exceptions are logged and swallowed as the engine does.
        internal static object Call(object target, string name, object value, bool hasValue)
        {
            MethodInfo m = FindMethod(target.GetType(), name, value, hasValue);
            return m != null ? Invoke(target, m, value) : null;
        }

        static object Invoke(object target, MethodInfo m, object value)
        {
            try
            {
                return m.Invoke(target, m.GetParameters().Length == 1 ? new object[] { value } : null);
            }
            catch (TargetInvocationException e)
            {
                Warn("Exception in " + m.DeclaringType.Name + "." + m.Name + ": " + e.InnerException);
                return null;
            }
        }

        internal static bool SendMessageTo(GameObject go, string name, object value)
        {
            bool received = false;
            foreach (Component c in go.mComponents.ToArray())
            {
                if (c is MonoBehaviour && !c.mDestroyed)
                {
                    MethodInfo m = FindMethod(c.GetType(), name, value, true);
                    if (m != null)
                    {
                        received = true;
                        Invoke(c, m, value);
                    }
                }
            }
            return received;
        }

        // ---- Objects and their life ----

        // A prefab root outside the scene: parent its children under it before adding their
        // components; Instantiate of it gives scene objects.
        internal static GameObject CreateAssetObject(string name)
        {
            GameObject go = new GameObject(name);
            sRoots.Remove(go);
            go.mIsAsset = true;
            return go;
        }

        internal static void AddRoot(GameObject go)
        {
            sRoots.Add(go);
        }

        internal static void RemoveRoot(GameObject go)
        {
            sRoots.Remove(go);
        }

        internal static GameObject[] Roots()
        {
            return sRoots.ToArray();
        }

        internal static IEnumerable<GameObject> AllGameObjects()
        {
            foreach (GameObject root in sRoots.ToArray())
            {
                foreach (Transform t in root.mTransform.SelfAndDescendants())
                {
                    yield return t.mGameObject;
                }
            }
        }

        internal static IEnumerable<Object> FindObjects(Type type)
        {
            foreach (GameObject go in AllGameObjects())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                if (type.IsInstanceOfType(go))
                {
                    yield return go;
                }
                foreach (Component c in go.mComponents.ToArray())
                {
                    if (!c.mDestroyed && type.IsInstanceOfType(c))
                    {
                        yield return c;
                    }
                }
            }
        }

        internal static void OnComponentAdded(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || !c.mGameObject.InScene)
            {
                return;
            }
            sBehaviours.Add(mb);
            if (mb.gameObject.activeInHierarchy)
            {
                Activate(mb);
            }
        }

        static void Activate(MonoBehaviour mb)
        {
            if (!mb.mAwoken)
            {
                mb.mAwoken = true;
                Call(mb, "Awake", null, false);
            }
            if (!mb.mDestroyed && mb.mEnabled && !mb.mLive && mb.gameObject.activeInHierarchy)
            {
                mb.mLive = true;
                Call(mb, "OnEnable", null, false);
            }
        }

        static void Deactivate(MonoBehaviour mb)
        {
            if (mb.mLive)
            {
                mb.mLive = false;
                Call(mb, "OnDisable", null, false);
            }
            StopCoroutines(mb, null, null, null);
        }

        internal static void OnEnabledChanged(Behaviour b)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null || mb.mDestroyed || !mb.mAwoken)
            {
                return;
            }
            if (mb.mEnabled && !mb.mLive && mb.gameObject.activeInHierarchy)
            {
                mb.mLive = true;
                Call(mb, "OnEnable", null, false);
            }
            else if (!mb.mEnabled && mb.mLive)
            {
                mb.mLive = false;
                Call(mb, "OnDisable", null, false);
            }
        }

        internal static void OnActivityChanged(GameObject go, bool wasActive)
        {
            bool active = go.activeInHierarchy;
            if (active != wasActive && go.InScene)
            {
                ApplyActivity(go, active);
            }
        }

        static void ApplyActivity(GameObject go, bool active)
        {
            foreach (Component c in go.mComponents.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && !mb.mDestroyed)
                {
                    if (active)
                    {
                        Activate(mb);
                    }
                    else
                    {
                        Deactivate(mb);
                    }
                }
            }
            foreach (Transform child in go.mTransform.mChildren.ToArray())
            {
                if (child.mGameObject.mActiveSelf)
                {
                    ApplyActivity(child.mGameObject, active);
                }
            }
        }

        internal static void QueueDestroy(Object obj, float delay)
        {
            if (delay > 0f)
            {
                DelayedDestroy d = new DelayedDestroy();
                d.Target = obj;
                d.Due = Time.sTime + delay;
                sDelayedDestroy.Add(d);
            }
            else if (!obj.mDestroyPending)
            {
                obj.mDestroyPending = true;
                sPendingDestroy.Add(obj);
            }
        }

        static void FlushDestroys()
        {
            foreach (DelayedDestroy d in sDelayedDestroy.ToArray())
            {
                if (d.Due <= Time.sTime)
                {
                    sDelayedDestroy.Remove(d);
                    QueueDestroy(d.Target, 0f);
                }
            }
            while (sPendingDestroy.Count > 0)
            {
                Object[] batch = sPendingDestroy.ToArray();
                sPendingDestroy.Clear();
                foreach (Object o in batch)
                {
                    DestroyNow(o);
                }
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.mDestroyed)
            {
                return;
            }
            GameObject go = obj as GameObject;
            if (go != null)
            {
                Transform t = go.mTransform;
                if (t.mParent != null)
                {
                    t.mParent.mChildren.Remove(t);
                }
                else
                {
                    sRoots.Remove(go);
                }
                t.mParent = null;
                DestroyTree(go);
                return;
            }
            Component c = obj as Component;
            if (c != null)
            {
                // A Transform is left in place with no message, whereas Unity logs an error when
                // asked to destroy one.
                if (!(c is Transform))
                {
                    DestroyComponent(c);
                    c.mGameObject.mComponents.Remove(c);
                }
                return;
            }
            if (obj is ScriptableObject)
            {
                Call(obj, "OnDisable", null, false);
                Call(obj, "OnDestroy", null, false);
            }
            obj.mDestroyed = true;
        }

        static void DestroyTree(GameObject go)
        {
            foreach (Component c in go.mComponents.ToArray())
            {
                if (!(c is Transform))
                {
                    DestroyComponent(c);
                }
            }
            foreach (Transform child in go.mTransform.mChildren.ToArray())
            {
                DestroyTree(child.mGameObject);
            }
            go.mTransform.mDestroyed = true;
            go.mDestroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c.mDestroyed)
            {
                return;
            }
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                if (mb.mLive)
                {
                    mb.mLive = false;
                    Call(mb, "OnDisable", null, false);
                }
                StopCoroutines(mb, null, null, null);
                CancelInvoke(mb, null);
                if (mb.mAwoken)
                {
                    Call(mb, "OnDestroy", null, false);
                }
                sBehaviours.Remove(mb);
            }
            c.mDestroyed = true;
        }

        // ---- Invoke ----

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float repeat)
        {
            PendingInvoke p = new PendingInvoke();
            p.Owner = owner;
            p.Method = method;
            p.Due = Time.sTime + delay;
            p.Repeat = repeat;
            sInvokes.Add(p);
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            sInvokes.RemoveAll(p => p.Owner == owner && (method == null || p.Method == method));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return sInvokes.Exists(p => p.Owner == owner && (method == null || p.Method == method));
        }

        static void RunInvokes()
        {
            foreach (PendingInvoke p in sInvokes.ToArray())
            {
                if (!sInvokes.Contains(p) || p.Due > Time.sTime)
                {
                    continue;
                }
                if (p.Repeat < 0f)
                {
                    sInvokes.Remove(p);
                }
                else
                {
                    p.Due += p.Repeat > 0f ? p.Repeat : Time.sFrameDelta;
                }
                Call(p.Owner, p.Method, null, false);
            }
        }

        // ---- Coroutines ----
        // A coroutine may yield null, WaitForSeconds, WaitForEndOfFrame, an IEnumerator (run nested), a
        // Coroutine (resumes when it ends), or any object with a public bool isDone property (AsyncOperation,
        // WWW...: resumes once isDone is true). Other values wait one frame.

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null)
            {
                return null;
            }
            if (owner.mDestroyed || !owner.gameObject.activeInHierarchy)
            {
                // Unity logs this case as an error, while here it goes out as a warning with the
                // engine prefix.
                Warn("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive");
                return null;
            }
            Coroutine c = new Coroutine();
            c.mOwner = owner;
            c.mRoutine = routine;
            c.mMethodName = methodName;
            c.mStack.Push(routine);
            sCoroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, IEnumerator routine, string methodName, Coroutine coroutine)
        {
            foreach (Coroutine c in sCoroutines.ToArray())
            {
                if (c.mOwner == owner
                    && (routine == null || c.mRoutine == routine)
                    && (methodName == null || c.mMethodName == methodName)
                    && (coroutine == null || c == coroutine))
                {
                    c.mDone = true;
                    sCoroutines.Remove(c);
                }
            }
        }

        // Runs the coroutine until it yields something to wait on, or ends.
        static void Step(Coroutine c)
        {
            while (!c.mDone)
            {
                IEnumerator top = c.mStack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Warn("Exception in coroutine of " + c.mOwner.GetType().Name + ": " + e);
                    c.mStack.Clear();
                    Finish(c);
                    return;
                }
                if (c.mDone)
                {
                    return;
                }
                if (!more)
                {
                    c.mStack.Pop();
                    if (c.mStack.Count == 0)
                    {
                        Finish(c);
                        return;
                    }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator)
                {
                    c.mStack.Push((IEnumerator)y);
                    continue;
                }
                c.mWait = y;
                c.mWaitFrame = sInFrame ? Time.sFrameCount : Time.sFrameCount - 1;
                c.mWaitPass = sPass;
                if (y is WaitForSeconds)
                {
                    c.mResumeTime = Time.sTime + ((WaitForSeconds)y).mSeconds;
                }
                Coroutine inner = y as Coroutine;
                if (inner != null && !inner.mDone)
                {
                    inner.mWaiters.Add(c);
                }
                return;
            }
        }

        static void Finish(Coroutine c)
        {
            c.mDone = true;
            sCoroutines.Remove(c);
            Coroutine[] waiters = c.mWaiters.ToArray();
            c.mWaiters.Clear();
            foreach (Coroutine w in waiters)
            {
                if (!w.mDone && w.mWait == c)
                {
                    Step(w);
                }
            }
        }

        static void ResumeCoroutines(bool endOfFrame)
        {
            sPass++;
            foreach (Coroutine c in sCoroutines.ToArray())
            {
                if (c.mDone || c.mWaitPass == sPass || (c.mWait is WaitForEndOfFrame) != endOfFrame)
                {
                    continue;
                }
                if (endOfFrame || IsReady(c))
                {
                    Step(c);
                }
            }
        }

        static bool IsReady(Coroutine c)
        {
            if (c.mWaitFrame >= Time.sFrameCount)
            {
                return false;
            }
            object w = c.mWait;
            if (w == null)
            {
                return true;
            }
            if (w is WaitForSeconds)
            {
                return Time.sTime >= c.mResumeTime;
            }
            if (w is Coroutine)
            {
                return ((Coroutine)w).mDone;
            }
            PropertyInfo isDone;
            Type type = w.GetType();
            if (!sIsDone.TryGetValue(type, out isDone))
            {
                isDone = type.GetProperty("isDone", BindingFlags.Instance | BindingFlags.Public);
                if (isDone != null && isDone.PropertyType != typeof(bool))
                {
                    isDone = null;
                }
                sIsDone[type] = isDone;
            }
            return isDone == null || (bool)isDone.GetValue(w, null);
        }
    }
}
