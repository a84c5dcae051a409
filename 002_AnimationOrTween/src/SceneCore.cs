/*
 * Sets up and runs a 2D combat scene. initialize splits child edge colliders into walkable lines
 * (line_type 0) and boundary lines (line_type 1), picks music from the scene id's leading digit,
 * and lowers render cost for the scene. It then either rolls a monster group or places NPCs. A
 * repeating checkBorn tick starts the next wave only when the monsters list is empty, and it
 * releases bosses held back by a death cooldown. onMonsterDead removes the monster, pays drops and
 * rewards through createDrop, and unlocks areas and enables teleports when a boss scene is
 * cleared. Spawn callbacks reach shared state through the statics set in Awake.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Schemas;

[System.Serializable]
public class SceneCore : MonoBehaviour
{
    /// <summary>
    /// Provides the scene width used to clamp scattered drops to within 0.3 of either edge, with
    /// the scene centred on x = 0.
    /// </summary>
    public Scene data;

    public EdgeColliderInfo[] edgeColliderInfos;            /// < 连接线,为了碰撞地面检测
    public EdgeColliderInfo[] edgeBoundColliderInfos;       /// < 场景边界,为了碰撞地面检测
    /// <summary>
    /// Must be assigned before initialize. If it is null, no music is picked and no monsters or
    /// NPCs are created.
    /// </summary>
    public Schemas.SceneConfigScenes scene;
    /// <summary>
    /// Its LV is added into sceneLevel in initialize. If it is null, sceneLevel keeps its default
    /// of 1.
    /// </summary>
    public Schemas.SceneChangeConfigAreaScene area_scene;
    /// <summary>
    /// Set only when initialize's weighted roll picks a group. checkBorn reads its MonsterGroupId,
    /// and checkBorn is only scheduled after this is assigned.
    /// </summary>
    public Schemas.SceneConfigScenesMonsterGroup scene_monster_group;
    public MapToolBehaviour[] mapLayers;
    /// <summary>
    /// Index into the chosen group's MonsterWave array. checkBorn advances it, and once it passes
    /// the last wave only held-back bosses can still spawn.
    /// </summary>
    public int currentWaveId = 0;                           /// < boss死后，下一波怪物
    public static GameObject effect_root = null;            /// < 特效脚本

    public static GameObject land_root = null;             /// < 怪物脚本
    
    /// <summary>
    /// Live monsters in the scene. An entry is added only when createMonster's asynchronous load
    /// callback runs and is removed in onMonsterDead. An empty list is the signal to start the next
    /// wave and to open a cleared boss scene.
    /// </summary>
    public List<BaseController> monsters = new List<BaseController>();

	[HideInInspector]
	public bool npc_scene = false;			/// < 是否是NPC场景
 	
	[HideInInspector]
	public int  type = 0;                 	/// < 场景战斗类型，0普通场景，1BOSS场景
	
	[HideInInspector]
	public int sceneLevel = 1;                
 	
	/// <summary>
	/// Boss entries whose respawn cooldown was still running when their wave came up. The list is
	/// handled first-in first-out, and checkBorn retries only the head entry each tick.
	/// </summary>
	protected List<Schemas.MonsterGroupConfigMonsterGroupMonsterWaveMonsterList> bossMonsters = new List<Schemas.MonsterGroupConfigMonsterGroupMonsterWaveMonsterList>(); 

	/// <summary>
	/// The most recently awakened SceneCore. Load callbacks go through it to reach edge lines and
	/// the scene width after the call that queued them has returned.
	/// </summary>
	public static SceneCore instance = null;
    // Use this for initialization
    void Start () {
	    
	}
	
	/// <summary>
	/// Registers this scene as instance and makes sure the shared effect root exists. Unity's null
	/// check also treats a destroyed object as null, so a new root is created if the old one was
	/// destroyed. land_root is looked up again on every Awake, and every NPC, monster and drop is
	/// parented under it.
	/// </summary>
	void Awake()
	{
        instance = this;
        if (effect_root == null)
        {
            effect_root = new GameObject("Effect");
            effect_root.transform.localScale = Vector3.one;
            effect_root.transform.localEulerAngles = Vector3.zero;
            effect_root.transform.localPosition = Vector3.zero;
        }

        land_root = GameObject.Find("Land");
	}

	// Update is called once per frame
	void Update () {
	    
	}

    /// <summary>
    /// Lowers render cost for everything under root, but GetComponentsInChildren only finds active
    /// objects. Skinned and plain meshes lose shadow casting and receiving. Animators stop applying
    /// root motion and only animate while their renderers are visible. Particle systems are capped
    /// at 30 particles, and any system whose shader name starts with "VFX/AlphaBlend" switches to
    /// Unity's mobile alpha-blended particle shader.
    /// </summary>
    public static void processShader(Transform root)
    {
		SkinnedMeshRenderer[] skinnedRenderers = root.GetComponentsInChildren<SkinnedMeshRenderer>();
		for(int i=0; i<skinnedRenderers.Length; ++i)
		{
			skinnedRenderers[i].castShadows = false;
			skinnedRenderers[i].receiveShadows = false;
			skinnedRenderers[i].quality = SkinQuality.Auto;
		}

		Animator[] animators = root.GetComponentsInChildren<Animator>();
		for(int i=0;i<animators.Length;++i)
		{
			animators[i].applyRootMotion = false;
			animators[i].cullingMode = AnimatorCullingMode.BasedOnRenderers;
		}
		
		MeshRenderer[] meshRenderers = root.GetComponentsInChildren<MeshRenderer>();
		for(int i=0; i<meshRenderers.Length; ++i)
		{
            meshRenderers[i].castShadows = false;
            meshRenderers[i].receiveShadows = false;
		}

		SpriteRenderer[] spriteRenderers = root.GetComponentsInChildren<SpriteRenderer>();
 		for(int i=0; i<spriteRenderers.Length; ++i)
		{
		}

		ParticleSystem[] particleSystems = root.GetComponentsInChildren<ParticleSystem>();
		for (int i=0; i<particleSystems.Length; ++i)
		{
			// The cap only lowers a limit: a system allowing 100 particles drops to 30, while one
			// allowing 20 stays at 20.
			if (particleSystems[i].maxParticles > 30)
			{
				particleSystems[i].maxParticles = 30;
			}

			// Reading renderer.material gives each renderer its own material instance, so the
			// shader swap affects only this particle system.
			if (particleSystems[i].renderer.material.shader.name.StartsWith("VFX/AlphaBlend"))
			{
				particleSystems[i].renderer.material.shader = Shader.Find("Mobile/Particles/Alpha Blended");
			}
		}
    }
	
    /// <summary>
    /// Order matters: colliders, music, render settings, monsters or NPCs, hero state, then
    /// sceneLevel. Spawning is deferred through InvokeRepeating, so sceneLevel is already set when
    /// the first wave computes monster levels.
    /// </summary>
    public void initialize()
    {
        // create edge collider info list
        EdgeColliderInfo[] allEdgeColliderInfos = GetComponentsInChildren<EdgeColliderInfo>();
        // FindAll returns an empty array, not null, when nothing matches. The random placement in
        // createNpc and createMonster checks Length > 0 before using these lines.
        edgeColliderInfos = Array.FindAll<EdgeColliderInfo>(allEdgeColliderInfos, obj => obj.line_type == 0);
        edgeBoundColliderInfos = Array.FindAll<EdgeColliderInfo>(allEdgeColliderInfos, obj => obj.line_type == 1);

        // create MapToolBehaviour list
        mapLayers = transform.GetComponentsInChildren<MapToolBehaviour>();
        if (scene != null)
        {
            // The music choice depends only on the first digit of the id. For example, Id 1203
            // plays "forest" and 2xxx plays "mount". An id starting with any other digit leaves
            // the music unchanged.
            if (scene.Id.ToString().StartsWith("1"))
            {
                MusicManager.getInstance().play("forest", false, 1.0f);
            }
            else if (scene.Id.ToString().StartsWith("2"))
            {
                MusicManager.getInstance().play("mount", false, 1.0f);
            }
            else if (scene.Id.ToString().StartsWith("3"))
            {
                MusicManager.getInstance().play("land", false, 1.0f);
            }
        }

        processShader(transform);

        if (this.scene != null)
        {
            // check if create monsters
            int roll = UnityEngine.Random.Range(0, 10000);
            // The roll is 0 to 9999, so NpcProbability is in ten-thousandths. With 3000, rolls 0
            // to 2999 (30%) skip monster creation.
            if (roll >= scene.NpcProbability)
            {
                // This is a weighted pick over 0 to 99 that subtracts each group's Probability in
                // turn. With weights 40 and 60 and seed 55: 55 > 40 leaves 15, and 15 <= 60
                // selects the second group. If the weights run out first, no group is chosen and
                // the scene falls through to NPCs.
                int seed = UnityEngine.Random.Range(0, 100);
                for (int i = 0; i < scene.MonsterGroup.Length; ++i)
                {
                    if (seed <= scene.MonsterGroup[i].Probability)
                    {
                        scene_monster_group = scene.MonsterGroup[i];
                        // Schedules checkBorn by name, first after 0.5 s and then every 2 s.
                        InvokeRepeating("checkBorn", 0.5f, 2.0f);
                        break;
                    }
                    else
                    {
                        seed -= scene.MonsterGroup[i].Probability;
                    }
                }
            }

            // check if create npc
            if (scene_monster_group == null)
            {
                // NPCs appear only when no monster group was chosen. An NPC entry without an X
                // value gets a random position on a walkable line.
                for (int i = 0; i < scene.Npc.Length; ++i)
                {
                    createNpc(scene.Npc[i].ID, !scene.Npc[i].XSpecified, scene.Npc[i].X, scene.Npc[i].Y);
                }
            }
        }


        // hero machine change
        if (ChangeSceneAction.instance != null)
        {
            // A ChangeSceneAction being present means the hero arrived by teleport.
            // TeleportTrigger stops the hero's state machine before leaving, so it is restarted
            // here in the stand state.
            BaseController cntl = Game.heroController;
            cntl.animator_fsm.start(cntl);
            cntl.animator_fsm.change(AnimatorFSMStandState.STATE_NAME);
        }

        if (Game.heroData != null && this.area_scene != null)
        {
            int player_lv = Game.heroData.level;
            // For example, hero level 7 and area LV 3 give ceil(3.5) + 3 = 4 + 3 = 7.
            sceneLevel = UnityEngine.Mathf.CeilToInt(player_lv * 0.5f) + this.area_scene.LV;
        }

    }
	
	/// <summary>
	/// Loads the NPC model asynchronously, then builds an "npc" root on the Npc layer under
	/// land_root with the pooled model as its "body" child. It attaches an NpcController and snaps
	/// the NPC to its ground height with z fixed at 2.
	/// </summary>
	void createNpc(int id, bool need_random, float x, float y)
	{
		NpcConfigNpc npc_data = NpcConfigData.getInstance().findNpc(id);
		if (npc_data != null)
		{
			ResourceHelper.Instantiate("npc/" + npc_data.Model, "npc/" + npc_data.Model, (oname, ores) => {
				
				Vector3 pos = new Vector3(x, y, 0);
				// Random placement picks one walkable line and uses only its first two points. x
				// falls between their x values, and y sits 0.1 above the higher point, both in the
				// line's local space.
				if (need_random && instance.edgeColliderInfos.Length > 0)
				{
					int seed = UnityEngine.Random.Range(0, instance.edgeColliderInfos.Length);
					EdgeCollider2D ec2 = instance.edgeColliderInfos[seed].GetComponent<EdgeCollider2D>();
					x = UnityEngine.Random.Range(ec2.points[0].x, ec2.points[1].x);
					y = UnityEngine.Mathf.Max(ec2.points[0].y, ec2.points[1].y) + 0.1f;
					// The edge points are local to the collider's transform, so they are converted
					// to world space before placing the root.
					pos = ec2.transform.TransformPoint(new Vector3(x, y, 0));
				}
				
					GameObject kernal = new GameObject("npc");
                    kernal.layer = LayerMask.NameToLayer("Npc");
					kernal.transform.parent = land_root.transform;
					kernal.transform.localScale = Vector3.one;
					kernal.transform.localEulerAngles = Vector3.zero;
					kernal.transform.position = pos;
					
					// The root carries the controller while the model lives in the child, so the
					// controller's position stays independent of the model's own offsets.
					GameObject body = ObjPool.Instantiate(ores);
					body.name = "body";
					body.transform.parent = kernal.transform;
					body.transform.localPosition = Vector3.zero;
					// The pooled instance's scale is reset from the prefab's scale so a reused
					// body has the model's intended size.
					body.transform.localScale = (ores as GameObject).transform.localScale;
					body.transform.localEulerAngles = Vector3.zero;
					
					NpcController cntl = kernal.AddComponent<NpcController>();
					cntl.npc_data = npc_data;
					cntl.init();
					cntl.updateLand();
					// The NPC is placed at the ground height the controller reports after
					// updateLand.
					cntl.transform.localPosition = new Vector3(cntl.transform.localPosition.x, cntl.baseLandY, 2);


			}, true, true, true);
		}
	}

    /// <summary>
    /// Pays out rewards for a killed monster. Type 1 monsters with a drop table first get up to
    /// three distinct guaranteed drops. If a drop table exists, each of its entries is also rolled
    /// on its own. Without a table, the player gets level-based exp and gold plus at most one
    /// common drop.
    /// </summary>
    public void createDrop(BaseController owner)
    {
        Schemas.MonsterDropConfigMonsterDropMonsterDropLv monster_drop = MonsterConfigData.getInstance().getMonsterDropByIdAndLv(((owner.attr as MonsterInfo).monsterId), (owner.attr as MonsterInfo).monsterLV);

        int owner_level = (owner.attr as MonsterInfo).monsterLV;

        // 指定掉落
        if (monster_drop != null)
        {
            if ((owner.attr as MonsterInfo).monsterConfig.TypeSpecified && (owner.attr as MonsterInfo).monsterConfig.Type == 1)
            {
                List<MonsterDropConfigMonsterDropMonsterDropLvDropList> temp_list = new List<MonsterDropConfigMonsterDropMonsterDropLvDropList>();
                temp_list.AddRange(monster_drop.DropList);
                // Draws without replacement: a list of 5 entries yields 3 distinct drops, and a
                // list of 2 yields both. An entry whose goods id is unknown still uses up one
                // draw, because RemoveAt runs regardless.
                for (int i = 0; i < 3 && temp_list.Count > 0; ++i)
                {
                    int k = UnityEngine.Random.Range(0, temp_list.Count);
                    MonsterDropConfigMonsterDropMonsterDropLvDropList drop_item = temp_list[k];
                    Schemas.GoodsConfigGoods goods = EquipConfigData.getInstance().getGoodsById(temp_list[k].Id);
                    if (goods != null)
                    {
                        // Drops start at the monster's x and its ground height, not at its current
                        // y.
                        Vector3 dropPos = new Vector3(owner.transform.localPosition.x, owner.baseLandY, owner.transform.localPosition.z);
                        ResourceHelper.Instantiate("drop/drop_01", "drop/drop_01", (string name, UnityEngine.Object res) => {

                            GameObject drop = ObjPool.Instantiate(res);
                            drop.transform.parent = land_root.transform;
                            drop.transform.name = "drop";
                            // Adds a scatter of up to 1.5 either side, then clamps. With width 20
                            // the half width is 10, so a scattered x of 10.4 becomes 9.7.
                            float dropPos_x = dropPos.x + UnityEngine.Random.Range(-1.5f, 1.5f);
                            if (dropPos_x >= instance.data.width / 2)
                            {
                                dropPos_x = instance.data.width / 2 - 0.3f;
                            }
                            else if (dropPos_x <= -instance.data.width / 2)
                            {
                                dropPos_x = -instance.data.width / 2 + 0.3f;
                            }
                            drop.transform.localPosition = new Vector3(dropPos_x, dropPos.y, dropPos.z);
                            drop.transform.localEulerAngles = Vector3.zero;
                            drop.transform.localScale = Vector3.one;
                            DropItem di = drop.AddComponent<DropItem>();
                            // drop_item is a local declared inside the loop body, so each delayed
                            // callback keeps the entry drawn in its own iteration.
                            di.id = drop_item.Id;
                            
                        }, false, true, true);
                    }
                    temp_list.RemoveAt(k);
                }
            }
        }

        // 指定掉落
        if (monster_drop != null)
        {
            for (int i = 0; i < monster_drop.DropList.Length; ++i)
            {
                // Each entry is rolled independently. A Probability of 500 passes on seeds 0 to
                // 500, which is 501 of 10000.
                int seed = UnityEngine.Random.Range(0, 10000);
                if (seed <= monster_drop.DropList[i].Probability)
                {
                    Schemas.GoodsConfigGoods goods = EquipConfigData.getInstance().getGoodsById(monster_drop.DropList[i].Id);
                    if (goods != null)
                    {
                        Vector3 dropPos = new Vector3(owner.transform.localPosition.x, owner.baseLandY, owner.transform.localPosition.z);
                        ResourceHelper.Instantiate("drop/drop_01", "drop/drop_01", (string name, UnityEngine.Object res) => {

                            GameObject drop = ObjPool.Instantiate(res);
                            drop.transform.parent = land_root.transform;
                            drop.transform.name = "drop";
                            float dropPos_x = dropPos.x + UnityEngine.Random.Range(-1.5f, 1.5f);
                            if (dropPos_x >= instance.data.width / 2)
                            {
                                dropPos_x = instance.data.width / 2 - 0.3f;
                            }
                            else if (dropPos_x <= -instance.data.width / 2)
                            {
                                dropPos_x = -instance.data.width / 2 + 0.3f;
                            }
                            drop.transform.localPosition = new Vector3(dropPos_x, dropPos.y, dropPos.z);
                            drop.transform.localEulerAngles = Vector3.zero;
                            drop.transform.localScale = Vector3.one;
                            DropItem di = drop.AddComponent<DropItem>();
                            di.id = monster_drop.DropList[i].Id;

                        }, false, true, true);
                    }
                }
            }
        }
        else
        {
            // 经验与金币掉落
            Schemas.MonsterDropConfigLvDrop raw = MonsterConfigData.getInstance().getMonsterDropByLv(owner_level);
            if (raw != null)
            {
                // 金币
                int gold = UnityEngine.Random.Range(raw.GoldMin, raw.GoldMax);

                // The level is read before exp is added. A different Lv afterwards counts as a
                // level-up and plays the effect on the hero.
                int player_level = GamePlayerManager.getInstance().CurPlayer.Lv;
                GamePlayerManager.getInstance().CurPlayer.CurExp += raw.Exp;
                GamePlayerManager.getInstance().CurPlayer.mGold += gold;
                if (player_level != GamePlayerManager.getInstance().CurPlayer.Lv)
                {
                    ResourceHelper.Instantiate("effect/LV_Up", "effect/LV_Up", (name, res) => {
                        GameObject effect_leveup = UnityEngine.Object.Instantiate(res) as GameObject;
                        effect_leveup.transform.parent = Game.hero.transform;
                        effect_leveup.transform.localPosition = Vector3.zero;
                        effect_leveup.transform.localScale = Vector3.one;
                        // The level-up effect follows the hero as a child and is removed after 3
                        // seconds.
                        effect_leveup.AddComponent<DelayDestroy>().delay = 3.0f;
                    }, false, true, true);
                }

                if (HpPanel.instance != null)
                {
                    HpPanel.instance.updateOwerLV(GamePlayerManager.getInstance().CurPlayer.Lv);
                }
            }

            // 常规掉落
            Schemas.MonsterDropConfigCommonDrop common_drop = MonsterConfigData.getInstance().getMonsterDropConfigCommonDrop(owner_level);
            if (common_drop != null)
            {
                for (int i = 0; i < common_drop.DropList.Length; ++i)
                {
                    int seed = UnityEngine.Random.Range(0, 10000);
                    // The break after the first passing roll gives at most one common drop, and
                    // earlier entries win ties.
                    if (seed <= common_drop.DropList[i].Probability)
                    {
                        Schemas.GoodsConfigGoods goods = EquipConfigData.getInstance().getGoodsById(common_drop.DropList[i].Id);
                        if (goods != null)
                        {
                            Vector3 dropPos = new Vector3(owner.transform.localPosition.x, owner.baseLandY, owner.transform.localPosition.z);
                            ResourceHelper.Instantiate("drop/drop_01", "drop/drop_01", (string name, UnityEngine.Object res) => {

								GameObject drop = ObjPool.Instantiate(res);
                                drop.transform.parent = land_root.transform;
                                drop.transform.name = "drop";
                                drop.transform.localPosition = dropPos;
                                drop.transform.localEulerAngles = Vector3.zero;
                                drop.transform.localScale = Vector3.one;
                                DropItem di = drop.AddComponent<DropItem>();
                                di.id = common_drop.DropList[i].Id;
                                
                            }, false, true, true);
                        }
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Casts a line straight down from pos to y = 0 on all layers, so it only finds ground between
    /// the point and y = 0. It returns the hit object's EdgeColliderInfo, which is null if that
    /// object has none, and it sets ckp to the hit point or to zero on a miss.
    /// </summary>
    public EdgeColliderInfo checkEdgeColliderInfoBelow(Vector3 pos, out Vector2 ckp)
    {
        RaycastHit2D hit = Physics2D.Linecast(new Vector2(pos.x, pos.y), new Vector2(pos.x, 0));
        ckp = Vector2.zero;
        if (hit.transform != null)
        {
            ckp = hit.point;
            return hit.transform.GetComponent<EdgeColliderInfo>();
        }
        return null;
    }

    public EdgeColliderInfo checkEdgeBoundColliderInfoByBounds(Vector3 center_bottom, Vector3 size)
    {
        // Builds a box whose bottom centre is center_bottom. A boundary line matches when its
        // first point's x lies inside the box and its y span reaches the box's height. For
        // example, a box at (2,1) with size (1,2) covers x 1.5 to 2.5 and y 1 to 3, so a line from
        // (2,0) to (2,5) matches.
        Bounds b = new Bounds(new Vector3(center_bottom.x, center_bottom.y + size.y / 2, center_bottom.z), size);
        for (int i = 0; i < edgeBoundColliderInfos.Length; ++i)
        {
            EdgeCollider2D ec2 = edgeBoundColliderInfos[i].GetComponent<EdgeCollider2D>();
            Vector3 pos0 = edgeBoundColliderInfos[i].transform.TransformPoint(ec2.points[0].x, ec2.points[0].y, 0);
            pos0.z = 0;
            Vector3 pos1 = edgeBoundColliderInfos[i].transform.TransformPoint(ec2.points[1].x, ec2.points[1].y, 0);
            pos1.z = 0;
            if (pos0.x < b.min.x || pos0.x > b.max.x)
                continue;
            if (pos1.y < b.min.y || pos0.y > b.max.y)
                continue;
            return edgeBoundColliderInfos[i];
        }
        return null;
    }

	
    /// <summary>
    /// Unlike the downward check, this looks only 3 units up and only at colliders on the "3D
    /// Block" layer.
    /// </summary>
    public EdgeColliderInfo checkEdgeColliderInfoUpon(Vector3 pos, out Vector2 ckp)
	{
		int layer = 1 << LayerMask.NameToLayer("3D Block");
        RaycastHit2D hit = Physics2D.Linecast(new Vector2(pos.x, pos.y), new Vector2(pos.x, pos.y + 3), layer);
		ckp = Vector2.zero;
		if (hit.transform != null)
		{
			ckp = hit.point;
			return hit.transform.GetComponent<EdgeColliderInfo>();
		}
		return null;
    }

    /// <summary>
    /// Loads a monster model asynchronously and builds a "monster" root under land_root with the
    /// pooled model as "body". It attaches a MonsterController with a computed level and registers
    /// it in monsters only when the load finishes.
    /// </summary>
    private void createMonster(Schemas.MonsterGroupConfigMonsterGroupMonsterWaveMonsterList raw)
    {
        string name = MonsterConfigData.getInstance().getMonsterInfoByID(raw.MonsterId).Model;
        ResourceHelper.Instantiate("monster/" + name, "monster/" + name, (oname, ores) => {

            float x = raw.X;
            float y = raw.Y;

            Vector3 pos = new Vector3(x, y, 0);
            // Placement is random only when X is unspecified and walkable lines exist. A quarter
            // of the line length is trimmed from each end, so for points at x 0 and 8 the margin
            // is 2 and x falls between 2 and 6.
            if (instance.edgeColliderInfos.Length > 0 && !raw.XSpecified)
            {

                int seed = UnityEngine.Random.Range(0, instance.edgeColliderInfos.Length);
                EdgeCollider2D ec2 = instance.edgeColliderInfos[seed].GetComponent<EdgeCollider2D>();
                float margin = ec2.points[1].x - ec2.points[0].x;
                margin /= 4;

                x = UnityEngine.Random.Range(ec2.points[0].x + margin, ec2.points[1].x - margin);
                y = UnityEngine.Mathf.Max(ec2.points[0].y, ec2.points[1].y) + 0.1f;

                pos = ec2.transform.TransformPoint(new Vector3(x, y, 0));
                pos.z = 0;
            }

            GameObject kernal = new GameObject("monster");
            kernal.transform.parent = land_root.transform;
            kernal.transform.localScale = Vector3.one;
            kernal.transform.localEulerAngles = Vector3.zero;
            kernal.transform.position = pos;

            GameObject body = ObjPool.Instantiate(ores);
            body.name = "body";
            body.transform.parent = kernal.transform;
            body.transform.localPosition = Vector3.zero;
            body.transform.localScale = (ores as GameObject).transform.localScale;
            body.transform.localEulerAngles = Vector3.zero;

            Schemas.MonsterConfigMonsters model = MonsterConfigData.getInstance().getMonsterInfoByID(raw.MonsterId);

            MonsterController cntl = kernal.AddComponent<MonsterController>();
            
            // The level is sceneLevel plus 70% of the hero level, rounded down, plus the entry's
            // offset. For example, 7 + floor(10 × 0.7) + (-1) = 13.
            int monster_lv = sceneLevel + Mathf.FloorToInt(Game.heroController.attr.lv * 0.7f) + raw.RelativeLv;
            cntl.attr = new MonsterInfo(raw.MonsterId, monster_lv, raw.CdSpecified);
            cntl.updateLand();

            // Only monsters with moveType 1 are snapped to their ground height. Others keep the
            // spawn y.
            if ((cntl.attr as MonsterInfo).moveType == 1)
            {
                cntl.transform.localPosition = new Vector3(cntl.transform.localPosition.x, cntl.baseLandY, 0);
            }

            monsters.Add(cntl);

        }, false, true, true);
    }

    /// <summary>
    /// Coroutine that spawns one wave's entries 0.2 s apart. Cooldown bosses that died too recently
    /// are moved to bossMonsters instead of spawning.
    /// </summary>
    private IEnumerator actionGenModel(Schemas.MonsterGroupConfigMonsterGroupMonsterWave wave)
    {
        for (int i = 0; i < wave.MonsterList.Length; ++i)
        {
            int monster_id = wave.MonsterList[i].MonsterId;
            if (wave.MonsterList[i].CdSpecified)
            {
                BossBornDead boss_born = GameTaskManager.getInstance().mBossBornDeadList.Find(obj => obj.id == monster_id);
                if (boss_born != null)
                {
                    // Cd is scaled by 60 before comparing with the time since death. With Cd 5, a
                    // boss recorded dead 120 ticks ago is deferred until 300 have passed.
                    if (TimeUtil.getNowTicket(true) - boss_born.dead_time < wave.MonsterList[i].Cd * 60)
                    {
                        bossMonsters.Add(wave.MonsterList[i]);
                        // If deferring a boss leaves no live monsters, every TeleportTrigger under
                        // the "stage" object is enabled, just as when a boss scene is cleared.
                        if (monsters.Count == 0)
                        {
							TeleportTrigger[] triggers = GameObject.Find("stage").GetComponentsInChildren<TeleportTrigger>();
							for (int j = 0; j < triggers.Length; ++j)
							{
								triggers[j].enabled = true;
							}
                        }
                        // A deferred entry skips the 0.2 s wait, so the next entry spawns at once.
                        continue;
                    }
                }
            }
            createMonster(wave.MonsterList[i]);
            yield return new WaitForSeconds(0.2f);
        }

    }

	
	/// <summary>
	/// Each tick does up to two things: it starts the next wave when no monster is alive and waves
	/// remain, and it releases the first held-back boss if its cooldown has ended. A warning banner
	/// shows whenever either one spawned something.
	/// </summary>
	public void checkBorn()
	{ 
        bool showWarning = false;
        Schemas.MonsterGroupConfigMonsterGroup monster_group = MonsterConfigData.getInstance().getMonsterGroupById(scene_monster_group.MonsterGroupId);
        if (monster_group != null && monsters.Count == 0 && currentWaveId < monster_group.MonsterWave.Length)
        {
            StartCoroutine(actionGenModel(monster_group.MonsterWave[currentWaveId]));

            showWarning = true;
            // The index advances as soon as the coroutine starts, so a tick that still finds the
            // list empty moves on to the following wave.
            currentWaveId++;
        }

  		// A held-back boss is spawned on the first checkBorn tick (every 2 s) after its Cd minutes
  		// have passed since its death, one boss per tick.
  		if (bossMonsters.Count > 0)
  		{
			BossBornDead boss_born = GameTaskManager.getInstance().mBossBornDeadList.Find(obj => obj.id == bossMonsters[0].MonsterId);
			if (boss_born == null || TimeUtil.getNowTicket(true) - boss_born.dead_time >= bossMonsters[0].Cd * 60)
			{
	            createMonster(bossMonsters[0]);

	            showWarning = true;

				bossMonsters.RemoveAt(0);
			}
        }

        if (showWarning && HUDPanel.instance != null)
        {
            // The warning is added under the HUD and destroyed after 3 seconds.
            GameObject warning = PanelBase.addChildGameObject(HUDPanel.instance.transform, "prefab/ui/public/WarnningItem", "Warnning");
            warning.AddComponent<DelayDestroy>().delay = 3;
        }
	}

    public void onMonsterDead(BaseController monster)
    {
        monsters.Remove(monster);

        // Drops need strictly more energy than the kill cost. With energy 5 and a cost of 5,
        // nothing is deducted and no drop is made.
        if (GamePlayerManager.getInstance().CurPlayer.Energy > EnergyConfigData.getInstance().getRaw().Kill.Value)
        {
            GamePlayerManager.getInstance().CurPlayer.Energy -= EnergyConfigData.getInstance().getRaw().Kill.Value;

            createDrop(monster);
        }

		// When a boss scene (type 1) has no monsters left, every trigger under "stage" is enabled
		// and its area is marked unlocked. areaID 25 gives area 2, which sets bit 1 (value 2).
		if (monsters.Count == 0 && type == 1)
		{
			TeleportTrigger[] triggers = GameObject.Find("stage").GetComponentsInChildren<TeleportTrigger>();
			for (int i = 0; i < triggers.Length; ++i)
			{
				triggers[i].enabled = true;

                int area_id = triggers[i].areaID / 10;
                if ((GameDataManager.getInstance().gameData.unlocked_area_flag & (1 << (area_id - 1))) == 0)
                {
                    GameDataManager.getInstance().gameData.unlocked_area_flag |= 1 << (area_id - 1);
                }
                Game.save();
			}
		}
        // These two bosses unlock fixed bits, and the message shows only the first time. Value 2
        // matches area 20 and value 4 matches area 30 under the same areaID / 10 rule.
        switch ((monster.attr as MonsterInfo).monsterId)
        {
            case 203:		// 小蚁魔boss 奈勒德广场
                if ((GameDataManager.getInstance().gameData.unlocked_area_flag & 2) == 0)
                {
                    GameDataManager.getInstance().gameData.unlocked_area_flag |= 2;
                    Game.save();

                    MessagePanel.reset();
                    MessagePanel.title = string.Format(StringDefine.OPEN_ZONE_TIPS, SceneChangeConfigData.getInstance().getAreaByID(20).Name);
                    UIManager.getInstance().activePanel("MessagePanel", true, true, false, false);
                }
                break;
            case 202:       // 力林Boss 静默沼泽
                if ((GameDataManager.getInstance().gameData.unlocked_area_flag & 4) == 0)
                {
                    GameDataManager.getInstance().gameData.unlocked_area_flag |= 4;
                    Game.save();
                    MessagePanel.reset();
                    MessagePanel.title = string.Format(StringDefine.OPEN_ZONE_TIPS, SceneChangeConfigData.getInstance().getAreaByID(30).Name);
                    UIManager.getInstance().activePanel("MessagePanel", true, true, false, false);
                }
                break;
            default:
                break;
        }
    }
}
