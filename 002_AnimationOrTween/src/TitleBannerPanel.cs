/*
 * Keeps a UI banner above its owner by projecting the owner's position through the main camera
 * into the UI camera each frame. It returns itself to the pool once the owner is missing or
 * inactive. For an NPC, enable starts a check once per second that picks a task-status sprite.
 */
using UnityEngine;

public class TitleBannerPanel : MonoBehaviour
{
	public Transform owner;
	public Camera ui_camera;

	public string title = string.Empty;
	public float height = 1;

	protected bool inited = false;
	protected Transform cachedTransform;
	public NpcController npc_controller;
	public MonsterController monster_controller;
	protected string[] task_status_sprite_name = new string[] {
		"talk_name",
		"TA",
		"TAs",
		"TAss"};

	void Start ()
	{
		ui_camera = UICamera.mainCamera;
		cachedTransform = transform;	
	}

	void OnDisable ()
	{
		//释放资源
		Destroy (this);
	}

	public void Update ()
	{
		if (null == owner || !owner.gameObject.activeSelf) {
			ObjPool.add (gameObject);
		} else {
		    

			Vector3 m_pos = owner.position;
			Vector3 world_pos = new Vector3 (m_pos.x, m_pos.y + height, m_pos.z);
			// The point height units above the owner goes into viewport space, then out through
			// the UI camera. z is then set to 0 to sit on the UI plane.
			Vector3 screen_pos = Camera.main.WorldToViewportPoint (world_pos);
			
			if (null != ui_camera) {
				screen_pos = ui_camera.ViewportToWorldPoint (screen_pos);
				screen_pos.z = 0;
				cachedTransform.position = screen_pos;
			}
		}
	}

	public void enable ()
	{
		if (!string.IsNullOrEmpty (title)) {
			PanelBase.setChildLabelText (transform, "Label", title);
		}

		if (null != npc_controller) {
			InvokeRepeating ("checkTaskStatus", 0f, 1f);
		}
	}

	private void checkTaskStatus ()
	{
		// This value indexes task_status_sprite_name and stays 0 if no task matches. A finished
		// task submitted to this NPC sets 3 and ends the loop. An accepted one, or one this NPC
		// hands out, sets 2, and an unaccepted one sets 1.
		int taskState = 0;
		TaskInfo[] tasks = GameTaskManager.getInstance ().getCurrentStoryTask ();
		for (int i = 0; i < tasks.Length; i++) {
			Schemas.TaskConfigStory t = TaskConfigData.getInstance ().findStory (tasks [i].id);
			if (t.NpcSubmitTask == npc_controller.npc_data.Id) {
				if (tasks [i].finished) {
					taskState = 3;
				} else if (tasks [i].accepted) {
					taskState = 2;
				} else {
					taskState = 1;
				}
			} else if (t.NpcGetTask == npc_controller.npc_data.Id) {
				taskState = 2;
			}
			if (taskState == 3) {
				break;
			}
		}
		PanelBase.setChildSpriteName (transform, "Ttile", task_status_sprite_name [taskState], true);
	}
}
