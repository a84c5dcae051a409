/*
 * Loads a single stage outside the normal flow. Start sets up AI config and keyboard input, then
 * waits for resource dependencies. After that, initialize instantiates the prefab, attaches
 * SceneCore, makes sure a player exists and points the camera rig at the hero.
 */
using System;
using UnityEngine;

public class EditCore : MonoBehaviour
{
	public string prefab = "stages/1_Forest/1_Forest_1";

	private void Start()
	{
		AiConfig.loadFromLocal();
		Game.initialize();
		RocketPad.getInstance()._padType = PadType.Keyboard;
		ResourceDependenciesHandler.Init(delegate
		{
			this.initialize();
		});
	}

	private void initialize()
	{
		ResourceHelper.Instantiate(this.prefab, this.prefab, delegate(string name, UnityEngine.Object res)
		{
			GameObject stage = GameObject.Instantiate(res) as GameObject;
			// ChangeSceneAction waits for an object with this name.
			stage.transform.name = "stage";
			stage.transform.localPosition = Vector3.zero;
			stage.transform.localEulerAngles = Vector3.zero;
			stage.transform.localScale = Vector3.one;
			SceneCore sceneCore = stage.AddComponent<SceneCore>();
			sceneCore.data = stage.GetComponent<Scene>();
			sceneCore.initialize();
			SpriteConfig.loadSprite("/dat/sprite_skill.xml");
			// A placeholder player keeps later CurPlayer calls working when no save was loaded.
			if (GamePlayerManager.getInstance().CurPlayer == null)
			{
				GamePlayerManager.getInstance().addPlayer(1, "default error");
			}
			Game.hero = GameObject.Find("Land/101");
			if (Game.hero.GetComponent<BaseController>() == null)
			{
				Game.heroController = Game.hero.AddComponent<PlayerController>();
			}
			// This needs the main camera to have a parent that carries LockTransform.
			Camera.main.transform.parent.GetComponent<LockTransform>().locked_trans = Game.hero.transform;
		}, false, false, true);
	}

	private void Update()
	{
		ResourceLoader.getInstance().loadAll();
	}
}
