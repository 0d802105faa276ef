// Stand-in for the game engine's object model (UnityEngine): objects, components, behaviours,
// transforms, messages and coroutines, as plain C# run by Engine.Step. No renderer behind it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        private static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static implicit operator bool(Object o) { return Alive(o); }
        public static bool operator ==(Object a, Object b)
        {
            if (!Alive(a) || !Alive(b)) return Alive(a) == Alive(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && !Alive(this); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name; }

        /// <summary>Destroys at the end of this frame, or t seconds of game time later.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (Alive(obj)) Engine.pendingDestroys.Add(new KeyValuePair<Object, double>(obj, Time.now + t));
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original is Component c ? c.gameObject : original as GameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = source.CloneTree(null, map);
            copy.name = source.name + "(Clone)";
            // References are remapped only where a field itself holds a copied object or
            // component. An object inside a list or array field still points at the original.
            // Because components are copied with MemberwiseClone, such collections are also shared
            // with the original, unlike Unity, which copies serialized collections and remaps the
            // references in them.
            foreach (var pair in map) if (pair.Value is Component comp) comp.RemapFields(map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.AfterClone();
            return (T)map[original];
        }

        internal object ShallowCopy() { return MemberwiseClone(); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;
        /// <summary>
        /// Any string is accepted as a tag in this stub, unlike Unity, which throws when a tag that
        /// is not defined is assigned or searched for with FindWithTag.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.objects.Add(this);
        }
        private GameObject(bool clone) { }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (value == active) return;
            var before = new List<MonoBehaviour>();
            foreach (var b in GetComponentsInChildren<MonoBehaviour>(true)) if (b.gameObject.activeInHierarchy) before.Add(b);
            active = value;
            foreach (var b in GetComponentsInChildren<MonoBehaviour>(true))
            {
                bool was = before.Contains(b), now = b.gameObject.activeInHierarchy;
                if (!was && now) b.Activate();
                else if (was && !now) b.Deactivate();
            }
        }

        public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            Attach(c);
            if (c is MonoBehaviour m && activeInHierarchy) m.Activate();
            return c;
        }

        private void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour m) Engine.behaviours.Add(m);
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }
        public Component GetComponent(string type)
        {
            foreach (var c in components)
                for (var t = c.GetType(); t != null; t = t.BaseType) if (t.Name == type && !c.destroyed) return c;
            return null;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            if (!includeInactive && !activeInHierarchy) return list.ToArray();
            foreach (var c in components) if (c is T t && !c.destroyed) list.Add(t);
            foreach (var child in transform.children) list.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
            return list.ToArray();
        }

        /// <summary>Calls the method on every MonoBehaviour of this object and its parents, enabled or not.</summary>
        public void SendMessageUpwards(string methodName)
        {
            bool received = false;
            // Inactive objects on the way up are not skipped here, unlike Unity, which sends no
            // message to inactive objects.
            for (var t = transform; t != null; t = t.parent)
                foreach (var c in t.gameObject.components.ToArray())
                    if (c is MonoBehaviour m && !m.destroyed && m.Send(methodName)) received = true;
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string path)
        {
            // A leading slash is trimmed and ignored, so "/Hand" also finds a nested Hand, unlike
            // Unity, where a leading slash matches only an object with no parent.
            string[] parts = path.TrimStart('/').Split('/');
            foreach (var go in Engine.objects)
            {
                if (go.destroyed || !go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
                var t = go.transform;
                int i = parts.Length - 2;
                for (; i >= 0 && t.parent != null && t.parent.name == parts[i]; i--) t = t.parent;
                if (i < 0) return go;
            }
            return null;
        }

        public static GameObject FindWithTag(string tag)
        {
            var found = FindGameObjectsWithTag(tag);
            return found.Length > 0 ? found[0] : null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.FindAll(go => !go.destroyed && go.activeInHierarchy && go.tag == tag).ToArray();
        }

        internal GameObject CloneTree(Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(true) { name = name, tag = tag, active = active };
            map[this] = copy;
            foreach (var c in components)
            {
                var cc = (Component)c.ShallowCopy();
                cc.ResetForClone();
                copy.Attach(cc);
                map[c] = cc;
                if (cc is Transform t) copy.transform = t;
            }
            Engine.objects.Add(copy);
            if (parent != null) copy.transform.AttachTo(parent);
            foreach (var child in transform.children) child.gameObject.CloneTree(copy.transform, map);
            return copy;
        }

        internal void AfterClone()
        {
            foreach (var b in GetComponentsInChildren<MonoBehaviour>()) b.Activate();
        }

        internal void DestroyNow()
        {
            if (destroyed) return;
            foreach (var child in transform.children.ToArray()) child.gameObject.DestroyNow();
            foreach (var c in components.ToArray()) c.DestroyNow(activeInHierarchy);
            destroyed = true;
            transform.SetParent(null);
            Engine.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public Component GetComponent(string type) { return gameObject.GetComponent(type); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
        public void SendMessageUpwards(string methodName) { gameObject.SendMessageUpwards(methodName); }

        internal virtual void ResetForClone() { }

        internal void RemapFields(Dictionary<Object, Object> map)
        {
            for (var t = GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.GetValue(this) is Object o && map.TryGetValue(o, out var copy)) f.SetValue(this, copy);
                }
        }

        internal virtual void DestroyNow(bool wasActive)
        {
            destroyed = true;
            gameObject.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (value == isEnabled) return;
                isEnabled = value;
                if (this is MonoBehaviour m && m.awoken && gameObject.activeInHierarchy) m.Send(value ? "OnEnable" : "OnDisable");
            }
        }
        public bool isActiveAndEnabled { get { return isEnabled && gameObject.activeInHierarchy; } }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal string methodName;
        internal IEnumerator routine;
        internal double resumeAt;
        internal int yieldFrame;
        internal bool done;

        /// <summary>Runs the routine to its next yield and notes when it may go on.</summary>
        internal void Advance()
        {
            bool more;
            try { more = routine.MoveNext(); }
            catch (Exception e) { Debug.LogError(e.ToString()); more = false; }
            if (!more) { done = true; return; }
            yieldFrame = Engine.frame;
            // Only WaitForSeconds delays by time; any other yielded value, a Coroutine included,
            // waits one frame here, unlike Unity, where yielding a Coroutine waits until that
            // coroutine finishes.
            var wait = routine.Current as WaitForSeconds;
            resumeAt = Time.now + (wait != null ? wait.seconds : 0f);
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        internal override void ResetForClone() { awoken = false; started = false; }

        internal static MethodInfo FindMethod(Type type, string name, int args)
        {
            string key = type.FullName + ":" + name + ":" + args;
            if (methods.TryGetValue(key, out var found)) return found;
            for (var t = type; t != null && found == null; t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == args) { found = m; break; }
            return methods[key] = found;
        }

        /// <summary>Calls a message method by name, as the engine does; false when this script has none.</summary>
        internal bool Send(string name, params object[] args)
        {
            var m = FindMethod(GetType(), name, args.Length);
            if (m == null) return false;
            try
            {
                object result = m.Invoke(this, args);
                if (result is IEnumerator routine) StartCoroutine(routine);
            }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException.ToString()); }
            return true;
        }

        internal void Activate()
        {
            if (!awoken) { awoken = true; Send("Awake"); }
            if (enabled && !destroyed && gameObject.activeInHierarchy) Send("OnEnable");
        }

        internal void Deactivate()
        {
            if (enabled && awoken) Send("OnDisable");
            StopAllCoroutines();
        }

        internal override void DestroyNow(bool wasActive)
        {
            if (wasActive && enabled && awoken) Send("OnDisable");
            if (awoken) Send("OnDestroy");
            StopAllCoroutines();
            base.DestroyNow(wasActive);
            Engine.behaviours.Remove(this);
        }

        public Coroutine StartCoroutine(string methodName) { return StartNamed(methodName, new object[0]); }
        public Coroutine StartCoroutine(string methodName, object value) { return StartNamed(methodName, new[] { value }); }

        private Coroutine StartNamed(string methodName, object[] args)
        {
            var m = FindMethod(GetType(), methodName, args.Length);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return Run((IEnumerator)m.Invoke(this, args), methodName);
        }

        public Coroutine StartCoroutine(IEnumerator routine) { return Run(routine, null); }

        private Coroutine Run(IEnumerator routine, string methodName)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = this, methodName = methodName, routine = routine };
            Engine.coroutines.Add(c);
            c.Advance();
            return c;
        }

        public void StopCoroutine(string methodName)
        {
            foreach (var c in Engine.coroutines) if (c.owner == this && c.methodName == methodName) c.done = true;
        }

        public void StopAllCoroutines()
        {
            foreach (var c in Engine.coroutines) if (ReferenceEquals(c.owner, this)) c.done = true;
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public enum Space { World, Self }

    public class Transform : Component
    {
        private Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        internal override void ResetForClone() { children = new List<Transform>(); parentTransform = null; }

        public Transform parent { get { return parentTransform; } set { SetParent(value); } }
        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        /// <summary>Keeps the world position and rotation, as the engine does by default.</summary>
        public void SetParent(Transform newParent)
        {
            // Local scale is left unchanged, so the world scale follows the new parent's scale,
            // unlike Unity, which also adjusts localScale to keep the world scale.
            Vector3 p = position; Quaternion r = rotation;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            position = p; rotation = r;
        }

        internal void AttachTo(Transform newParent) { parentTransform = newParent; newParent.children.Add(this); }

        public Vector3 lossyScale
        {
            get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
            set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 right { get { return rotation * Vector3.right; } }

        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale, q = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(q.x / s.x, q.y / s.y, q.z / s.z);
        }
        public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

        public void Rotate(float x, float y, float z, Space space = Space.Self)
        {
            var q = Quaternion.Euler(x, y, z);
            rotation = space == Space.Self ? rotation * q : q * rotation;
        }

        public void Translate(Vector3 v) { position += rotation * v; }

        public void LookAt(Transform target) { LookAt(target.position); }
        public void LookAt(Vector3 point)
        {
            Vector3 d = point - position;
            if (d != Vector3.zero) rotation = Quaternion.LookRotation(d);
        }
    }
}
