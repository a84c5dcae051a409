// Stands in for Unity's Instantiate: copies a hierarchy and the serialized fields of every component.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    // A component whose internal (non-serialized) data must reach its clone; called after the field copy.
    internal interface ICloneHook { void OnCloned(Component source); }

    internal static class Cloner
    {
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly object Skip = new object();

        internal static Object Clone(Object original)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                Object copy = original.ShallowCopy();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject root = Copy(source, null, map);
            foreach (KeyValuePair<Object, Object> p in map)
                if (p.Key is Component c && !(c is Transform)) CopyFields(c, p.Value, map);
            foreach (KeyValuePair<Object, Object> p in map)
                if (p.Value is ICloneHook hook) hook.OnCloned((Component)p.Key);
            root.name = source.name + "(Clone)";
            Engine.ActivationChanged(root, false);   // Awake/OnEnable when the clone is active
            return map[original];
        }

        // The object tree with empty components; every clone stays inactive until the whole tree is built.
        static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var dst = new GameObject(src.name);
            dst.active = false;
            dst.tag = src.tag;
            dst.layer = src.layer;
            dst.transform.SetParent(parent, false);
            dst.transform.CopyPose(src.transform);
            map[src] = dst;
            map[src.transform] = dst.transform;
            var taken = new HashSet<Component> { dst.transform };
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                Type t = c.GetType();
                Component d = dst.components.Find(x => x.GetType() == t && !taken.Contains(x)) ?? dst.Attach(t);
                taken.Add(d);
                if (c is Behaviour b) ((Behaviour)d).on = b.enabled;
                map[c] = d;
            }
            foreach (Transform child in src.transform.children) Copy(child.gameObject, dst.transform, map);
            dst.active = src.activeSelf;
            return dst;
        }

        // Fields as Unity serializes them: public or [SerializeField], not static/readonly/[NonSerialized], of a serializable kind.
        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth = 0)
        {
            for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) &&
                 t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(Declared))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
                    object v = Convert(f.GetValue(src), f.FieldType, map, depth);
                    if (v != Skip) f.SetValue(dst, v);
                }
            }
        }

        static object Convert(object v, Type type, Dictionary<Object, Object> map, int depth)
        {
            if (type.IsPrimitive || type.IsEnum || type == typeof(string)) return v;
            // Value types outside UnityEngine, including user [Serializable] structs, are left at
            // the fresh component's value here, whereas Unity copies serializable struct fields.
            if (type.IsValueType) return type.Namespace == "UnityEngine" ? v : Skip;
            if (typeof(Object).IsAssignableFrom(type))
                return v != null && map.TryGetValue((Object)v, out Object copy) ? copy : v;
            if (type.IsArray && type.GetArrayRank() == 1)
            {
                Type et = type.GetElementType();
                if (v == null) return Array.CreateInstance(et, 0);
                var src = (Array)v;
                Array arr = Array.CreateInstance(et, src.Length);
                for (int i = 0; i < src.Length; i++)
                {
                    object e = Convert(src.GetValue(i), et, map, depth + 1);
                    if (e == Skip) return Skip;
                    arr.SetValue(e, i);
                }
                return arr;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type et = type.GetGenericArguments()[0];
                var list = (IList)Activator.CreateInstance(type);
                if (v != null)
                    foreach (object item in (IList)v)
                    {
                        object e = Convert(item, et, map, depth + 1);
                        if (e == Skip) return Skip;
                        list.Add(e);
                    }
                return list;
            }
            bool userClass = type.IsClass && !type.IsAbstract && type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(object).Assembly &&
                             !(type.Namespace ?? "").StartsWith("System") && !typeof(Delegate).IsAssignableFrom(type);
            if (!userClass || depth > 7) return Skip;
            if (v == null) return null;
            Type rt = v.GetType();
            object obj = rt.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(rt, true) : RuntimeHelpers.GetUninitializedObject(rt);
            CopyFields(v, obj, map, depth + 1);
            return obj;
        }
    }
}
