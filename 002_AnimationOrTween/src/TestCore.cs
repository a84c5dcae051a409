/*
 * Test scene driver that loads the version tables, queues a stage bundle and a player bundle in
 * one group, and instantiates both once the group finishes. Update drives ResourceLoader every
 * frame. It also copies the inspector-assigned hero and its BaseController into Game while
 * Game.hero is still null.
 */
using UnityEngine;

public class TestCore : MonoBehaviour {

    public GameObject hero;

    void Start() {
        // All five tables are read from local storage rather than streaming assets.
        ResourceConfig.loadFromLocal(
            resource: true,
            player: true,
            effect: true,
            monster: true,
            ui: true,
            fromlocal: false
        );

        ResourceGroup group = ResourceGroupManager.getInstance().createGroup("test_stage");
        group.addItem("stages/2_Mountains/2_Mountains_1", "stages/2_Mountains/2_Mountains_1", 1, false);
        group.addItem("player/101", "player/101", 1, false);
        
        // The first lambda runs when the group completes; the second logs progress as
        // offset/total.
        group.loadAll(
            () => {
                finish();
            },
            (int offset,int total, string current) => {
                Debug.Log("load finish:" + offset + "/" + total);
            }
            ,false);
    }

    void Update() {
        ResourceLoader.getInstance().loadAll();
        if (Game.hero == null && hero != null) {
            Game.hero = hero;
            Game.heroController = hero.GetComponent<BaseController>();
        }
    }

    void finish() {
        ResourceHelper.Instantiate("stages/2_Mountains/2_Mountains_1", "stages/2_Mountains/2_Mountains_1"
            , (string name, Object res) => {
                
                GameObject go = ObjPool.Instantiate(res);

                MeshRenderer[] ss = go.GetComponentsInChildren<MeshRenderer>();
                for (int i = 0; i < ss.Length; i++) {
                    Debug.Log("MAT:" + ss[i].sharedMaterial.name + "," + ss[i].sharedMaterial.mainTexture.name + "," + ss[i].sharedMaterial.shader.name);
                    // Each shared material's shader is replaced with the one found under the same
                    // name, which affects every object using that material.
                    ss[i].sharedMaterial.shader = Shader.Find(ss[i].sharedMaterial.shader.name);
                }

                SkinnedMeshRenderer[] ss2 = go.GetComponentsInChildren<SkinnedMeshRenderer>();
                for (int i = 0; i < ss2.Length; i++) {
                    Debug.Log("MAT:" + ss2[i].sharedMaterial.name + "," + ss2[i].sharedMaterial.mainTexture.name + "," + ss2[i].sharedMaterial.shader.name);
                    ss2[i].sharedMaterial.shader = Shader.Find(ss2[i].sharedMaterial.shader.name);
                }
                
            }
            , false,false,true);

        ResourceHelper.Instantiate("player/101", "player/101"
            , (string name, Object res) => {
                // The player prefab is cloned with plain Instantiate rather than through ObjPool.
                GameObject go = Instantiate(res) as GameObject;
            }
            , false,false,true);
    }

}
