/*
 * Prepares a scene change. It frees loaded resources and pooled objects, picks the scene the
 * player goes to, and queues the prefabs that the sprite, monster and effect configs need into one
 * resource group. It then loads that group while the progress bar and label follow along, and
 * loads CopyScene once the group is done. All of this work happens inside activePanel.
 */
using UnityEngine;

public class LoadingPanel : PanelBase
{

	public static int BEGINNER_SCENE = 1;

	public LoadingPanel () : base()
	{
	}

	void Start ()
	{
	}

	void Update ()
	{
	}

	override public void activePanel ()
	{
		base.activePanel ();

		// The loader, the pool and unused assets are cleared before the collection, so the
		// collector can reclaim what the old scene held.
		ResourceLoader.getInstance ().removeAll ();

		ObjPool.unprepare ();
		Resources.UnloadUnusedAssets ();

		System.GC.Collect ();


		setChildLabelText ("ProgressLabel", "0%");

		int next_scene_id = 0;


		ResourceGroup group = ResourceGroupManager.getInstance ().createGroup ("1-2-3-4");
		// A scene id of zero sends the player to BEGINNER_SCENE. Otherwise, a scene whose
		// SceneType is set to 1 is replaced by the GoToScene of the first entry in its Change
		// list.
		if (GamePlayerManager.getInstance ().CurPlayer.mIsceneID == 0) {
			GamePlayerManager.getInstance ().CurPlayer.mIsceneID = BEGINNER_SCENE;
		} else {
			Schemas.SceneChangeConfigAreaScene scene = SceneChangeConfigData.getInstance ().getChangeSceneInfoById (GamePlayerManager.getInstance ().CurPlayer.mIsceneID, out next_scene_id);
			if (scene.SceneTypeSpecified) {
				if (scene.SceneType == 1) {
					GamePlayerManager.getInstance ().CurPlayer.mIsceneID = scene.Change [0].GoToScene;
				}
			}
		}

		SpriteTemplate[] all_sprites = SpriteConfig.getAllSprites ();
		for (int i = 0; i < all_sprites.Length; i++) {
			for (int j = 0; j < all_sprites [i].elems.Count; j++) {
				
				// A sprite element adds each of its "prefab" parameters to the group only when its
				// action or effect script name resolves to one of the two generating action types.
				if (System.Type.GetType (all_sprites [i].elems [j].base_action_script.script_name) == typeof(SpriteBaseActionGenModelAction)) {
					for (int k = 0; k < all_sprites [i].elems [j].base_action_script.script_params.Count; k++) {
						if (all_sprites [i].elems [j].base_action_script.script_params [k].Key == "prefab") {
							string prefab = (string)all_sprites [i].elems [j].base_action_script.script_params [k].Value;
							group.addItem (prefab, prefab, 0, false);
						}
					}
				}
				if (System.Type.GetType (all_sprites [i].elems [j].base_effect_script.script_name) == typeof(SpriteBaseEffectGenPrefabAction)) {
					for (int k = 0; k < all_sprites [i].elems [j].base_effect_script.script_params.Count; k++) {
						if (all_sprites [i].elems [j].base_effect_script.script_params [k].Key == "prefab") {
							string prefab = (string)all_sprites [i].elems [j].base_effect_script.script_params [k].Value;
							group.addItem (prefab, prefab, 0, false);
						}
					}
				}
			}
		}
		
		group.addItem ("effect/hurt_01", "effect/hurt_01", 10, false);
		group.addItem ("effect/hurt_01", "effect/hurt_01", 10, false);
		
		group.addItem ("drop/drop_01", "drop/drop_01", 10, false);
		group.addItem ("drop/drop_02", "drop/drop_02", 10, false);
		group.addItem ("drop/drop_03", "drop/drop_03", 10, false);
		
		
		Schemas.MonsterConfigMonsters[] monsters = MonsterConfigData.getInstance ().findAllMonsters ();
		for (int i = 0; i < monsters.Length; i++) {
			group.addItem ("monster/" + monsters [i].Model, "monster/" + monsters [i].Model, 5, false);
		}
		
		group.addItem ("panel/DamagePanel", "panel/DamagePanel", 10, false);
		group.addItem ("panel/TitleBanner", "panel/TitleBanner", 15, false);
		
		group.addItem ("drop/rotate_action", "drop/rotate_action", 5, false);
		
		group.addItem ("effect/flash_1", "effect/flash_1", 20, false);
		group.addItem ("effect/flash_2", "effect/flash_2", 20, false);
		group.addItem ("effect/light_1", "effect/light_1", 20, false);
		group.addItem ("effect/light_2", "effect/light_2", 20, false);
		group.addItem ("effect/smoke_1", "effect/smoke_1", 20, false);
		group.addItem ("effect/smoke_2", "effect/smoke_2", 20, false);
		
		Schemas.MonsterConfigMonsters[] all_monster_configs=MonsterConfigData.getInstance().findAllMonsters();
		for (int i=0;i<all_monster_configs.Length;i++)
		{			
			group.addItem ("monster/" + all_monster_configs [i].Model, "monster/" + all_monster_configs [i].Model, 5, false);
		}

		
		// The first callback runs when loading completes. The second receives offset and total and
		// shows the percent rounded up: 3 of 8 items gives 0.375 and a label of 38%.
		group.loadAll (() => {
						
						transform.Find ("Progress Bar").GetComponent<UIProgressBar> ().value = 1;
						this.setChildLabelText ("ProgressLabel", "100%");
						
						Application.LoadLevel ("CopyScene");
				}, (int offset, int total, string current) => {
						float percent = (float)offset / total;
						transform.Find ("Progress Bar").GetComponent<UIProgressBar> ().value = percent;
						this.setChildLabelText ("ProgressLabel", Mathf.CeilToInt (percent * 100) + "%");
				}, true);

	}

	override public void deactivePanel ()
	{
		base.deactivePanel ();
	}
}
