// A plain stand-in for the Unity engine, written from this game's calls: objects, components,
// the transform tree, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        [NonSerialized] internal bool destroyed;
        public virtual string name { get => objectName; set => objectName = value; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public override bool Equals(object o) => o is Object other ? this == other : o is null && destroyed;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        /// <summary>Copies the whole tree of a GameObject (or of a component's GameObject).</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = Cloner.CopyTree(source, null, map);
            copy.name = source.name + "(Clone)";
            Cloner.CopyFields(map);
            EnginePlayer.Appear(copy);
            return (T)map[original];
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object o)
        {
            if (o) EnginePlayer.pendingDestroy.Add(o);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public int layer;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; private set; }
        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>A RectTransform among the types takes the transform's place, as for UI objects.</summary>
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            transform = (Transform)Attach(Array.IndexOf(types, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform());
            EnginePlayer.roots.Add(this);
            foreach (var t in types)
                if (t != typeof(RectTransform)) AddComponent(t);
        }
        internal GameObject(string name, Transform t) { this.name = name; transform = (Transform)Attach(t); }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            EnginePlayer.Register(c);
            return c;
        }

        /// <summary>
        /// Only a change from inactive to active calls into EnginePlayer; switching off calls
        /// nothing here, while Unity calls OnDisable on each enabled script under the object.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy) EnginePlayer.Activate(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var c = Attach((Component)Activator.CreateInstance(type));
            if (!EnginePlayer.Loading && activeInHierarchy && c is MonoBehaviour m) EnginePlayer.Wake(m);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (c is T t && !c.destroyed) return t;
            return default;
        }
        /// <summary>
        /// Inactive objects are searched too, whereas Unity's GetComponentInChildren&lt;T&gt;()
        /// without includeInactive returns a component only from an active GameObject.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            if (found != null) return found;
            foreach (var child in transform.children)
            {
                found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default;
        }
        /// <summary>
        /// Inactive objects in the parent chain are searched too, unlike Unity's default, which
        /// skips them; the same holds for GetComponentsInParent below.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; !(t is null); t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default;
        }
        public T[] GetComponentsInParent<T>()
        {
            var list = new List<T>();
            for (Transform t = transform; !(t is null); t = t.parent)
                foreach (var c in t.gameObject.components)
                    if (c is T found && !c.destroyed) list.Add(found);
            return list.ToArray();
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;
        public GameObject gameObject { get => owner; internal set => owner = value; }
        public Transform transform => owner.transform;
        public override string name { get => owner.name; set => owner.name = value; }
        public T GetComponent<T>() => owner.GetComponent<T>();
        public T GetComponentInChildren<T>() => owner.GetComponentInChildren<T>();
        public T GetComponentInParent<T>() => owner.GetComponentInParent<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Fixed at true with no setter, so a script cannot be switched off; in Unity enabled is
        /// writable, and a disabled script gets no Update.
        /// </summary>
        public bool enabled => true;
        internal bool Live => !destroyed && owner.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started;
    }

    /// <summary>Position, rotation (euler angles) and scale, composed through the parents in the XY plane.</summary>
    public class Transform : Component
    {
        [NonSerialized] internal Transform parentTransform;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get => parentTransform; set => SetParent(value); }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public Vector3 lossyScale => parentTransform is null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);
        public Vector3 position
        {
            get => parentTransform is null ? localPosition : parentTransform.TransformPoint(localPosition);
            set => localPosition = parentTransform is null ? value : parentTransform.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            // Rotations compose by adding euler angles axis by axis, which matches Unity's
            // quaternion product only for turns about z alone.
            get => parentTransform is null ? localRotation : new Quaternion { eulerAngles = parentTransform.rotation.eulerAngles + localRotation.eulerAngles };
            set => localRotation = parentTransform is null ? value : new Quaternion { eulerAngles = value.eulerAngles - parentTransform.rotation.eulerAngles };
        }

        /// <summary>
        /// Only the z angle is applied, so x and y rotations never move a point, whereas Unity's
        /// TransformPoint uses the full rotation.
        /// </summary>
        internal Vector3 TransformPoint(Vector3 p)
        {
            Vector3 s = Vector3.Scale(p, lossyScale);
            Vector2 r = Rotate(s, rotation.eulerAngles.z);
            Vector3 o = position;
            return new Vector3(o.x + r.x, o.y + r.y, o.z + s.z);
        }
        internal Vector3 InverseTransformPoint(Vector3 w)
        {
            Vector3 o = position, s = lossyScale;
            Vector2 r = Rotate(new Vector2(w.x - o.x, w.y - o.y), -rotation.eulerAngles.z);
            return new Vector3(Divide(r.x, s.x), Divide(r.y, s.y), Divide(w.z - o.z, s.z));
        }
        static float Divide(float a, float b) => b == 0 ? 0 : a / b;
        internal static Vector2 Rotate(Vector2 v, float degrees)
        {
            double a = degrees * Math.PI / 180, c = Math.Cos(a), s = Math.Sin(a);
            return new Vector2((float)(v.x * c - v.y * s), (float)(v.x * s + v.y * c));
        }

        public void SetParent(Transform newParent) => SetParent(newParent, true);
        /// <summary>Keeps the world position, rotation and scale when worldPositionStays.</summary>
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (ReferenceEquals(newParent, parentTransform)) return;
            bool was = owner.activeInHierarchy;
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            Detach();
            parentTransform = newParent;
            if (newParent is null) EnginePlayer.roots.Add(owner);
            else newParent.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = newParent is null ? Vector3.one : newParent.lossyScale;
                localScale = new Vector3(Divide(scale.x, ps.x), Divide(scale.y, ps.y), Divide(scale.z, ps.z));
            }
            if (!was && owner.activeInHierarchy) EnginePlayer.Activate(owner);
        }
        internal void Detach()
        {
            if (parentTransform is null) EnginePlayer.roots.Remove(owner);
            else parentTransform.children.Remove(this);
            parentTransform = null;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100, 100);
        /// <summary>The rectangle around the pivot at the centre.</summary>
        public Rect rect => new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    /// <summary>Instantiate's copy: every component with its serialized fields, references into the tree pointing at the copies.</summary>
    static class Cloner
    {
        internal static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, (Transform)Activator.CreateInstance(source.transform.GetType()));
            copy.layer = source.layer;
            typeof(GameObject).GetProperty(nameof(GameObject.activeSelf)).SetValue(copy, source.activeSelf);
            map[source] = copy;
            map[source.transform] = copy.transform;
            for (int i = 1; i < source.components.Count; i++)
                if (!source.components[i].destroyed)
                    map[source.components[i]] = copy.Attach((Component)Activator.CreateInstance(source.components[i].GetType()));
            copy.transform.parentTransform = parent;
            if (parent is null) EnginePlayer.roots.Add(copy);
            else parent.children.Add(copy.transform);
            foreach (var child in source.transform.children)
                CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }

        internal static void CopyFields(Dictionary<Object, Object> map)
        {
            foreach (var pair in new List<KeyValuePair<Object, Object>>(map))
                if (pair.Key is Component c)
                    for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                        foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            if (Serialized(f, t.Assembly == typeof(Object).Assembly))
                                f.SetValue(pair.Value, Copy(f.GetValue(c), map));
        }

        /// <summary>
        /// As a scene file loads: serialized arrays, lists, strings and serializable objects that
        /// the scene left unset come in empty, never null.
        /// </summary>
        internal static void FillUnset(Component c)
        {
            if (c.GetType().Assembly != typeof(Object).Assembly) Fill(c);
        }

        static object Fill(object target)
        {
            for (Type t = target.GetType(); t != null && t != typeof(Component) && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!Serialized(f, false) || typeof(Object).IsAssignableFrom(f.FieldType)) continue;
                    object value = f.GetValue(target), filled = value;
                    Type ft = f.FieldType;
                    if (value == null)
                        filled = ft == typeof(string) ? "" : ft.IsArray ? Array.CreateInstance(ft.GetElementType(), 0)
                            : ft.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(ft) : null;
                    else if (value is Array a && a.GetType().GetElementType().IsDefined(typeof(SerializableAttribute), false) && !a.GetType().GetElementType().IsEnum)
                        for (int i = 0; i < a.Length; i++) a.SetValue(Fill(a.GetValue(i)), i);
                    else if (!ft.IsPrimitive && !ft.IsEnum && ft != typeof(string) && ft.Namespace != "UnityEngine" && ft.IsDefined(typeof(SerializableAttribute), false))
                        filled = Fill(value);
                    f.SetValue(target, filled);
                }
            return target;
        }

        static bool Serialized(FieldInfo f, bool engineType) =>
            !f.IsNotSerialized && !typeof(Delegate).IsAssignableFrom(f.FieldType) && !f.IsInitOnly
            && (engineType || ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && Serializable(f.FieldType)));

        /// <summary>
        /// Accepts arrays of arrays, lists of lists and multidimensional arrays, none of which
        /// Unity's serializer saves or copies.
        /// </summary>
        static bool Serializable(Type t) =>
            t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
            || t.Namespace == "UnityEngine" && t.IsValueType
            || t.IsArray && Serializable(t.GetElementType())
            || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && Serializable(t.GetGenericArguments()[0])
            || !t.IsGenericType && t.IsDefined(typeof(SerializableAttribute), false);

        static object Copy(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var mapped) ? mapped : o;
                case string _: return value;
                case Array a:
                    var array = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) array.SetValue(Copy(a.GetValue(i), map), i);
                    return array;
                case IList list when value.GetType().IsGenericType:
                    var newList = (IList)Activator.CreateInstance(value.GetType());
                    foreach (var item in list) newList.Add(Copy(item, map));
                    return newList;
            }
            Type t = value.GetType();
            if (t.IsPrimitive || t.IsEnum || t.Namespace == "UnityEngine" || !t.IsDefined(typeof(SerializableAttribute), false)) return value;
            object copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
            for (Type b = t; b != null && b != typeof(object) && b != typeof(ValueType); b = b.BaseType)
                foreach (var f in b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(copy, f.IsNotSerialized ? f.GetValue(value) : Copy(f.GetValue(value), map));
            return copy;
        }
    }
}
