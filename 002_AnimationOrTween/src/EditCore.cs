using System;
using UnityEngine;

public class EditCore : MonoBehaviour
{
	public string prefab = "stages/1_Forest/1_Forest_1";

	private static onLoaded jo;

	private void Start()
	{
		AiConfig.loadFromLocal();
		Game.initialize();
		RocketPad.getInstance()._padType = PadType.Keyboard;
		// Stage setup waits until resource dependencies are ready.
		ResourceDependenciesHandler.Init(delegate
		{
			this.initialize();
		});
	}

	private void initialize()
	{
		ResourceHelper.Instantiate(this.prefab, this.prefab, delegate(string name, UnityEngine.Object res)
		{
			UnityEngine.Object original = GameObject.Instantiate(res) as GameObject;
			(original as GameObject).transform.name = "stage";
			(original as GameObject).transform.localPosition = Vector3.zero;
			(original as GameObject).transform.localEulerAngles = Vector3.zero;
			(original as GameObject).transform.localScale = Vector3.one;
			SceneCore sceneCore = (original as GameObject).AddComponent<SceneCore>();
			sceneCore.data = (original as GameObject).GetComponent<Scene>();
			sceneCore.initialize();
			SpriteConfig.loadSprite("/dat/sprite_skill.xml");
			// The editor may run without a saved player, so a placeholder is created for code that
			// reads CurPlayer.
			if (GamePlayerManager.getInstance().CurPlayer == null)
			{
				GamePlayerManager.getInstance().addPlayer(1, "default error");
			}
			// The hero must be a child named 101 under Land in the stage prefab.
			Game.hero = (GameObject.Find("Land/101") as GameObject);
			// The controller is added only when missing; if one already exists, heroController is
			// left as it was.
			if (Game.hero.GetComponent<BaseController>() == null)
			{
				Game.heroController = Game.hero.AddComponent<PlayerController>();
			}
			Camera.main.transform.parent.GetComponent<LockTransform>().locked_trans = Game.hero.transform;
		}, false, false, true);
	}

	private void Update()
	{
		ResourceLoader.getInstance().loadAll();
	}
}
