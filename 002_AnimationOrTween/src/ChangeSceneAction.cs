/*
 * Runs a scene change behind a full-screen overlay. Start finds the overlay and makes it
 * transparent, and Update fades it in, calls cb once and asks SceneLoader to prepare next_id. Once
 * an object named "stage" exists, Update fades the overlay out and destroys this object, and
 * OnDestroy hides the overlay.
 */
using System;
using UnityEngine;

public class ChangeSceneAction : MonoBehaviour
{
	public static ChangeSceneAction instance = null;

	public bool stopped;

	protected bool has_create_scene_ed;

	protected UITexture overlay;

	public onFinishCallback cb;

	public string next_id = string.Empty;

	/// <summary>
	/// True while the overlay fades in; it is cleared when the load starts.
	/// </summary>
	protected bool destroying = true;

	private void Start()
	{
		this.overlay = UIManager.getInstance().container.transform.Find("Overlay").GetComponent<UITexture>();
		this.overlay.enabled = true;
		this.overlay.alpha = 0f;
	}

	private void Awake()
	{
		ChangeSceneAction.instance = this;
	}

	private void OnDestroy()
	{
		if (this.overlay != null)
		{
			this.overlay.enabled = false;
		}
	}

	private void Update()
	{
		if (this.destroying)
		{
			if (this.overlay.alpha < 1f)
			{
				// At 2 per second, an overlay starting at 0 is opaque after about half a second.
				this.overlay.alpha += Time.deltaTime * 2f;
			}
			else if (!this.has_create_scene_ed)
			{
				if (this.cb != null)
				{
					this.cb();
				}
				this.destroying = false;
				this.has_create_scene_ed = true;
				SceneLoader.prepare(this.next_id);
			}
		}
		else if (GameObject.Find("stage") != null)
		{
			// At 1.5 per second, a full overlay clears in about 0.67 s.
			float alpha = this.overlay.alpha - Time.deltaTime * 1.5f;
			if (alpha <= 0f)
			{
				UnityEngine.Object.DestroyImmediate(base.gameObject);
			}
			else
			{
				this.overlay.alpha = alpha;
			}
		}
	}

	public void stop()
	{
		this.stopped = true;
	}
}
