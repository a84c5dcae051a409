/*
 * Starts the game scene. Start prepares music, fades the shared overlay out in a coroutine and
 * loads the saved scene. An mIsceneID of 0 counts as no scene yet and is replaced by the beginner
 * scene. Update keeps ResourceLoader loading every frame. The static helpers pick opposing or
 * allied controllers under SceneCore.land_root.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Core : MonoBehaviour
{
	protected bool showGm;

	protected string gmCommand = string.Empty;

	private IEnumerator actionStartup()
	{
		UITexture overlay = UIManager.getInstance().container.transform.Find("Overlay").GetComponent<UITexture>();
		while (true)
		{
			// At 0.8 per second, a fully opaque overlay clears in 1.25 s; the loop ends on the
			// frame the alpha would reach zero.
			float alpha = overlay.alpha - Time.deltaTime * 0.8f;
			if (alpha <= 0f)
			{
				break;
			}
			overlay.alpha = alpha;
			yield return null;
		}
		overlay.alpha = 0f;
		overlay.enabled = false;
		yield break;
	}

	private void Start()
	{
		MusicManager.prepare();
		base.StartCoroutine(this.actionStartup());
		if (GamePlayerManager.getInstance().CurPlayer.mIsceneID == 0)
		{
			GamePlayerManager.getInstance().CurPlayer.mIsceneID = LoadingPanel.BEGINNER_SCENE;
		}
		SceneLoader.prepare(GamePlayerManager.getInstance().CurPlayer.mIsceneID.ToString());
		// The beginner scene starts the guide instead of opening ScreenPanel.
		if (GamePlayerManager.getInstance().CurPlayer.mIsceneID == LoadingPanel.BEGINNER_SCENE)
		{
			GuidePanel.InitGuide();
		}
		else
		{
			UIManager.getInstance().activePanel("ScreenPanel", true, false, false, false);
		}
	}

	private void Update()
	{
		ResourceLoader.getInstance().loadAll();
	}

	public static BaseController[] findTargets(BaseController cntl)
	{
		// This is an exact type match, so only a PlayerController gets monsters as targets and
		// every other controller gets players.
		if (cntl.GetType() == typeof(PlayerController))
		{
			return SceneCore.land_root.GetComponentsInChildren<MonsterController>();
		}
		return SceneCore.land_root.GetComponentsInChildren<PlayerController>();
	}

	public static BaseController[] findFriends(BaseController cntl)
	{
		// Monsters ally with monsters; any other controller allies with players.
		if (cntl.GetType() == typeof(MonsterController))
		{
			return SceneCore.land_root.GetComponentsInChildren<MonsterController>();
		}
		return SceneCore.land_root.GetComponentsInChildren<PlayerController>();
	}
}
