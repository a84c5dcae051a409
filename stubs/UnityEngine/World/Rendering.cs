// Stands in for Unity's rendering types (renderers, materials, shaders, textures, meshes, particles, GL):
// they only keep the values set on them; missing art is a blank placeholder.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SkinQuality { Auto = 0 }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_Found = new Dictionary<string, Shader>();

        public static Shader Find(string name)
        {
            Shader s;
            if (name == null) return null;
            // Any non-null name yields a shader here, made once and then reused; Unity returns
            // null for a shader it cannot find.
            if (!s_Found.TryGetValue(name, out s) || s == null) s_Found[name] = s = new Shader { name = name };
            return s;
        }
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Material : Object
    {
        readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();

        public Shader shader;
        public Texture mainTexture;

        public Material(Shader shader) { this.shader = shader; m_Colors["_Color"] = Color.white; }

        public Material(Material source)
        {
            shader = source.shader;
            mainTexture = source.mainTexture;
            name = source.name;
            foreach (var kv in source.m_Colors) m_Colors[kv.Key] = kv.Value;
        }

        public Color GetColor(string name) { Color c; return m_Colors.TryGetValue(name, out c) ? c : new Color(0f, 0f, 0f, 0f); }
        public void SetColor(string name, Color c) { m_Colors[name] = c; }
    }

    public struct CombineInstance
    {
        public Mesh mesh;
        public int subMeshIndex;
    }

    public class Mesh : Object
    {
        public int subMeshCount = 1;

        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
        {
            // Only the submesh count changes here, and the matrices flag is ignored; Unity also
            // merges the vertices and triangles of the given meshes.
            subMeshCount = mergeSubMeshes ? 1 : combine.Length;
        }
    }

    public class Renderer : Component
    {
        public bool castShadows = true;
        public bool receiveShadows = true;
        [SerializeField] Material[] m_Materials;
        bool m_Instanced;

        // A renderer written without materials gets one blank material with a white _Color and a blank texture.
        public Material[] sharedMaterials
        {
            get
            {
                // Unity returns an empty array for a renderer with no materials, where this stub
                // makes a default material.
                if (m_Materials == null || m_Materials.Length == 0)
                    m_Materials = new[] { new Material(Shader.Find("Diffuse")) { name = "Default-Material", mainTexture = new Texture2D() } };
                return (Material[])m_Materials.Clone();
            }
            set { m_Materials = value == null ? null : (Material[])value.Clone(); m_Instanced = false; }
        }

        public Material sharedMaterial
        {
            get { return sharedMaterials[0]; }
            set { sharedMaterials = new[] { value }; }
        }

        // Reading material(s) gives this renderer its own copies, once, as Unity does.
        public Material[] materials
        {
            get
            {
                Material[] shared = sharedMaterials;
                if (!m_Instanced)
                {
                    for (int i = 0; i < shared.Length; i++)
                        if (shared[i] != null) shared[i] = new Material(shared[i]) { name = shared[i].name + " (Instance)" };
                    m_Materials = shared;
                    m_Instanced = true;
                }
                return (Material[])m_Materials.Clone();
            }
            set { sharedMaterials = value; m_Instanced = true; }
        }

        public Material material
        {
            get { return materials[0]; }
            set { materials = new[] { value }; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer { }

    public class ParticleSystemRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
        public SkinQuality quality = SkinQuality.Auto;
        public Transform[] bones = new Transform[0];
        [SerializeField] Mesh m_Mesh;

        public Mesh sharedMesh
        {
            // An unset mesh reads as a new empty Mesh here; Unity returns null.
            get { if (m_Mesh == null) m_Mesh = new Mesh(); return m_Mesh; }
            set { m_Mesh = value; }
        }
    }

    [RequireComponent(typeof(ParticleSystemRenderer))]
    public class ParticleSystem : Component
    {
        public int maxParticles = 1000;
    }

    public static class GL
    {
        public const int LINES = 1;
        static int s_Mode = -1;
        static UnityEngine.Color s_Color = UnityEngine.Color.white;

        public static void Begin(int mode) { s_Mode = mode; }
        public static void End() { s_Mode = -1; }
        public static void Color(UnityEngine.Color c) { s_Color = c; }
    }
}
