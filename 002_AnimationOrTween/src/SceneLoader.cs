/*
 * Builds a playable stage from scene config and takes it down again. prepare makes sure a
 * SceneLoader component exists, resets the camera lock and calls load. load looks up the area
 * scene and its scene config, then loads the stage prefab through ResourceHelper with a callback.
 * The callback adds a SceneCore, makes a teleport trigger for each exit and places the existing
 * hero or creates a new one. A coroutine then fixes the hero's height a frame later and turns the
 * camera follow back on. unprepare destroys stage objects, returns monsters, NPCs, drops and
 * effects to ObjPool, and releases cached resources.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Schemas;
using System.Xml.Serialization;

public class SceneLoader : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; prepare creates a host GameObject while this is still null.
    /// </summary>
    public static SceneLoader instance = null;
    protected static GameObject _effectNode = null;
    /// <summary>
    /// Created on first access at the origin with unit scale and no rotation; unprepare returns its
    /// children to ObjPool but keeps the node itself.
    /// </summary>
    public static GameObject effectNode
    {
        get
        {
            if (_effectNode == null)
            {
                _effectNode = new GameObject("_effect");
                _effectNode.transform.localPosition = Vector3.zero;
                _effectNode.transform.localScale = Vector3.one;
                _effectNode.transform.localEulerAngles = Vector3.zero;
            }
            return _effectNode;
        }
    }
    /// <summary>
    /// Both fields hold the last successful lookup and are left unchanged when load finds nothing.
    /// </summary>
    protected SceneChangeConfigAreaScene current_scene_change;
    protected SceneConfigScenes current_scene;

    // Use this for initialization
    void Start()
    {


    }

    void Awake()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Waits for the end of the frame, then puts the hero on the controller's baseLandY. It
    /// re-enables LockTransform with an immediate update so the camera follows from the new
    /// position, then refreshes the map if one is open.
    /// </summary>
    IEnumerator activeChange()
    {
        yield return new WaitForEndOfFrame();
        Game.hero.transform.localPosition = new Vector3(
            Game.hero.transform.localPosition.x,
            Game.heroController.baseLandY,
            0);
        GameObject.Find("CameraObject").GetComponent<LockTransform>().enabled = true;
        GameObject.Find("CameraObject").GetComponent<LockTransform>().directUpdate();
        if (MapPanel.instance != null)
            MapPanel.instance.update();
    }
    /// <summary>
    /// int.Parse throws on an id that is not a number; if the area scene or its scene config is
    /// missing, nothing is loaded.
    /// </summary>
    public void load(string id)
    {

        int areaId;
        SceneChangeConfigAreaScene scene = SceneChangeConfigData.getInstance().getChangeSceneInfoById(int.Parse(id), out areaId);
        SceneConfigScenes scene_config = scene != null ? SceneChangeConfigData.getInstance().getSceneByid(scene.SceneId) : null;
        if (scene != null && scene_config != null)
        {
            current_scene_change = scene;
            current_scene = scene_config;

            // The type stays 0 unless the config marks SceneType as set. Type 1 turns off every
            // teleport trigger and leaves the player's saved scene id unchanged.
            int type = 0;
            if (scene.SceneTypeSpecified)
                type = scene.SceneType;
            ResourceHelper.Instantiate("stages/" + scene_config.ResId,
                                        "stages/" + scene_config.ResId,
                                        delegate(string name, UnityEngine.Object res)
            {
                GameObject go = ObjPool.Instantiate(res);
                go.name = "stage";
                go.transform.parent = null;
                go.transform.localPosition = (res as GameObject).transform.localPosition;
                go.transform.localScale = (res as GameObject).transform.localScale;
                go.transform.localEulerAngles = Vector3.zero;
                SceneCore core = go.AddComponent<SceneCore>();
                core.data = go.GetComponent<Scene>();
                core.type = type;
                core.scene = scene_config;
                core.area_scene = scene;
                core.initialize();
                Vector3 start_pos = Vector3.zero;
                if (scene.Change != null)
                {
                    for (int i = 0; i < scene.Change.Length; i++)
                    {
                        GameObject trigger = new GameObject("TELEPORT_" + i);
                        trigger.transform.parent = go.transform;
                        float gY = 0;
                        float x = scene.Change[i].X;
                        float y = scene.Change[i].y;
                        // The exit x is clamped to half the scene width on each side, so with
                        // width 40 an x of 25 becomes 20; the ground height gY is then taken at
                        // that x.
                        if (x > scene_config.Width / 2.0f)
                            x = scene_config.Width / 2.0f;
                        else if (x < -scene_config.Width / 2.0f)
                            x = -scene_config.Width / 2.0f;
                        BaseController.checkLandToGlobal(new Vector3(x, y, 0), out gY);
                        // An x within 3 units of an edge is snapped onto it, so with width 40 an x
                        // of -18 becomes -20, while gY keeps the height found before the snap.
                        if (x < 0 && Mathf.Abs(x + scene_config.Width / 2.0f) <= 3)
                        {
                            x = -scene_config.Width / 2.0f;
                        }
                        else if (x > 0 && Mathf.Abs(x - scene_config.Width / 2.0f) <= 3)
                        {
                            x = scene_config.Width / 2.0f;
                        }
                        trigger.transform.position = new Vector3(x, gY, 0);
                        TeleportTrigger ctl = trigger.AddComponent<TeleportTrigger>();
                        ctl.next_id = scene.Change[i].GoToScene.ToString();
                        ctl.type = scene.Change[i].Type;
                        ctl.areaID = scene.Change[i].GoToArea;
                        // The first exit, moved 0.5 to the right, becomes start_pos, which is used
                        // only when a new hero spawns outside the two fixed scenes below.
                        if (i == 0)
                        {
                            start_pos = trigger.transform.position;
                            start_pos.x += 0.5f;
                        }
                        // The arrival position comes from the destination scene's change point
                        // that GoToChange selects.
                        SceneChangeConfigAreaSceneChange dest_change = SceneChangeConfigData.getInstance().getChangeScenePointByIDAndCangeID(
                            scene.Change[i].GoToArea, scene.Change[i].GoToScene, scene.Change[i].GoToChange);
                        trigger.GetComponent<TeleportTrigger>().next_id_Pos = new Vector2(dest_change.X, dest_change.y);

                        // The tens digit of GoToArea selects a bit, so GoToArea 23 gives index 2
                        // and tests bit 1. When that bit is clear, the trigger gets a warning
                        // naming a monster: index 2 and 3 map to fixed ids, and any other index
                        // uses 0.
                        int index = scene.Change[i].GoToArea / 10;
                        //索引是区域（比方说启芒森林），十位是专属的“X区”
                        if (((GameDataManager.getInstance().gameData.unlocked_area_flag >> (index - 1)) & 1) == 0)
                        {
                            int monsterid = 0;
                            if (index == 2)
                            {
                                monsterid = 203;
                            }
                            else if (index == 3)
                            {
                                monsterid = 202;
                            }
                            trigger.GetComponent<TeleportTrigger>().warnning_msg =
                                string.Format(StringDefine.OPEN_ZONE_NEED_KILL_TIPS,
                                    MonsterConfigData.getInstance().getMonsterInfoByID(monsterid).Name);
                        }
                        if (type == 1)
                        {
                            trigger.GetComponent<TeleportTrigger>().enabled = false;
                        }
                    }
                }
                // An existing hero is reused: its land is refreshed, it is dropped to y 0 and
                // forced into the stand state, and the data is saved before the coroutine fixes
                // its height.
                if (Game.hero != null)
                {
                    BaseController ctl = Game.heroController;
                    ctl.updateLand();
                    Game.hero.transform.localPosition = new Vector3(Game.hero.transform.localPosition.x, 0, 0);
                    ctl.animator_fsm.stop();
                    ctl.animator_fsm.change(AnimatorFSMStandState.STATE_NAME);
                    (Game.heroController as PlayerController).near_npc = false;
                    if (type != 1)
                    {
                        GamePlayerManager.getInstance().CurPlayer.mIsceneID = scene.Id;
                    }
                    GameDataManager.getInstance().Save();
                    StartCoroutine(activeChange());
                }
                else
                {
                    // With no hero yet, the model from hero config 101 is loaded and placed under
                    // SceneCore.land_root.
                    var hero = HeroConfigData.getInstance().getHeroById(101);
                    if (hero != null)
                        ResourceHelper.Instantiate("player/" + hero.Model, "player/" + hero.Model, delegate(string oname, UnityEngine.Object ores)
                        {
                            GameObject heroPrefab = ObjPool.Instantiate(ores);
                            heroPrefab.name = "hero";
                            heroPrefab.transform.parent = SceneCore.land_root.transform;
                            // The start spot depends on the saved scene id: two scenes use fixed
                            // local positions, and any other uses start_pos from the first exit.
                            if (GamePlayerManager.getInstance().CurPlayer.mIsceneID == 1001)
                            {
                                heroPrefab.transform.localPosition = new Vector3(-12, 0, 0);

                            }
                            else if (GamePlayerManager.getInstance().CurPlayer.mIsceneID == LoadingPanel.BEGINNER_SCENE)
                            {
                                heroPrefab.transform.localPosition = new Vector3(0, 0, 0);
                            }
                            else
                            {
                                heroPrefab.transform.position = start_pos;
                            }

                            heroPrefab.transform.localScale = (ores as GameObject).transform.localScale;
                            heroPrefab.transform.localEulerAngles = Vector3.zero;
                            Game.heroController = heroPrefab.AddComponent<PlayerController>();

                            Game.heroController.updateLand();
                            Game.hero = heroPrefab;
                            Game.hero.transform.localPosition = new Vector3(
                                Game.hero.transform.localPosition.x,
                                0,
                                0);

                            // The camera is pointed at the new hero's transform; activeChange then
                            // turns the follow on.
                            GameObject.Find("CameraObject").GetComponent<LockTransform>().locked_trans = heroPrefab.transform;
                            StartCoroutine(activeChange());
                        }, false, true, true);


                }
            }, true, false, true);
        }
    }

    /// <summary>
    /// AddComponent runs Awake at once, so instance is already set when load is called on the next
    /// line.
    /// </summary>
    public static void prepare(string id)
    {
        if (instance == null)
            new GameObject("SceneLoader").AddComponent<SceneLoader>();
        LockTransform.reset();
        instance.load(id);

    }

    public static void unprepare(string next_id = "")
    {
        // Loops because GameObject.Find returns one match per call, and DestroyImmediate removes
        // it at once, so the next Find reaches the next stage object.
        while (true)
        {
            GameObject obj = GameObject.Find("stage");
            if (obj != null)
                GameObject.DestroyImmediate(obj);
            else
                break;
        }
        // Monsters, NPCs and drops under land_root are handed back to ObjPool instead of being
        // destroyed.
        GameObject land = SceneCore.land_root;
        MonsterController[] monsters = land.GetComponentsInChildren<MonsterController>();
        for (int i = 0; i < monsters.Length; i++)
        {
            ObjPool.add(monsters[i].gameObject);
        }

        NpcController[] npcs = land.GetComponentsInChildren<NpcController>();
        for (int i = 0; i < npcs.Length; i++)
        {
            ObjPool.add(npcs[i].gameObject);
        }

        // Each DropItem component is also destroyed, so the pooled object is returned without it.
        DropItem[] items = land.GetComponentsInChildren<DropItem>();
        for (int i = 0; i < items.Length; i++)
        {
            ObjPool.add(items[i].gameObject);
            GameObject.Destroy(items[i]);
        }
        //effect node clean up
        if (_effectNode != null)
        {
            for (int cnt = _effectNode.transform.childCount - 1; cnt >= 0; cnt--)
            {
                ObjPool.add(_effectNode.transform.GetChild(cnt).gameObject);
            }
        }

        // Shake camera and the effect root are destroyed, and the HUD is cleared, only when they
        // exist.
        if (ShakeCamera.instance != null)
            UnityEngine.Object.Destroy(ShakeCamera.instance.gameObject);
        if (HUDPanel.instance != null)
            HUDPanel.instance.clean();
        if (SceneCore.effect_root != null)
            GameObject.DestroyImmediate(SceneCore.effect_root);
        ResourceHelper.ClearnAllAutoCleanCachedResources();
        Resources.UnloadUnusedAssets();
    }
}
