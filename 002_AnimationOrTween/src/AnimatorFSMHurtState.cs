/*
 * Runs the hurt reaction on animator layer 3. enter reads a knockback distance and duration from
 * the board. A zero duration moves the character back at once; a nonzero duration spreads the move
 * over that time at constant speed and schedules finish. With no knockback speed, a 0.2 s
 * real-time shake swings the x position within ±0.1, after which the pad's x axis can move the
 * character with rising speed. Update calls finish once the hurt animation has played and left its
 * state; finish picks dead or stand from current HP.
 */
using UnityEngine;

public class AnimatorFSMHurtState : AnimatorFSMState
{
	public static string STATE_NAME = "hurt";
	public static string FLAG_NAME = "hurt";
	
	/// <summary>
	/// Seconds the knockback is spread over; zero means an instant move, and Update then ends the
	/// state on animation end rather than by timer.
	/// </summary>
	protected float move_backward_duration;
        protected float move_backward;

	/// <summary>
	/// Knockback velocity, move_backward / move_backward_duration; for example 2 over 0.5 s gives 4
	/// units per second.
	/// </summary>
	protected float speed;
	/// <summary>
	/// Set once layer 3 reports the hurt state; finish waits for it so the state cannot end before
	/// the animation has started.
	/// </summary>
	protected bool played;
	
	/// <summary>
	/// Keeps StartRecording to one call per entry; cleared again in reenter and exit.
	/// </summary>
	protected bool record;
	
	/// <summary>
	/// realtimeSinceStartup deadline for the shake, 0.2 s after enter or reenter.
	/// </summary>
	protected float shake_end_ticket;
	/// <summary>
	/// Accumulated shake offset, kept between -0.1 and 0.1.
	/// </summary>
	protected float current_det;
	
	private float _ac;
	private float _moveSpeed;
	private float _moveTopSpeed;
	
	protected float moveSpeed;
	
	void Start () {
	
	}
	
	/// <summary>
	/// Only the sign gives the shake direction and it is not reset on entry, so a new shake starts
	/// the way the last one was heading.
	/// </summary>
	protected float shake_speed_x = 3f;
	// Update is called once per frame
	void Update () {
		AnimatorStateInfo info = this_fsm.cntl.animator.GetCurrentAnimatorStateInfo(3);
		if (info.IsName(this_fsm.cntl.animator.GetLayerName(3) + ".hurt")) {
			if (!record) {
				this_fsm.cntl.animator.StartRecording(0);
				record = true;
			}
			// The flag is cleared once the hurt state is reached, so it only starts the
			// transition.
			this_fsm.cntl.animator.SetBool(FLAG_NAME, false);
			played = true;
		}
		if (speed != 0) {
			Vector3 new_pos = this_fsm.cntl.cachedTransform.localPosition + Vector3.right * speed * Time.deltaTime;
			// The candidate local position is taken to world space for the bounds check; if any
			// edge collider is hit, the character does not move that frame.
			EdgeColliderInfo edge_collider_info = SceneCore.instance.checkEdgeBoundColliderInfoByBounds(this_fsm.cntl.cachedTransform.parent.TransformPoint(new_pos), this_fsm.cntl.bounds.size);
			if (edge_collider_info == null) {
				this_fsm.cntl.cachedTransform.localPosition = new_pos;
				this_fsm.cntl.modifyX();
				this_fsm.cntl.updateLand();
				// After updateLand, a lift of 0.5 or more above baseLandY passes control to the
				// float state with speed 3, gravity 20 and angle 70 when facing left, otherwise
				// 110.
				if (this_fsm.cntl.cachedTransform.localPosition.y - this_fsm.cntl.baseLandY >= 0.5f) {
					this_fsm.board.add<float>("float_speed", 3f);
					this_fsm.board.add<float>("float_g", 20f);
					if (this_fsm.cntl.left) {
						this_fsm.board.add<float>("float_angle", 70f);
					} else {
						this_fsm.board.add<float>("float_angle", 110f);
					}
					
					this_fsm.cntl.animator.SetBool("hurt", true);
					this_fsm.change(AnimatorFSMFloatState.STATE_NAME);
				}
			}
		} else {
			// The shake and pad movement only run when there is no knockback speed.
			if (shake_end_ticket > 0) {
				if (Time.realtimeSinceStartup < shake_end_ticket) {
					if (shake_speed_x > 0) {
						float det = shake_speed_x * Time.smoothDeltaTime;
						// The step is clamped to land exactly on the bound: with current_det 0.08
						// and det 0.05, det becomes 0.02, the offset reaches 0.1 and the direction
						// flips.
						if (current_det + det > 0.1f) {
							det = 0.1f - current_det;
						}
						current_det += det;
						transform.localPosition += new Vector3(det, 0, 0);
						if (current_det >= 0.1f) {
							shake_speed_x = -Mathf.Abs(shake_speed_x);
						}
					} else if (shake_speed_x < 0) {
						float det = shake_speed_x * Time.smoothDeltaTime;
						if (current_det + det < -0.1f) {
							det = -0.1f - current_det;
						}
						current_det += det;
						transform.localPosition += new Vector3(det, 0, 0);
						if (current_det <= -0.1f) {
							shake_speed_x = Mathf.Abs(shake_speed_x);
						}
					}
				} else {
					// After the shake, pad x beyond ±0.35 moves the character; _moveSpeed grows by
					// _ac per second up to _moveTopSpeed, and moveSpeed keeps the signed value for
					// exit.
					if (Mathf.Abs(RocketPad.getInstance().axis.x) >= 0.35f) {
						moveSpeed = RocketPad.getInstance().axis.x < 0 ? -_moveSpeed : _moveSpeed;
						processTranslateAtSpeed(moveSpeed);
						_moveSpeed += _ac * Time.smoothDeltaTime;
						if (_moveSpeed > _moveTopSpeed) {
							_moveSpeed = _moveTopSpeed;
						}
					}
				}
			}
		}

		// Only instant knockback finishes here; timed knockback finishes through the Invoke set in
		// enter.
		if (played && !info.IsName(this_fsm.cntl.animator.GetLayerName(3) + ".hurt") && move_backward_duration == 0) {
			finish();
		}
	}
	
	void finish() {
		// HP of zero or below goes to dead with its flag set; anything else returns to stand.
		if (this_fsm.cntl.attr.CurHp <= 0) {
			this_fsm.cntl.animator.SetBool(AnimatorFSMDeadState.FLAG_NAME, true);
			this_fsm.change(AnimatorFSMDeadState.STATE_NAME);
		} else {
			this_fsm.change(AnimatorFSMStandState.STATE_NAME);
		}
	}
	
	public override void enter (FSM fsm)
	{
		base.enter (fsm);
		this_fsm.cntl.animator.SetLayerWeight(3, 1f);
		this_fsm.cntl.animator.SetBool(FLAG_NAME, true);
		
		move_backward = this_fsm.board.get<float>("move_backward");
		move_backward_duration = this_fsm.board.get<float>("move_backward_duration");
		// Instant case: a translate by move_backward, speed left at zero so the shake and pad
		// branch run.
		if (move_backward_duration == 0) {
			speed = 0f;
			this_fsm.cntl.transform.Translate(move_backward, 0, 0);
		} else {
			speed = move_backward / move_backward_duration;
			Invoke("finish", move_backward_duration);
		}
		
		shake_end_ticket = Time.realtimeSinceStartup + 0.2f;
		current_det = 0;
		
		// The flash component is reused if present, otherwise added, and kept on for 0.5 s of game
		// time.
		ToonColorFlash cf = this_fsm.cntl.gameObject.GetComponent<ToonColorFlash>();
		if (cf == null) {
			cf = this_fsm.cntl.gameObject.AddComponent<ToonColorFlash>();
		}
		cf.end_ticket = Time.time + 0.5f;
		// The move parameters are loaded only when speed is zero, the only case whose Update
		// branch uses them.
		if (speed == 0) {
			_ac = ParamConfig.getInstance().getParamValue("MoveAcSpeed");
			_moveSpeed = ParamConfig.getInstance().getParamValue("MoveSpeed");
			_moveTopSpeed = ParamConfig.getInstance().getParamValue("MoveTopSpeed");
		}
		
	}
	
	public override void reenter ()
	{
		// Stops recording and replays from time 0, restarting the hurt animation; the finish timer
		// is re-armed with the stored duration, because the board is not read again.
		base.reenter ();
		this_fsm.cntl.animator.StopRecording();
		this_fsm.cntl.animator.StartPlayback();
		this_fsm.cntl.animator.playbackTime = 0;
		CancelInvoke("finish");
		if (move_backward_duration > 0) {
			Invoke("finish", move_backward_duration);
		}
		this_fsm.cntl.animator.SetBool(FLAG_NAME, true);
		
		played = false;
		record = false;
		
		shake_end_ticket = Time.realtimeSinceStartup + 0.2f;
		current_det = 0;
	}
	
	public override bool canBeReEnter ()
	{
		return false;
	}
	
	public override void exit (FSM fsm)
	{
		base.exit (fsm);
		played = false;
		// Cancels a pending timed finish so it cannot fire after a different state has taken over.
		CancelInvoke("finish");
		this_fsm.cntl.animator.StopPlayback();
		this_fsm.cntl.animator.SetLayerWeight(3, 0f);
		this_fsm.cntl.animator.SetBool(FLAG_NAME, false);
		// Hands moveSpeed, as last set by pad movement, to the next state as "speed".
		this_fsm.board.add<float>("speed", moveSpeed);
		
		played = false;
		record = false;
	}
}
