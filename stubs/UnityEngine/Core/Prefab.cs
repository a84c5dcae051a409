// Stands in for Unity's asset loading: Resources, AssetBundle, and the reader of the project's plain prefab XML format.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;

namespace UnityEngine
{
    // A component that reads child elements of its own prefab element (e.g. the Animator's controller).
    internal interface IPrefabContent { void Read(XmlElement element); }

    /// <summary>
    /// Turns the project's prefab XML into template objects, built while Engine.loadingAsset is
    /// set, so they are never ticked or found. Child elements become child objects or components,
    /// and attributes are parsed into fields and properties. Resources and AssetBundle both hand
    /// their data to Load and cache or wrap the template it returns.
    /// </summary>
    internal static class PrefabLoader
    {
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        static readonly HashSet<Assembly> scanned = new HashSet<Assembly>();

        // A Component subclass by simple name, in every loaded assembly (and the ones they reference); global namespace first.
        internal static Type FindType(string name)
        {
            if (types.TryGetValue(name, out Type t)) return t;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                foreach (AssemblyName r in a.GetReferencedAssemblies())
                    try { Assembly.Load(r); } catch (Exception) { }
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (a.IsDynamic || !scanned.Add(a)) continue;
                Type[] all;
                try { all = a.GetTypes(); } catch (ReflectionTypeLoadException e) { all = Array.FindAll(e.Types, x => x != null); }
                foreach (Type x in all)
                {
                    if (!typeof(Component).IsAssignableFrom(x) || x.IsAbstract) continue;
                    if (!types.TryGetValue(x.Name, out Type old) || (old.Namespace != null && x.Namespace == null)) types[x.Name] = x;
                }
            }
            return types.TryGetValue(name, out t) ? t : null;
        }

        // Reads a prefab document into a template that stays outside the scene.
        internal static GameObject Load(XmlDocument doc, string source)
        {
            if (doc.DocumentElement == null || doc.DocumentElement.Name != "GameObject")
            {
                Debug.LogError("Not a prefab: " + source);
                return null;
            }
            bool was = Engine.loadingAsset;
            Engine.loadingAsset = true;
            try { return Read(doc.DocumentElement, null, source); }
            finally { Engine.loadingAsset = was; }
        }

        static GameObject Read(XmlElement e, Transform parent, string source)
        {
            var go = new GameObject(e.GetAttribute("name"));
            if (parent != null) go.transform.SetParent(parent, false);
            foreach (XmlAttribute a in e.Attributes)
            {
                switch (a.Name)
                {
                    case "name": break;
                    case "active": go.SetActive(bool.Parse(a.Value)); break;
                    case "tag": go.tag = a.Value; break;
                    case "layer": go.layer = int.Parse(a.Value, CultureInfo.InvariantCulture); break;
                    default: Set(go.transform, a.Name, a.Value, source); break;
                }
            }
            var taken = new HashSet<Component>();
            foreach (XmlNode n in e.ChildNodes)
            {
                if (!(n is XmlElement child)) continue;
                if (child.Name == "GameObject") { Read(child, go.transform, source); continue; }
                Type t = FindType(child.Name);
                if (t == null) { Debug.LogError(source + ": no component class named " + child.Name); continue; }
                // An element takes the first component of its type not yet taken (the Transform, or one added by RequireComponent).
                Component c = go.components.Find(x => x.GetType() == t && !taken.Contains(x)) ?? go.Attach(t);
                taken.Add(c);
                foreach (XmlAttribute a in child.Attributes) Set(c, a.Name, a.Value, source);
                if (c is IPrefabContent content) content.Read(child);
            }
            return go;
        }

        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        // Sets a public field or property, or a [SerializeField] private field, from its text form.
        static void Set(object target, string member, string text, string source)
        {
            try { SetMember(target, member, text, source); }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is ArgumentException || e is OverflowException || e is IndexOutOfRangeException)
            {
                Debug.LogError(source + ": bad value \"" + text + "\" for " + target.GetType().Name + "." + member + ": " + e.Message);
            }
        }

        static void SetMember(object target, string member, string text, string source)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(member, Members | BindingFlags.DeclaredOnly);
                if (f != null && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
                {
                    f.SetValue(target, Parse(text, f.FieldType));
                    return;
                }
                PropertyInfo p = t.GetProperty(member, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (p != null && p.CanWrite)
                {
                    p.SetValue(target, Parse(text, p.PropertyType));
                    return;
                }
            }
            Debug.LogError(source + ": " + target.GetType().Name + " has no settable member " + member);
        }

        static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

        internal static object Parse(string text, Type type)
        {
            string[] v = text.Split(',');
            if (type == typeof(string)) return text;
            if (type.IsEnum)
            {
                long bits = 0;
                foreach (string part in text.Split('|')) bits |= Convert.ToInt64(Enum.Parse(type, part.Trim()));
                return Enum.ToObject(type, bits);
            }
            if (type.IsArray)
            {
                string[] items = text.Length == 0 ? new string[0] : text.Split(';');
                Array arr = Array.CreateInstance(type.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++) arr.SetValue(Parse(items[i].Trim(), type.GetElementType()), i);
                return arr;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (System.Collections.IList)Activator.CreateInstance(type);
                foreach (object item in (Array)Parse(text, type.GetGenericArguments()[0].MakeArrayType())) list.Add(item);
                return list;
            }
            if (type == typeof(Vector2)) return new Vector2(F(v[0]), F(v[1]));
            if (type == typeof(Vector3)) return new Vector3(F(v[0]), F(v[1]), v.Length > 2 ? F(v[2]) : 0f);
            if (type == typeof(Vector4)) return new Vector4(F(v[0]), F(v[1]), v.Length > 2 ? F(v[2]) : 0f, v.Length > 3 ? F(v[3]) : 0f);
            if (type == typeof(Color)) return new Color(F(v[0]), F(v[1]), F(v[2]), v.Length > 3 ? F(v[3]) : 1f);
            if (type == typeof(Rect)) return new Rect(F(v[0]), F(v[1]), F(v[2]), F(v[3]));
            if (type == typeof(Quaternion)) return Quaternion.Euler(F(v[0]), F(v[1]), F(v[2]));
            return Convert.ChangeType(text.Trim(), type, CultureInfo.InvariantCulture);
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, GameObject> cache = new Dictionary<string, GameObject>();

        // <dataPath>/Resources/<path>.prefab as a template, cached per path; null when absent.
        public static Object Load(string path)
        {
            if (cache.TryGetValue(path, out GameObject go) && go != null) return go;
            // Only prefab XML files are found, so every other kind of asset gives null here,
            // whereas Unity's Resources.Load also returns textures, clips and other assets.
            string file = Path.Combine(Application.dataPath, "Resources", path + ".prefab");
            if (!File.Exists(file)) return null;
            var doc = new XmlDocument();
            doc.Load(file);
            go = PrefabLoader.Load(doc, file);
            cache[path] = go;
            return go;
        }

        /// <summary>
        /// Finishes at once and frees nothing, unlike Unity, which unloads unreferenced assets.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }

        internal static void Clear()
        {
            foreach (GameObject go in cache.Values) if (go != null) go.DestroyNow(false);
            cache.Clear();
        }
    }

    public sealed class AssetBundle : Object
    {
        readonly GameObject main;

        AssetBundle(GameObject main) { this.main = main; name = main.name; }

        public Object mainAsset { get { return main; } }

        // The bundle's bytes are one prefab document; null (and an error) when they are not.
        public static AssetBundle CreateFromMemoryImmediate(byte[] binary)
        {
            try
            {
                var doc = new XmlDocument();
                using (var s = new MemoryStream(binary)) doc.Load(s);
                GameObject go = PrefabLoader.Load(doc, "asset bundle");
                return go == null ? null : new AssetBundle(go);
            }
            catch (XmlException e)
            {
                Debug.LogError("Failed to read asset bundle: " + e.Message);
                return null;
            }
        }
        public static AssetBundleCreateRequest CreateFromMemory(byte[] binary)
        {
            // The request is already done when returned, unlike Unity, where it completes over
            // later frames.
            return new AssetBundleCreateRequest { assetBundle = CreateFromMemoryImmediate(binary), isDone = true };
        }

        // Unload(true) also destroys the loaded template; instances made from it stay.
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects) main.DestroyNow(false);
            destroyed = true;
        }
    }

    public sealed class AssetBundleCreateRequest : AsyncOperation
    {
        public AssetBundle assetBundle { get; internal set; }
    }
}
