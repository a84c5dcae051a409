/*
 * Drives a monster that has been knocked into the air. enter reads launch speed, angle and gravity
 * from the FSM board, and Update moves the monster each frame along an arc clamped to walls,
 * ground and any ceiling, switching to a stronger gravity close to the ground. On landing the
 * animator is sent to its down pose, and Update waits for the animator to reach down or ready
 * before handing off to the stand state with a board delay. While Time.time is before
 * pause_end_ticket the arc is frozen and the monster bobs up and down instead. A new hit by the
 * same skill restarts the launch through reenter.
 */
using UnityEngine;
using System.Collections;

public class MonsterAnimatorFSMFloatState : AnimatorFSMState
{
    public static string STATE_NAME = "float", FLAG_NAME = "float", FLAG_DOWN_NAME = "down";
    protected float float_speed = 0f;
    protected float float_angle = 0f;
    protected float float_g = 0f;
    protected float float_speed_x = 0f;
    protected float float_speed_y = 0f;
    protected bool finished = false;
    protected bool finish_all = false;
    /// <summary>
    /// Set once the monster falls within the fast-fall height; it switches gravity and lifts the
    /// sinking-speed cap, and it is cleared only in exit.
    /// </summary>
    protected bool fast_fall = false;
    /// <summary>
    /// Static, so every instance shares the bob speed; its sign tells which way the bob is moving.
    /// </summary>
    public static float shake_speed_y = 5;

    /// <summary>
    /// Public so other code can freeze the arc for a while; enter and reenter reset it to 0.
    /// </summary>
    public float pause_end_ticket = 0f;
    public static float shake_end_ticket = 0;

    /// <summary>
    /// Current bob offset from where the pause began, kept within -0.15..0.15.
    /// </summary>
    protected float current_det = 0;

    /// <summary>
    /// The skill id is read from the board at entry and compared in canBeReEnter; the count is how
    /// many times reenter has run since entry.
    /// </summary>
    protected int atk_skill_id = 0, atk_skill_count = 0;

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Landing hand-off started from Update when the animator reaches down: wait one second, raise
    /// climb until the climb state plays, then drop it and wait for ready before switching to stand
    /// with a 1.5 second delay. Each wait loop checks once per frame.
    /// </summary>
    private IEnumerator finish()
    {

        this_fsm.cntl.animator.SetBool(FLAG_DOWN_NAME, false);
        yield return new WaitForSeconds(1.0f);

        this_fsm.cntl.animator.SetBool("climb", true);

        while (true)
        {
            if (this_fsm.cntl.animator.GetCurrentAnimatorStateInfo(0).IsName(this_fsm.cntl.animator.GetLayerName(0) + ".climb"))
            {
                break;
            }
            yield return null;
        }

        this_fsm.cntl.animator.SetBool("climb", false);

        while (true)
        {
            if (this_fsm.cntl.animator.GetCurrentAnimatorStateInfo(0).IsName(this_fsm.cntl.animator.GetLayerName(0) + ".ready"))
            {
                break;
            }
            yield return null;
        }

        this_fsm.board.add<float>("delay", 1.5f);
        this_fsm.change(MonsterAnimatorFSMStandState.STATE_NAME);
    }

    /// <summary>
    /// Moves the monster one frame by the given velocity and returns the x speed unchanged.
    /// </summary>
    private float processAirTranslate2(float jump_speed_x, float jump_speed_y)
	{
		EdgeColliderInfo info = SceneCore.instance.checkEdgeBoundColliderInfoByBounds(this_fsm.cntl.cachedTransform.parent.
			TransformPoint(this_fsm.cntl.cachedTransform.localPosition), this_fsm.cntl.bounds.size);
		
		Vector3 pos = (new Vector3(jump_speed_x, jump_speed_y, 0)) * Time.smoothDeltaTime;
		pos = this_fsm.cntl.cachedTransform.localPosition + pos;

		EdgeColliderInfo info2 = SceneCore.instance.checkEdgeBoundColliderInfoByBounds(this_fsm.cntl.cachedTransform.parent.TransformPoint(pos), 
		                                                                               this_fsm.cntl.bounds.size);
		// A bound collider at the new spot cancels the horizontal step but keeps the vertical one,
		// so the monster slides down along it.
		if (info2 != null)
		{
			pos.x = this_fsm.cntl.cachedTransform.localPosition.x;
		}
		
		// Refreshes baseLandY before the floor clamp below uses it.
		this_fsm.cntl.updateLand();
		
		if (pos.y < (this_fsm.cntl.baseLandY))
		{
			pos.y = (this_fsm.cntl.baseLandY);
		}
		
		Vector2 out_up_point = Vector2.zero;

		Vector3 npos = this_fsm.cntl.cachedTransform.parent.TransformPoint(this_fsm.cntl.cachedTransform.localPosition);
		EdgeColliderInfo edge_up_line = SceneCore.instance.checkEdgeColliderInfoUpon(npos, out out_up_point);

		// With an edge above the monster, y is capped so the bounds box stays under it. The cap is
		// the edge height in parent space minus the bounds height.
		if (edge_up_line != null)
		{
			//判断是否是上边界
			npos.y = out_up_point.y;
			Vector3 npos2 = this_fsm.cntl.transform.parent.InverseTransformPoint(npos);
			float new_y = npos2.y - this_fsm.cntl.bounds.size.y;
			if (pos.y >= new_y)
			{
				pos.y = new_y;
			}
		}
		this_fsm.cntl.cachedTransform.localPosition = pos;
		
		this_fsm.cntl.modifyX();
		
		return jump_speed_x;
	}

    // Update is called once per frame
    void Update()
    {
		// Once the landing hand-off has started, Update does nothing more.
		if (finish_all) return;

		if (Time.time < pause_end_ticket || finished)
		{
			if (finished)
			{
				// The down pose needs the climb sequence in finish. Reaching ready directly means
				// the monster is already up, so it switches with a shorter 0.5 second delay.
				AnimatorStateInfo info = this_fsm.cntl.animator.GetCurrentAnimatorStateInfo(0);
				if (info.IsName(this_fsm.cntl.animator.GetLayerName(0) + ".down"))
				{
                    this_fsm.cntl.animator.SetBool(FLAG_DOWN_NAME, false);
                    finish_all = true;
					StartCoroutine("finish");
				}
				else if (info.IsName(this_fsm.cntl.animator.GetLayerName(0) + ".ready"))
				{
                    finish_all = true;

                    this_fsm.board.add<float>("delay", 0.5f);
                    this_fsm.change(MonsterAnimatorFSMStandState.STATE_NAME);
				}
			}
			else if (Time.time < pause_end_ticket)
			{
				if (shake_speed_y > 0)
				{
					// Bob step example: shake_speed_y 5 and smoothDeltaTime 0.02 give 0.1 per
					// frame. From offset 0.1 the next step is cut to 0.05, so the offset stops at
					// exactly 0.15 and the speed turns negative.
					float pos = shake_speed_y * Time.smoothDeltaTime;

					if ((current_det + pos) > 0.15f)
						pos = 0.15f - current_det;
					
					current_det += pos;
					this_fsm.cntl.cachedTransform.localPosition += new Vector3(0, pos, 0);
					
					if (current_det >= 0.15f)
					{
						shake_speed_y = -Mathf.Abs(shake_speed_y);
					}
				}
				else if (shake_speed_y < 0)
				{
					float pos = shake_speed_y * Time.smoothDeltaTime;
					
					if ((current_det + pos) < -0.15f)
						pos = -0.15f - current_det;
					
					current_det += pos;
					
					this_fsm.cntl.cachedTransform.localPosition += new Vector3(0, pos, 0);

					if (current_det <= -0.15f)
					{
						shake_speed_y = Mathf.Abs(shake_speed_y);
					}
				}
			}
			return;
		}

		// Position moves with the velocity from before this frame's gravity is applied.
		processAirTranslate2(float_speed_x, float_speed_y);
		float_speed_y -= float_g * Time.smoothDeltaTime;

		// Until fast fall starts, float_speed_y is kept from going below the configured
		// MonsterFloatMaxSpeed, which limits how fast the monster sinks.
		if (!fast_fall && (float_speed_y) < ParamConfig.getInstance().getParamValue("MonsterFloatMaxSpeed"))
		{
			float_speed_y = ParamConfig.getInstance().getParamValue("MonsterFloatMaxSpeed");
		}

		if (float_speed_y <= 0)
		{
			// processAirTranslate2 already clamps y to baseLandY, so on landing this test holds by
			// equality.
			if (this_fsm.cntl.cachedTransform.localPosition.y <= (this_fsm.cntl.baseLandY))
			{
				this_fsm.cntl.animator.SetBool(FLAG_NAME, false);
				this_fsm.cntl.animator.SetBool(FLAG_DOWN_NAME, true);
                this_fsm.cntl.canBeFloatUped = false;

				finished = true;
			}
			else if (!fast_fall)
			{
				// Above the ground but within MonsterFastFallLimitHeight, gravity is replaced by
				// MonsterFastFallGAcSpeed for the rest of the fall.
				if (this_fsm.cntl.cachedTransform.localPosition.y - this_fsm.cntl.baseLandY <= ParamConfig.getInstance().getParamValue("MonsterFastFallLimitHeight"))
				{
					float_g = ParamConfig.getInstance().getParamValue("MonsterFastFallGAcSpeed");
					fast_fall = true;
				}
			}
		}
    }


	public override void enter(FSM fsm)
	{
		base.enter(fsm);

		finished = false;
		finish_all = false;

		// Bounds mode 2 holds for the whole float and is set back to 0 in exit.
		this_fsm.cntl.turnBounds(2);
		
		atk_skill_id = this_fsm.board.get<int>("atk_skill_id");

        this_fsm.cntl.canBeFloatUped = true;
		
		(this_fsm.cntl as MonsterController).ai.stop();

		float_speed = this_fsm.board.get<float>("float_speed");
		float_g = this_fsm.board.get<float>("float_g");
		float angle = this_fsm.board.get<float>("float_angle");
		
		// Splits the launch into components: float_speed 3 at 70 degrees gives x about 1.03 and y
		// about 2.82.
		float_speed_x = float_speed * Mathf.Cos(Mathf.Deg2Rad * angle);
		float_speed_y = float_speed * Mathf.Sin(Mathf.Deg2Rad * angle);

		pause_end_ticket = 0f;

		current_det = 0;

		this_fsm.cntl.animator.SetBool(FLAG_NAME, true);
		this_fsm.cntl.animator.SetBool(FLAG_DOWN_NAME, true);

		// Adds the flash component if it is missing; if it is already flashing, this only pushes
		// its end time 0.5 seconds out.
		ToonColorFlash color_flash = this_fsm.cntl.gameObject.GetComponent<ToonColorFlash>();
		if (color_flash == null)
		{
			color_flash = this_fsm.cntl.gameObject.AddComponent<ToonColorFlash>();
		}
		color_flash.end_ticket = Time.time + 0.5f;
		
		// Turns when the hero is on the side opposite the facing, so the monster ends up facing
		// the hero.
		float deltaX = Game.heroController.cachedTransform.localPosition.x - this_fsm.cntl.cachedTransform.localPosition.x;

        if ((deltaX > 0f && this_fsm.cntl.left) || (deltaX < 0f && !this_fsm.cntl.left))
            this_fsm.cntl.turn();
	}


    public override bool canBeReEnter()
    {
		// Re-entry is allowed only for the same skill id that put the monster into this state.
		int new_skill_id = this_fsm.board.get<int>("atk_skill_id");
		
		if (new_skill_id == atk_skill_id)
		{
			return true;
		}

        return false;
    }

	public override void reenter()
	{
		base.reenter();
		
		finished = false;
		finish_all = false;

		// Unlike enter, this leaves canBeFloatUped false.
		this_fsm.cntl.canBeFloatUped = false;
		
		atk_skill_count ++;

		if (atk_skill_count >= 2 && atk_skill_id == 10103)
		{
			//不应该运行到这个逻辑里了……因为到轻踩那一步之后根本不会调用到这里……
			return;
		}

		//重置变量。已经可以被打飞了。
		float_speed = this_fsm.board.get<float>("float_speed");
		// Reads gravity and angle from the board as enter does, using whatever values the latest
		// hit wrote.
		float_g = this_fsm.board.get<float>("float_g");
		float angle = this_fsm.board.get<float>("float_angle");
		
		float_speed_x = float_speed * Mathf.Cos(Mathf.Deg2Rad * angle);
		float_speed_y = float_speed * Mathf.Sin(Mathf.Deg2Rad * angle);
		
		pause_end_ticket = 0f;
		
		current_det = 0;
		
		this_fsm.cntl.animator.SetBool(FLAG_NAME, true);
		this_fsm.cntl.animator.SetBool(FLAG_DOWN_NAME, true);
		
		ToonColorFlash color_flash = this_fsm.cntl.gameObject.GetComponent<ToonColorFlash>();
		if (color_flash == null)
		{
			color_flash = this_fsm.cntl.gameObject.AddComponent<ToonColorFlash>();
		}
		color_flash.end_ticket = Time.time + 0.5f;
		
		float deltaX = Game.heroController.cachedTransform.localPosition.x - this_fsm.cntl.cachedTransform.localPosition.x;

        if ((deltaX > 0f && this_fsm.cntl.left) || (deltaX < 0f && !this_fsm.cntl.left))
            this_fsm.cntl.turn();
	}


    public override void exit(FSM fsm)
    {
		base.exit(fsm);

		// Restores the bounds mode set in enter and clears state that enter does not reset, such
		// as fast_fall and the skill counter.
		this_fsm.cntl.turnBounds(0);

		finished = false;
        fast_fall = false;
		
		atk_skill_id = 0;
		atk_skill_count = 0;
		
		this_fsm.cntl.canBeAttack = true;
		this_fsm.cntl.animator.SetBool(FLAG_NAME, false);
		// A landing hand-off still waiting for climb or ready must not change the state later.
		StopAllCoroutines();
    }
}
