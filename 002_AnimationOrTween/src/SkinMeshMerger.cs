/*
 * Merges every SkinnedMeshRenderer under this object into one renderer on the object itself. Start
 * records each renderer's bone names before anything changes. createModel builds one
 * CombineInstance per source submesh, gathers materials, and resolves each bone name to the first
 * matching child Transform. Start then destroys the source renderers' GameObjects. Meshes,
 * materials and bones are all collected renderer by renderer in the same order.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkinMeshMerger : MonoBehaviour
{

    protected GameObject model;
    private Dictionary<SkinnedMeshRenderer, List<string>> subBones = new Dictionary<SkinnedMeshRenderer, List<string>>();

    void Start()
    {
        model = gameObject;
        SkinnedMeshRenderer[] skins = model.GetComponentsInChildren<SkinnedMeshRenderer>(true);
        foreach (SkinnedMeshRenderer s in skins)
        {
            List<string> bones_name = new List<string>();
            // Names are kept rather than Transforms, so bones are looked up again by name among
            // the object's children.
            foreach (Transform t in s.bones)
            {
                bones_name.Add(t.name);
            }

            subBones.Add(s, bones_name);
        }

        createModel();
        // skins was gathered with includeInactive true, so inactive renderers are merged and
        // destroyed as well.
        foreach (SkinnedMeshRenderer s in skins)
        {
            Destroy(s.gameObject);
        }
    }

    private SkinnedMeshRenderer GetSkinnedMeshRenderer(SkinnedMeshRenderer element)
    {
        return element;
    }

    private GameObject createModel()
    {
        GameObject obj = this.gameObject;
        List<CombineInstance> ci = new List<CombineInstance>();
        List<Material> mats = new List<Material>();
        List<Material> subMats = new List<Material>();
        List<Transform> bones = new List<Transform>();

        // Without the includeInactive flag only active Transforms are listed, so bone names match
        // active objects only.
        Transform[] _objects = obj.GetComponentsInChildren<Transform>();
        foreach (SkinnedMeshRenderer smr in subBones.Keys)
        {
            SkinnedMeshRenderer smeshR = GetSkinnedMeshRenderer(smr);
            for (int j = 0; j < smeshR.sharedMesh.subMeshCount; j++)
            {
                CombineInstance c = new CombineInstance();
                c.mesh = smeshR.sharedMesh;
                c.subMeshIndex = j;
                ci.Add(c);
            }
            for (int i = 0; i < smeshR.materials.Length; i++)
            {
                // mats keeps one material per distinct main texture, while subMats keeps every
                // material in submesh order. For example, two renderers sharing one texture leave
                // mats with a count of 1, which selects the merged path below.
                if (mats.Find(mat=>mat.mainTexture==smeshR.materials[i].mainTexture) == null)
                {
                    mats.Add(smeshR.materials[i]);
                }
                subMats.Add(smeshR.materials[i]);
            }
            foreach (string b in subBones[smr])
            {
                foreach (Transform _object in _objects)
                {
                    if (_object.name != b)
                    {
                        continue;
                    }
                    bones.Add(_object);
                    break;
                }
            }
        }

        SkinnedMeshRenderer _render = obj.GetComponent<SkinnedMeshRenderer>();

        if (_render == null)
        {
			_render = obj.AddComponent<SkinnedMeshRenderer>();
        }

        // A fresh Mesh replaces any mesh the renderer already had instead of being appended to it.
        _render.sharedMesh = new Mesh();
        // One main texture merges everything into a single submesh; with several, each source
        // submesh stays a submesh with its own material. useMatrices false keeps vertices in each
        // source mesh's own space.
        bool merge = mats.Count == 1;
        _render.sharedMesh.CombineMeshes(ci.ToArray(), merge, false);

        _render.bones = bones.ToArray();
        _render.materials = merge ? mats.ToArray() : subMats.ToArray();
        
        return obj;
    }
}
