// Stand-in for the Unity engine (UnityEngine): Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour, ScriptableObject and the inspector attributes. Not Unity's code: the plainest
// behaviour that lets the game's scripts run (see World in UnityEngine.Loop.cs for the player loop).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        internal int id = ++lastId;
        string objectName = "";
        internal bool destroyed;  // gone: compares equal to null
        internal bool doomed;     // Destroy was called: gone at the end of the frame

        public string name { get => GetName(); set => SetName(value); }
        internal virtual string GetName() => objectName;
        internal virtual void SetName(string value) { objectName = value; }

        public override string ToString() => destroyed ? "null" : name + " (" + GetType().FullName + ")";
        public override bool Equals(object other) => ReferenceEquals(this, other) || (other == null && destroyed);
        public override int GetHashCode() => id;

        static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed;

        // A destroyed object equals null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool da = Dead(a), db = Dead(b);
            return da || db ? da && db : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object exists) => !Dead(exists);

        // Destroy takes effect at the end of the frame (or at the start of the next one, when called
        // between frames); until then the object still exists but gets no more messages.
        public static void Destroy(Object obj) { World.Destroy(obj, 0f); }

        // As in Unity, only a root GameObject (or a component on one) is kept across scene loads.
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (ReferenceEquals(go, null)) return;
            if (go.transform.parent != null)
                Console.Error.WriteLine("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
            else go.keep = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (var o in World.FindObjects(type)) return o;
            return null;
        }
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

        public static T Instantiate<T>(T original) where T : Object => (T)World.Instantiate(original, null, false, false, default, default);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object =>
            (T)World.Instantiate(original, parent, false, true, position, rotation);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        internal bool keep;      // DontDestroyOnLoad
        internal bool asset;     // a prefab made by StandIn.Host.NewPrefab: not in the scene
        internal bool building;  // a clone being put together by Instantiate
        readonly Transform tr;

        public GameObject(string name)
        {
            this.name = name;
            tr = new Transform();
            World.Attach(this, tr);
            World.objects.Add(this);
        }

        public Transform transform => tr;
        /// <summary>
        /// Any string can be assigned as a tag here; Unity throws when the tag is not defined in
        /// the project's tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// Any int is accepted here; Unity allows only layers 0 to 31 and reports an error for
        /// other values.
        /// </summary>
        public int layer { get; set; }
        public bool activeSelf => activeSelfFlag;
        public bool CompareTag(string tag) => this.tag == tag;
        /// <summary>
        /// Gives the bare name, while Unity's GameObject prints the name followed by the type in
        /// parentheses, such as "Cube (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() => name;

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed) return false;
                for (var t = tr; ; t = t.parentT)
                {
                    var g = t.gameObject;
                    if (!g.activeSelfFlag) return false;
                    if (t.parentT == null) return !g.asset && !g.building;
                }
            }
        }

        // Active through its parents, ignoring whether the tree is a prefab asset (used by the searches).
        internal bool ChainActive
        {
            get
            {
                for (var t = tr; t != null; t = t.parentT) if (!t.gameObject.activeSelfFlag) return false;
                return true;
            }
        }

        internal bool Doomed
        {
            get
            {
                for (var t = tr; t != null; t = t.parentT) if (t.gameObject.doomed) return true;
                return false;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value || destroyed) return;
            activeSelfFlag = value;
            World.Refresh(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            if (destroyed) throw new InvalidOperationException("AddComponent on a destroyed GameObject '" + name + "'.");
            if (componentType == typeof(Transform)) return tr;
            if (!typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract)
                throw new ArgumentException("AddComponent: '" + componentType + "' is not a concrete Component type.");
            foreach (RequireComponent rc in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                if (!rc.m_Type0.IsAbstract && GetComponent(rc.m_Type0) == null) AddComponent(rc.m_Type0);
            var c = (Component)Activator.CreateInstance(componentType, true);
            World.InitSerialized(c, 0);
            World.Attach(this, c);
            World.RefreshComponent(c);
            return c;
        }

        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponentInChildren(Type type, bool includeInactive = false)
        {
            foreach (var g in Descendants(includeInactive)) { var c = g.GetComponent(type); if (c != null) return c; }
            return null;
        }
        public T GetComponentInChildren<T>(bool includeInactive = false) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => Collect<T>(typeof(T), Descendants(includeInactive));

        public Component GetComponentInParent(Type type, bool includeInactive = false)
        {
            foreach (var g in Ancestors(includeInactive)) { var c = g.GetComponent(type); if (c != null) return c; }
            return null;
        }
        public T GetComponentInParent<T>(bool includeInactive = false) => (T)(object)GetComponentInParent(typeof(T), includeInactive);

        // Self first, then children depth first; an inactive object (and what is under it) is
        // skipped unless includeInactive.
        internal IEnumerable<GameObject> Descendants(bool includeInactive)
        {
            if (!includeInactive && !ChainActive) yield break;
            yield return this;
            foreach (var child in tr.children.ToArray())
                foreach (var g in child.gameObject.Descendants(includeInactive)) yield return g;
        }

        IEnumerable<GameObject> Ancestors(bool includeInactive)
        {
            for (var t = tr; t != null; t = t.parentT)
                if (includeInactive || t.gameObject.ChainActive) yield return t.gameObject;
        }

        static T[] Collect<T>(Type type, IEnumerable<GameObject> objects)
        {
            var list = new List<T>();
            foreach (var g in objects)
                foreach (var c in g.components)
                    if (!c.destroyed && type.IsInstanceOfType(c)) list.Add((T)(object)c);
            return list.ToArray();
        }

        // Active objects only; "a/b" looks for an object b whose parent is named a.
        public static GameObject Find(string name)
        {
            var parts = name.Trim('/').Split('/');
            foreach (var go in World.objects)
            {
                if (!go.Live || !go.activeInHierarchy) continue;
                var t = go.tr;
                int i = parts.Length - 1;
                for (; i >= 0 && t != null && t.gameObject.name == parts[i]; i--) t = t.parentT;
                if (i < 0 && (!name.StartsWith("/") || t == null)) return go;
            }
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (var go in World.objects) if (go.Live && go.tag == tag && go.activeInHierarchy) return go;
            return null;
        }

        internal bool Live => !destroyed && !Doomed;
    }

    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken;

        public GameObject gameObject => go;
        public Transform transform => go?.transform;
        internal override string GetName() => ReferenceEquals(go, null) ? base.GetName() : go.name;
        internal override void SetName(string value) { if (ReferenceEquals(go, null)) base.SetName(value); else go.name = value; }
        internal bool IsDoomed => doomed || go.Doomed;

        public bool CompareTag(string tag) => go.CompareTag(tag);
        public T GetComponent<T>() => go.GetComponent<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>(bool includeInactive = false) => go.GetComponentInParent<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true;
        internal bool onState;  // OnEnable sent and no OnDisable since

        public bool enabled
        {
            get => enabledFlag;
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                if (!ReferenceEquals(go, null)) World.RefreshComponent(this);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal bool hasRoutines;  // a coroutine or Invoke was ever started on it

        public Coroutine StartCoroutine(IEnumerator routine) => World.StartCoroutine(this, routine);

        public void Invoke(string methodName, float time) { World.AddInvoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { World.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { World.CancelInvokes(this, null); }
        public void CancelInvoke(string methodName) { World.CancelInvokes(this, methodName); }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            World.InitSerialized(so, 0);
            World.AddScriptable(so);
            return so;
        }
    }

    public enum Space { World = 0, Self = 1 }

    // Scale is kept but left out of the math.
    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 lp;
        Quaternion lr = Quaternion.identity;

        internal Transform() { }

        public Vector3 localPosition { get => lp; set => lp = value; }
        public Quaternion localRotation { get => lr; set => lr = value; }
        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 position
        {
            get => parentT == null ? lp : parentT.TransformPoint(lp);
            set => lp = parentT == null ? value : parentT.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentT == null ? lr : parentT.rotation * lr;
            set => lr = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }

        public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
        public Vector3 right { get => rotation * Vector3.right; set => rotation = Quaternion.FromToRotation(Vector3.right, value); }
        public Vector3 up { get => rotation * Vector3.up; set => rotation = Quaternion.FromToRotation(Vector3.up, value); }

        public Transform parent { get => parentT; set => SetParent(value, true); }
        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, parentT)) return;
            if (p != null && (ReferenceEquals(p, this) || p.IsChildOf(this)))
                throw new InvalidOperationException("SetParent would make '" + name + "' its own ancestor.");
            Vector3 wp = position;
            Quaternion wr = rotation;
            Link(p);
            if (worldPositionStays) { position = wp; rotation = wr; }
            World.Refresh(gameObject);
        }

        internal void Link(Transform p)
        {
            parentT?.children.Remove(this);
            parentT = p;
            p?.children.Add(this);
        }

        public Transform root { get { var t = this; while (t.parentT != null) t = t.parentT; return t; } }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

        public bool IsChildOf(Transform p)
        {
            for (var t = this; t != null; t = t.parentT) if (ReferenceEquals(t, p)) return true;
            return false;
        }

        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

        public void SetSiblingIndex(int index)
        {
            if (parentT == null) return;
            var list = parentT.children;
            list.Remove(this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }

        public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
        public void Translate(Vector3 translation, Space relativeTo) =>
            position += relativeTo == Space.Self ? TransformDirection(translation) : translation;

        public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle), Space.Self); }

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            Quaternion q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) lr = lr * q;
            else rotation = q * rotation;
        }

        public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
        public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }

        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 d = worldPosition - position;
            if (d.sqrMagnitude > 1e-12f) rotation = Quaternion.LookRotation(d, worldUp);
        }

        public Vector3 TransformPoint(Vector3 p) => position + rotation * p;
        public Vector3 InverseTransformPoint(Vector3 p) => Quaternion.Inverse(rotation) * (p - position);
        public Vector3 TransformDirection(Vector3 d) => rotation * d;
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }

    // AddComponent adds the required components first, as Unity does.
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        /// <summary>
        /// Only the one-type constructor exists here; Unity's attribute also takes two or three
        /// required types in one declaration, and AddComponent above reads only m_Type0.
        /// </summary>
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}
