// Stands in for Unity's message dispatch: methods found by name (any visibility, inherited too), errors logged.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Looks up methods by name up the base-type chain, caching the result per type and name, and
    /// invokes them by reflection. Exceptions are logged, not rethrown, so one failing receiver
    /// never stops the others.
    /// </summary>
    internal static class Messages
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<(Type, string), MethodInfo[]> cache = new Dictionary<(Type, string), MethodInfo[]>();

        // The most derived methods of that name taking 0 or 1 parameter.
        static MethodInfo[] Find(Type type, string name)
        {
            if (cache.TryGetValue((type, name), out MethodInfo[] found)) return found;
            found = Array.Empty<MethodInfo>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                MethodInfo[] ms = Array.FindAll(t.GetMethods(Flags), m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition);
                if (ms.Length > 0) { found = ms; break; }
            }
            cache[(type, name)] = found;
            return found;
        }

        internal static bool Has(Component c, string name) { return Find(c.GetType(), name).Length > 0; }

        // Calls a parameterless message; returns what it returned (an IEnumerator for coroutine Starts).
        internal static object Call(Component c, string name)
        {
            foreach (MethodInfo m in Find(c.GetType(), name))
                if (m.GetParameters().Length == 0) return Run(c, m, null);
            return null;
        }

        internal static object Invoke(Component c, string name, object value, out bool found)
        {
            MethodInfo[] ms = Find(c.GetType(), name);
            found = ms.Length > 0;
            if (!found) return null;
            MethodInfo pick = Array.Find(ms, m => m.GetParameters().Length == (value == null ? 0 : 1)) ?? ms[0];
            ParameterInfo[] ps = pick.GetParameters();
            object arg = ps.Length == 0 ? null : value ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null);
            return Run(c, pick, ps.Length == 0 ? null : new[] { arg });
        }

        // SendMessage: every component of an active object that has the method; true when any had it.
        internal static bool Send(GameObject go, string name, object value)
        {
            if (go == null || !go.activeInHierarchy) return false;
            bool any = false;
            foreach (Component c in go.components.ToArray())
            {
                if (c.destroyed) continue;
                Invoke(c, name, value, out bool found);
                any |= found;
            }
            return any;
        }

        static object Run(Component c, MethodInfo m, object[] args)
        {
            try { return m.Invoke(c, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (ArgumentException e) { Debug.LogException(e); }
            return null;
        }
    }
}
