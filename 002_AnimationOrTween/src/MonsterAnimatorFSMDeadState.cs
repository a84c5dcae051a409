/*
 * Plays a monster's death. On entry it slows Time.timeScale (only on a component's first entry),
 * records a death time for monsters flagged cd, and reports the kill. Bosses (config Type 1) wait
 * until the animator reaches "die" and finish after that clip's length. Other monsters shake while
 * pause_end_ticket is ahead of Time.time, otherwise drift up and fall under gravity, then set
 * "die" and finish 1 s after landing. Update restores Game.timeScale after a configured real-time
 * delay. finish reports the death to SceneCore, returns the "body" child to ObjPool and destroys
 * the monster.
 */
using System;
using UnityEngine;

public class MonsterAnimatorFSMDeadState : AnimatorFSMState
{
	public static new string STATE_NAME = "Dead";
	public static string FLAG_NAME = "die";
	
	/// <summary>
	/// Real time at entry. Zero means no timeScale restore is pending. realtimeSinceStartup ignores
	/// timeScale, so the delay is in real seconds.
	/// </summary>
	protected float start_ticket;
	
	protected float float_speed;
	protected float float_angle;
	protected float float_g;
	/// <summary>
	/// enter sets this to 0, so the shake only runs while it is later raised above Time.time.
	/// </summary>
	public float pause_end_ticket;
	public static float shake_end_ticket;
	
	/// <summary>
	/// Static, so every instance shares the speed and its current sign.
	/// </summary>
	public static float shake_speed_y = 5.0f;
	/// <summary>
	/// Accumulated shake offset, kept within ±0.15.
	/// </summary>
	protected float current_det;
	
	protected float float_speed_x;
	protected float float_speed_y;
	
	protected bool finished = false;
	/// <summary>
	/// Limits the timeScale slowdown to the first entry on this component.
	/// </summary>
	protected bool has_entered = false;
	protected bool has_been_dead = false;

	// Use this for initialization
	void Start()
	{
		
	}

	/// <summary>
	/// Moves the monster by the given speeds over one frame. An edge hit reverts x, y is kept from
	/// going below baseLandY, and y is capped by any ceiling above so the top of the bounds stays
	/// under it. Returns jump_speed_x unchanged.
	/// </summary>
	private float processAirTranslate2(float jump_speed_x, float jump_speed_y)
	{
		EdgeColliderInfo oldEdgeCollider = SceneCore.instance.checkEdgeBoundColliderInfoByBounds(
			this_fsm.cntl.cachedTransform.parent.TransformPoint(this_fsm.cntl.cachedTransform.localPosition),
			this_fsm.cntl.bounds.size);
		Vector3 dist = new Vector3(jump_speed_x, jump_speed_y, 0) * Time.smoothDeltaTime;
		Vector3 dest = this_fsm.cntl.cachedTransform.localPosition + dist;
		EdgeColliderInfo newEdgeCollider = SceneCore.instance.checkEdgeBoundColliderInfoByBounds(
			this_fsm.cntl.cachedTransform.parent.TransformPoint(dest),
			this_fsm.cntl.bounds.size);
		if (newEdgeCollider != null)
		{
			dest.x = this_fsm.cntl.cachedTransform.localPosition.x;
		}

		this_fsm.cntl.updateLand();
        if (dest.y < this_fsm.cntl.baseLandY)
        {
            dest.y = this_fsm.cntl.baseLandY;
        }
		Vector2 maxY;
		Vector3 localPos = this_fsm.cntl.cachedTransform.parent.TransformPoint(this_fsm.cntl.cachedTransform.localPosition);
		EdgeColliderInfo edgeColliderInfo = SceneCore.instance.checkEdgeColliderInfoUpon(localPos, out maxY);
		if (edgeColliderInfo != null)
		{
			localPos.y = maxY.y;
			Vector3 localMaxPos = this_fsm.cntl.cachedTransform.parent.InverseTransformPoint(localPos);
			// The highest allowed y is the ceiling's local y minus the full bounds height.
			float maxCenterY = localMaxPos.y - this_fsm.cntl.bounds.size.y;
			if (dest.y >= maxCenterY)
				dest.y = maxCenterY;
		}

		this_fsm.cntl.cachedTransform.localPosition = dest;

		this_fsm.cntl.modifyX();
		
		return jump_speed_x;
	}

	// Update is called once per frame
	void Update()
	{
		// Runs even after finished, so the timeScale restore still happens.
		if (start_ticket > 0)
		{
			if (Time.realtimeSinceStartup - start_ticket >= ParamConfig.getInstance().getParamValue("MonsterDeadTimeScaleDelay"))
			{
				Time.timeScale = Game.timeScale;
				start_ticket = 0;
			}
		}

		if (finished)
			return;

		AnimatorStateInfo info = this_fsm.cntl.animator.GetCurrentAnimatorStateInfo(0);
		if (info.IsName(this_fsm.cntl.animator.GetLayerName(0) + ".die") && 
			((MonsterInfo) this_fsm.cntl.attr).monsterConfig.TypeSpecified && ((MonsterInfo)this_fsm.cntl.attr).monsterConfig.Type == 1) //如果是BOSS
		{
			finished = true; 
			
			Invoke("finish", info.length);
			return;
		}
		
		if (((MonsterInfo) this_fsm.cntl.attr).monsterConfig.TypeSpecified && ((MonsterInfo)this_fsm.cntl.attr).monsterConfig.Type == 1) //如果是BOSS
		{
			return;
		}
		else
		{
			// Shake example: speed 5 and dt 0.02 give 0.1 per frame. From 0, the next step of 0.1
			// would pass 0.15, so it is clamped to 0.05 and the sign flips.
			if (Time.time < pause_end_ticket)
			{
				if (shake_speed_y > 0)
				{
					float delta_y = shake_speed_y * Time.smoothDeltaTime;
					if (current_det + delta_y > (0.15f))
					{
						delta_y = 0.15f - current_det;
					}

					current_det += delta_y;

					this_fsm.cntl.cachedTransform.localPosition += new Vector3(0, delta_y, 0);
					if (current_det >= 0.15f)
						shake_speed_y = -Mathf.Abs(shake_speed_y);
				}
				else if (shake_speed_y < 0)
				{
					float det = shake_speed_y * Time.smoothDeltaTime;
					if (current_det + det < -0.15f)
					{
						det = -0.15f - current_det;
					}

					current_det += det;

					this_fsm.cntl.cachedTransform.localPosition += new Vector3(0, det, 0);
					if (current_det <= -0.15f)
						shake_speed_y = Mathf.Abs(shake_speed_y);
				}
			}
			else
			{
				// With speed 4 at 85°, x speed is about 0.35 and y speed about 3.98. Gravity 6
				// brings y speed to zero in about 0.66 s, after which landing is checked every
				// frame.
				processAirTranslate2(float_speed_x, float_speed_y);
				float_speed_y -= float_g * Time.smoothDeltaTime;
				if (float_speed_y <= 0)
				{
					// The baseLandY clamp in processAirTranslate2 lets this reach equality on
					// landing.
					if (this_fsm.cntl.cachedTransform.localPosition.y <= this_fsm.cntl.baseLandY)
					{
						this_fsm.cntl.animator.SetBool(FLAG_NAME, true);
						finished = true;
						
						Invoke("finish", 1.0f);
					}
				}
			}
		}
	}

	private void finish()
	{
		SceneCore.instance.onMonsterDead(this_fsm.cntl);

		Transform child = this_fsm.cntl.cachedTransform.Find("body");
        if (child != null)
        {
			ObjPool.add(child.gameObject);
		}

		GameObject.Destroy(this_fsm.cntl.gameObject);
	}
	
	public override void enter(FSM fsm)
	{
		base.enter(fsm);

		finished = false;
		if (!has_entered)
		{
			Time.timeScale = ParamConfig.getInstance().getParamValue("MonsterDeadTimeScale");
		}
		
		has_entered = true;

		if (((MonsterInfo)this_fsm.cntl.attr).cd)
        {
			// Keyed by monsterId. An existing record gets a new dead_time, otherwise one is added,
			// and the game data is saved either way.
			BossBornDead dead_data = GameTaskManager.getInstance().mBossBornDeadList.Find(obj=>{
				return obj.id == ((MonsterInfo)this_fsm.cntl.attr).monsterId;
			});
			
			if (dead_data != null)
			{
				dead_data.dead_time = TimeUtil.getNowTicket(true);
			}
			else
			{
				dead_data = new BossBornDead();
				dead_data.id = ((MonsterInfo) this_fsm.cntl.attr).monsterId;
				dead_data.dead_time = TimeUtil.getNowTicket(true);
				GameTaskManager.getInstance().mBossBornDeadList.Add(dead_data);
			}
			
			GameDataManager.getInstance().Save();
		}

		if (((MonsterInfo) this_fsm.cntl.attr).monsterConfig.TypeSpecified && ((MonsterInfo) this_fsm.cntl.attr).monsterConfig.Type == 1) //如果是BOSS
		{
			if (!finished)
			{
				finished = false;
				pause_end_ticket = 0;
				this_fsm.cntl.canBeAttack = false;
				GameTaskManager.getInstance().taskKillMonster(((MonsterInfo) this_fsm.cntl.attr).monsterId);
				start_ticket = Time.realtimeSinceStartup;
				this_fsm.cntl.animator.SetBool(FLAG_NAME, true);
			}
		}
		else
		{
			this_fsm.cntl.animator.SetBool("float", true);
			GameTaskManager.getInstance().taskKillMonster(((MonsterInfo) this_fsm.cntl.attr).monsterId);
			start_ticket = Time.realtimeSinceStartup;

			float_speed = 4f;
			float_g = 6f;
			float angle = 85f;

			pause_end_ticket = 0;
			float_speed_x = float_speed * Mathf.Cos(angle * Mathf.Deg2Rad);
			float_speed_y = float_speed * Mathf.Sin(angle * Mathf.Deg2Rad);

			this_fsm.cntl.animator.SetBool("float", true);
		}
	}

	/// <summary>
	/// Returning false keeps the death sequence from restarting.
	/// </summary>
	public override bool canBeReEnter()
	{
		return false;
	}

	public override void reenter()
	{
		base.reenter();
	}
	
	public override void exit(FSM fsm)
	{
		base.exit(fsm);
		this_fsm.cntl.animator.SetBool(FLAG_NAME, false);
	}
}
