/*
 * Watches the hero from a coroutine every 0.1 s while the hero is running. When the hero stays
 * inside a small box around the trigger for about 0.1 s, it hands the hero's run state a teleport
 * callback. Type 0 changes scene to next_id directly. Type 1 asks for confirmation first, and
 * cancelling puts the hero back and restarts the watch. A non-empty warnning_msg turns the trigger
 * into a tip that never teleports.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Schemas;

public class TeleportTrigger : MonoBehaviour {

	public float dist = 0;
	public int type = 0;							// 0是传送到新场景，1是直接传送到同场景传送位置
	/// <summary>
	/// Read with int.Parse when the teleport fires, so it must hold a number.
	/// </summary>
	public string next_id = string.Empty;
	/// <summary>
	/// Placed as the hero's local position after loading. Its x sign sets the facing: negative x
	/// makes the hero face right and positive x makes it face left, while zero keeps the current
	/// facing.
	/// </summary>
	public Vector2 next_id_Pos = Vector2.zero;
    public string warnning_msg = string.Empty;
    /// <summary>
    /// Cleared when a teleport is handed off, so the trigger cannot fire twice. The cancel path
    /// sets it back.
    /// </summary>
    public bool isActive = false;
    /// <summary>
    /// SceneCore divides this by 10 to pick the area bit it unlocks.
    /// </summary>
    public int areaID = 0;
    /// <summary>
    /// Time.time when the hero was first seen inside the box, or 0 when the hero is not inside.
    /// </summary>
    public float stand_ticket = 0;
	// Use this for initialization
	void Start()
	{
		// Started by name, which matches the way the cancel path restarts it.
		StartCoroutine("action");
	}
	// Update is called once per frame
	void Update()
	{
	}

	private IEnumerator action()
	{
		// The hero controller is captured once, and the teleport callbacks later turn this same
		// controller.
		BaseController cntl = Game.heroController;
		Vector3 old_pos = cntl.transform.position;
		Vector3 want_tele_pos = old_pos;
        isActive = true;
		while (true)
		{
            // Pauses while a scene change is in progress or the hero has no state machine yet.
            while (ChangeSceneAction.instance != null || Game.heroController.animator_fsm == null)
            {
                yield return null;
            }
            // Only a running hero can trigger, so standing or attacking resets the dwell timer.
            if (Game.heroController.animator_fsm.current_state_name != AnimatorFSMRunState.STATE_NAME)
            {
                stand_ticket = 0;
                yield return new WaitForSeconds(0.1f);
                continue;
            }

            Vector3 last_det = old_pos - transform.position;
            Vector3 det = cntl.transform.position - transform.position;

            if (!string.IsNullOrEmpty(warnning_msg))
            {
                // A warning trigger shows its tip when the hero is in the box and then waits 2 s,
                // so the tip is not repeated every 0.1 s.
                if (Mathf.Abs(det.y) <= 1.5f && Mathf.Abs(det.x) <= 0.5f)
                {
                    UIManager.getInstance().showTips(warnning_msg, Color.yellow);
                    yield return new WaitForSeconds(2f);
                }
                stand_ticket = 0;
                yield return new WaitForSeconds(0.1f);
                continue;
            }

            // Ignores the hero when it is more than 0.5 below the trigger.
            if (det.y < -0.5f)
            {
                stand_ticket = 0;
                yield return new WaitForSeconds(0.1f);
                continue;
            }

            // The box is 1.5 above or below and 0.5 to either side. For example, a hero offset by
            // (0.3, 1.2) is inside, while one offset by (0.6, 0) is not.
            if (Mathf.Abs(det.y) <= 1.5f && Mathf.Abs(det.x) <= 0.5f && isActive)
            {
                if (stand_ticket == 0)
                {
                    // The position from the previous poll, just before entering, is kept as the
                    // return point if the player cancels.
                    want_tele_pos = old_pos;
                    stand_ticket = Time.time;
                }
                else if (Time.time - stand_ticket >= 0.1f)
                {
                    // The running state was checked earlier in this same pass with no yield in
                    // between, so the current state is the run state.
                    AnimatorFSMRunState state = Game.heroController.animator_fsm.current() as AnimatorFSMRunState;
                    state.teleporting = true;
                    state.teleporting_ticket = 0;
                    state.teleporting_cb = delegate ()
                    {
                        int nextAreaId = 0;
                        if (type == 0)
                        {
                            Schemas.SceneChangeConfigAreaScene next_scene = SceneChangeConfigData.getInstance().getChangeSceneInfoById(int.Parse(next_id), out nextAreaId);
                            if (next_scene != null)
                            {
                                ChangeSceneAction cs = new GameObject("ChangeSceneAction").AddComponent<ChangeSceneAction>();
                                cs.next_id = next_scene.Id.ToString();
                                cs.cb = delegate ()
                                {
                                    SceneLoader.unprepare(next_scene.Id.ToString());
                                    if (next_id_Pos.x < 0)
                                    {
                                        if (cntl.left)
                                        {
                                            cntl.turn();
                                        }
                                    }
                                    else if (next_id_Pos.x > 0)
                                    {
                                        if (!cntl.left)
                                        {
                                            cntl.turn();
                                        }
                                    }
                                    Game.hero.transform.localPosition = next_id_Pos;
                                };
                                // The hero's state machine is stopped here, and
                                // SceneCore.initialize restarts it in the next scene.
                                if (Game.heroController != null)
                                {
                                    Game.heroController.animator_fsm.stop();
                                }
                                GameObject.Find("CameraObject").GetComponent<LockTransform>().enabled = false;
                                enabled = false;
                                // The trigger removes itself once a scene change is started.
                                Destroy(this);
                            }
                        }
                        else if (type == 1)
                        {
                            MessagePanel.reset();
                            Schemas.SceneChangeConfigAreaScene next_scene = SceneChangeConfigData.getInstance().getChangeSceneInfoById(int.Parse(next_id), out nextAreaId);
                            MessagePanel.title = string.Format(StringDefine.GOTO_BOSS_TIPS, next_scene.Name);
                            MessagePanel.delegateConfirmButtonClick = delegate
                            {
                                ChangeSceneAction cs = new GameObject("ChangeSceneAction").AddComponent<ChangeSceneAction>();
                                cs.next_id = next_scene.Id.ToString();
                                cs.cb = delegate ()
                                {
                                    SceneLoader.unprepare(next_scene.Id.ToString());
                                    if (next_id_Pos.x < 0)
                                    {
                                        if (cntl.left)
                                        {
                                            cntl.turn();
                                        }
                                    }
                                    else if (next_id_Pos.x > 0)
                                    {
                                        if (!cntl.left)
                                        {
                                            cntl.turn();
                                        }
                                    }
                                    Game.hero.transform.localPosition = next_id_Pos;
                                };
                                if (Game.heroController != null)
                                {
                                    Game.heroController.animator_fsm.stop();
                                }
                                GameObject.Find("CameraObject").GetComponent<LockTransform>().enabled = false;
                                enabled = false;
                                Destroy(this);
                            };
                            MessagePanel.delegateCancelButtonClick = delegate
                            {
                                // Cancel puts the hero back at the pre-entry position, makes it
                                // stand, and restarts the watch from a fresh dwell.
                                isActive = true;
                                Game.heroController.cachedTransform.position = want_tele_pos;
                                Game.heroController.animator_fsm.change(AnimatorFSMStandState.STATE_NAME);
                                stand_ticket = 0;
                                StartCoroutine("action");
                            };
                            UIManager.getInstance().activePanel("MessagePanel", true, false, false, false);
                        }
                    };
                    // break ends this coroutine, so nothing more happens until the callback runs
                    // or the cancel path restarts it.
                    isActive = false;
                    break;
                }
            }

			old_pos = cntl.transform.position;
			yield return new WaitForSeconds(0.1f);
		}
	}

}
