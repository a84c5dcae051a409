/*
 * Runs a monster's skill: on entry it faces the hero, reads the skill's targeting fields and
 * either attacks at once or picks a point to move to before attacking. Update then moves the
 * monster each frame, along x only for ground monsters (moveType 1) or in a straight line toward
 * target_position for the others, and calls attack once cur_dist is used up. attack spawns a child
 * SpriteManualSequenceAction that plays the skill. When seq becomes null, finish is scheduled and
 * calls the board's "callback" delegate. isRunning gates Update, attacking switches it to waiting
 * on seq, and exit clears bati and any pending finish.
 */
using System;
using Schemas;
using UnityEngine;
using Random = UnityEngine.Random;

public class MonsterAnimatorFSMAttackState : AnimatorFSMState
{
	/// <summary>
	/// Hides the base STATE_NAME so the FSM can switch to this state by the name "skill".
	/// </summary>
	public static new string STATE_NAME = "skill";

	/// <summary>
	/// Read from the board key "skill" in enter; both the skill lookup in enter and the quality
	/// lookup in attack use it.
	/// </summary>
	protected int skill_id;
	
	protected SkillConfigSkills skill_data;

	/// <summary>
	/// Parsed from the skill's Origin list: index 0 is the x offset of the hit box center, mirrored
	/// when facing left, and index 1 is its y offset.
	/// </summary>
	protected float[] orign_val;
	/// <summary>
	/// Parsed from the skill's Range list: width and height of the hit box. The width is also how
	/// far from the hero the monster stops when it must approach.
	/// </summary>
	protected float[] size_val;

	/// <summary>
	/// Bounds for Random.Range: x_val gives the horizontal offset from the hero, and y_val gives
	/// the vertical offset, which only the non-ground path uses.
	/// </summary>
	protected float[] x_val;
	protected float[] y_val;

	/// <summary>
	/// Distance still to travel. For ground monsters it is a signed x distance (negative means
	/// leftward); for the others it is a non-negative straight-line length. Zero at Update time
	/// means nothing to travel.
	/// </summary>
	protected float cur_dist = 0;

	/// <summary>
	/// Once true, Update stops moving and only waits for seq to end.
	/// </summary>
	protected bool attacking = false;
	
	/// <summary>
	/// Null until attack runs. Unity's == reports a destroyed object as null, which is how Update
	/// sees the sequence end.
	/// </summary>
	public SpriteManualSequenceAction seq;

	/// <summary>
	/// Update does nothing while false; every path that schedules finish or hands over to another
	/// state clears it.
	/// </summary>
	protected bool isRunning = false;
	
	/// <summary>
	/// Destination in the monster's parent local space.
	/// </summary>
	protected Vector3 target_position = Vector3.zero;

	// Use this for initialization
	void Start()
	{
		
	}
	
	/// <summary>
	/// Faces the hero again, then starts quality level 1 of the skill. Unlike enter, equal x falls
	/// into the right-hand branch, so a monster facing right at the hero's exact x turns.
	/// </summary>
	private void attack()
	{
		if(this_fsm.cntl.cachedTransform.localPosition.x < Game.heroController.cachedTransform.localPosition.x) //monster在hero左
        {
            if (this_fsm.cntl.left) //向左
            {
                this_fsm.cntl.turn();
            }
        }
        else //monster在hero右
        {
            if (this_fsm.cntl.left) //向左
            {
                
            }
            else //向右
            {
                this_fsm.cntl.turn();
            }
        }
		SkillConfigSkillsSkillGroupQuality quality = SkillDataConfig.getInstance().findSkillConfigSkillsSkillGroupSkillQuality(skill_id, 1);
		//播放跟自己无关的技能
        GameObject obj = new GameObject("monster_sprite");
        // As a child, the sequence object follows the monster and is destroyed with it.
        obj.transform.parent = this_fsm.cntl.transform;
        seq = obj.AddComponent<SpriteManualSequenceAction>();
		seq.skill = quality;
        seq.skilld_config_id = skill_id;
		// The skill, id and controller are all set before enable so the sequence starts with full
		// data.
		seq.cntl = this_fsm.cntl;
        seq.enable();
		// Only the first KidSkill entry is read, and bati changes only when SteelBody is
		// specified. Update and exit both reset it to false.
		if (quality.KidSkill[0].SteelBodySpecified)
		{
			this_fsm.cntl.bati = quality.KidSkill[0].SteelBody;
		}
	}
	
	/// <summary>
	/// Ground movement: steps along x, clamps the last step to the remaining distance, cancels the
	/// step on an edge hit, snaps to land, and may drop into the fall state.
	/// </summary>
	private void UpdateMoveType1()
	{
		if (cur_dist != 0)
		{
			// Step length this frame. For example, MoveSpeed 2 and smoothDeltaTime 0.02 give 0.04.
			float move_dir = this_fsm.cntl.attr.MoveSpeed * Time.smoothDeltaTime;
			if (this_fsm.cntl.left) //向左
			{
				// Facing left, cur_dist is negative and counts up to zero. For example, -1.0 with
				// a 0.04 step becomes -0.96; a step at least as long as what remains moves exactly
				// cur_dist and zeroes it.
				move_dir = -move_dir;
				if (Mathf.Abs(move_dir) >= Mathf.Abs(cur_dist))
				{
					move_dir = cur_dist;
					cur_dist = 0;
				}
				else
				{
					cur_dist += Mathf.Abs(move_dir);
				}
			}
			else //向右
			{
				// Facing right, cur_dist is positive and counts down, with the same clamp on the
				// final step.
				if (move_dir > cur_dist)
				{
					move_dir = cur_dist;
					cur_dist = 0;
				}
				else
				{
					cur_dist -= move_dir;
				}
			}
			
			Vector3 oldPos = this_fsm.cntl.cachedTransform.localPosition;
			Vector3 dest = this_fsm.cntl.cachedTransform.localPosition + new Vector3(move_dir, 0, 0);
			EdgeColliderInfo edge_info = SceneCore.instance.checkEdgeBoundColliderInfoByBounds(
				this_fsm.cntl.cachedTransform.parent.TransformPoint(dest),
				this_fsm.cntl.bounds.size);
			// The step has only an x component, so reverting x cancels the whole move for this
			// frame.
			if (edge_info != null)
			{
				dest.x = oldPos.x;
			}
			this_fsm.cntl.cachedTransform.localPosition = dest;
			this_fsm.cntl.modifyX();

			EdgeColliderInfo land_info = this_fsm.cntl.updateLand();
			// Except for these two monster ids, y is snapped to baseLandY, which the updateLand
			// call just above refreshed. The monster then falls if it stands 0.3 or more above the
			// hero on different land.
			if (((MonsterInfo)this_fsm.cntl.attr).monsterId != 304 && ((MonsterInfo)this_fsm.cntl.attr).monsterId != 203)
			{
				this_fsm.cntl.cachedTransform.localPosition = new Vector3(this_fsm.cntl.cachedTransform.localPosition.x, 
					this_fsm.cntl.baseLandY,
					this_fsm.cntl.cachedTransform.localPosition.z);
				float this_y = this_fsm.cntl.cachedTransform.localPosition.y - Game.heroController.cachedTransform.localPosition.y;
				EdgeColliderInfo hero_info = Game.heroController.updateLand();
				if (this_y >= 0.3f && land_info != hero_info)
				{
					this_fsm.change(MonsterAnimatorFSMFallState.STATE_NAME);
					return;
				}
			}

			// Arrival: stop the move animation and face the hero before choosing how to attack.
			if (cur_dist == 0)
			{
				this_fsm.cntl.animator.SetBool("move", false);
				this_fsm.cntl.turnTo(Game.heroController);
                
                if (((MonsterInfo)this_fsm.cntl.attr).moveType == 1) //如果是地面怪
                {
                    // The hero counts as grounded within 0.1 of its baseLandY.
                    if (Game.heroController.cachedTransform.localPosition.y - Game.heroController.baseLandY <= 0.1f) //hero在地面
                    {
                        // Positive when the hero is higher. Between 0.8 and 3.8 above, the board
                        // gets angle 88 and speed 16 and the jump state takes over; otherwise the
                        // monster attacks where it stands.
                        float hero_dist_to_self = Game.heroController.cachedTransform.localPosition.y - this_fsm.cntl.cachedTransform.localPosition.y;
                        if (hero_dist_to_self >= 0.8f && hero_dist_to_self <= 3.8f)
                        {
                            //反着进入跳跃攻击
                            this_fsm.board.add("float_angle", 88.0f);
                            this_fsm.board.add("float_speed", 16.0f);
                            this_fsm.cntl.animator_fsm.change(MonsterAnimatorFSMJumpState.STATE_NAME);
                            isRunning = false;
                        }
                        else
                        {
                            attack();
                            attacking = true;
                        }
                    }
                    else
                    {
                        attack();
                        attacking = true;
                    }
                }
                else
                {
					attack();
					attacking = true;
                }
			}
		}
		else
		{
			// Reached when no distance was set, for example when the target x equals the monster's
			// x. The state then ends after 1 s without attacking.
			Invoke("finish", 1f);
			isRunning = false;
		}
	}
	
	/// <summary>
	/// Non-ground movement: a straight line toward target_position, ending in an attack once
	/// cur_dist reaches zero or less.
	/// </summary>
	private void UpdateMoveType2()
	{
		if (cur_dist > 0)
		{
			// The direction is recomputed from the current position each frame, so every step aims
			// at the target again.
			Vector3 dir = (target_position - this_fsm.cntl.cachedTransform.localPosition).normalized;
			Vector3 realMove = dir * (float)this_fsm.cntl.attr.MoveSpeed * Time.smoothDeltaTime;

			// The step is subtracted before the edge check, so a step whose x is reverted still
			// counts toward arrival.
			cur_dist -= realMove.magnitude;
			
			Vector3 oldPos = this_fsm.cntl.cachedTransform.localPosition;
			Vector3 dest = this_fsm.cntl.cachedTransform.localPosition + realMove;
			EdgeColliderInfo edge_info = SceneCore.instance.checkEdgeBoundColliderInfoByBounds(
				this_fsm.cntl.cachedTransform.parent.TransformPoint(dest),
				this_fsm.cntl.bounds.size);
			// Only x is reverted, so the vertical part of the step still applies.
			if (edge_info != null)
			{
				dest.x = oldPos.x;
			}
			this_fsm.cntl.cachedTransform.localPosition = dest;
			this_fsm.cntl.modifyX();

			if (cur_dist <= 0)
			{
				this_fsm.cntl.animator.SetBool("move", false);
				this_fsm.cntl.turnTo(Game.heroController);
				attack();
				attacking = true;
			}
		}
		else
		{
			// Reached when cur_dist was zero or negative at the start of the frame.
			Invoke("finish", 1f);
			isRunning = false;
		}
	}
	
	// Update is called once per frame
	void Update()
	{
		if (!isRunning)
			return;

		if (attacking)
		{
			// The sequence has ended: clear bati and end the state after 0.2 s. Clearing isRunning
			// makes sure finish is scheduled only once.
			if (seq == null)
			{
				this_fsm.cntl.bati = false;
				
				Invoke("finish", 0.2f);
				isRunning = false;
			}
			
			return;
		}

		if (((MonsterInfo) this_fsm.cntl.attr).moveType == 1) //如果是地面怪
		{
			UpdateMoveType1();
		}
		else
		{
			UpdateMoveType2();
		}
	}

	private void finish()
	{
		// The owner of the board supplies this delegate and decides what follows the skill.
		this_fsm.board.get<onFinishCallback>("callback")();
	}

	/// <summary>
	/// Resets per-use flags and loads the skill, then faces the hero; at equal x the monster does
	/// not turn. Origin takes priority over X, and if both are empty nothing moves or schedules
	/// finish here.
	/// </summary>
	public override void enter(FSM fsm)
	{
		base.enter(fsm);

		attacking = false;
		seq = null;
		
		cur_dist = 0;
		skill_id = this_fsm.board.get<int>("skill");
		skill_data = SkillDataConfig.getInstance().findSkill(skill_id);
		
		//先转向
		if (this_fsm.cntl.transform.localPosition.x < Game.heroController.transform.localPosition.x) //monster在hero左
		{
			if (this_fsm.cntl.left) //向左
			{
				this_fsm.cntl.turn();
			}
		}
		else if(this_fsm.cntl.transform.localPosition.x > Game.heroController.transform.localPosition.x) //monster在hero右
		{
			if (!this_fsm.cntl.left) //向右
			{
				this_fsm.cntl.turn();
			}
		}

		// Origin and Range are comma lists parsed with the invariant culture, so "1.5" parses the
		// same in any locale. Each needs at least two entries because index 0 and 1 are read.
		if (!string.IsNullOrEmpty(skill_data.Origin)) //带范围的锁敌
		{
			string[] origin = skill_data.Origin.Split(',');
			string[] range = skill_data.Range.Split(',');

			orign_val = new float[origin.Length];
			for (int i = 0; i < origin.Length; i++)
			{
				orign_val[i] = float.Parse(origin[i], System.Globalization.CultureInfo.InvariantCulture);
			}

			size_val = new float[range.Length];
			for (int i = 0; i < range.Length; i++)
			{
				size_val[i] = float.Parse(range[i], System.Globalization.CultureInfo.InvariantCulture);
			}

			updateTargetInRange();
		}
		else if (!string.IsNullOrEmpty(skill_data.X)) //空中飞鸡锁敌
		{
			// X and Y use the same format, and their first two entries serve as Random.Range
			// bounds.
			string[] xs = skill_data.X.Split(',');
			string[] ys = skill_data.Y.Split(',');
			x_val = new float[xs.Length];
			for (int i = 0; i < xs.Length; i++)
			{
				x_val[i] = float.Parse(xs[i], System.Globalization.CultureInfo.InvariantCulture);
			}

			y_val = new float[ys.Length];
			for (int i = 0; i < ys.Length; i++)
			{
				y_val[i] = float.Parse(ys[i], System.Globalization.CultureInfo.InvariantCulture);
			}
			
			if (((MonsterInfo) this_fsm.cntl.attr).moveType == 1) //如果是地面怪
			{
				updateTarget();
			}
			else //其他怪
			{
				updateAirTarget();
			}
		}
	}

	/// <summary>
	/// If the hero is inside the hit box, the monster attacks at once. Otherwise it heads for the
	/// point one box-width left or right of the hero that is nearer to it, provided that point lies
	/// on the same land as the monster.
	/// </summary>
	private void updateTargetInRange()
	{
		Vector3 rangeCenter = this_fsm.cntl.cachedTransform.position;
		if (this_fsm.cntl.left)
		{
			// The origin's x offset is mirrored by facing; the box is built in world space while the
			// move target below is in local space.
			rangeCenter += new Vector3(-orign_val[0], orign_val[1], 0);
		}
		else
		{
			rangeCenter += new Vector3(orign_val[0], orign_val[1], 0);
		}
		
		// The box is built in world space around rangeCenter.
		Bounds bounds = new Bounds(rangeCenter, new Vector3(size_val[0], size_val[1], 0));
		if (bounds.Contains(Game.heroController.cachedTransform.position)) //hero在怪物攻击范围内
		{
			isRunning = true;
			attack();
			attacking = true;
		}
		else //不在范围内
		{
			Vector3 left_target = Game.heroController.cachedTransform.localPosition;
			left_target.x -= size_val[0];
			
			Vector3 right_target = Game.heroController.cachedTransform.localPosition;
			right_target.x += size_val[0];

			// Example: hero at x 5, width 2, monster at x 0. The left point is at 3 (distance 3)
			// and the right at 7 (distance 7), so the target is 3 and cur_dist is 3.
			if (Mathf.Abs(left_target.x - this_fsm.cntl.cachedTransform.localPosition.x) <=
			    Mathf.Abs(right_target.x - this_fsm.cntl.cachedTransform.localPosition.x))
			{
				target_position = left_target;
			}
			else
			{
				target_position = right_target;
			}
			
			if (target_position.x > this_fsm.cntl.cachedTransform.localPosition.x)
			{
				if (this_fsm.cntl.left)
				{
					this_fsm.cntl.turn();
				}
			}
			else
			{
				if (!this_fsm.cntl.left)
				{
					this_fsm.cntl.turn();
				}
			}
			
			// Ground monsters keep this signed x distance; the others replace it with a
			// straight-line length.
			cur_dist = target_position.x - this_fsm.cntl.cachedTransform.localPosition.x;
			if (((MonsterInfo) this_fsm.cntl.attr).moveType != 1)
			{
				cur_dist = Vector3.Distance(target_position, this_fsm.cntl.cachedTransform.localPosition);
			}
			
			float y;
			EdgeColliderInfo cur_land = this_fsm.cntl.updateLand();
			// The target point is converted to world space for the land check. The y output is not
			// used.
			EdgeColliderInfo target_land = BaseController.checkLandToGlobal(
				Game.heroController.cachedTransform.parent.TransformPoint(target_position), out y);
			// The target is on different land, so the state ends after 1 s without moving.
			if (cur_land != target_land)
			{
				Invoke("finish", 1f);
				isRunning = false;
			}
			else
			{
				this_fsm.cntl.animator.SetBool("move", true);
				isRunning = true;
			}
		}
	}
	
	/// <summary>
	/// Picks a random standoff point on the hero's nearer side and flies there. Both comparisons
	/// use the same left_target and right_target and so pick the same side; only the final y, which
	/// adds a random y_val offset to the hero's y, decides the height.
	/// </summary>
	private void updateAirTarget()
	{
		Vector3 left_target = Game.heroController.cachedTransform.localPosition;
		left_target.x -= Random.Range(x_val[0], x_val[1]);
		Vector3 right_target = Game.heroController.cachedTransform.localPosition;
		right_target.x += Random.Range(x_val[0], x_val[1]);

		if (Mathf.Abs(left_target.x - this_fsm.cntl.cachedTransform.localPosition.x) <=
		    Mathf.Abs(right_target.x - this_fsm.cntl.cachedTransform.localPosition.x))
		{
			target_position = left_target;
		}
		else
		{
			target_position = right_target;
		}
		
		//y值与hero于同一水平面
		target_position.y = Game.heroController.transform.localPosition.y;
		
		if (target_position.x > this_fsm.cntl.cachedTransform.localPosition.x)
		{
			if (this_fsm.cntl.left)
			{
				this_fsm.cntl.turn();
			}
		}
		else
		{
			if (!this_fsm.cntl.left)
			{
				this_fsm.cntl.turn();
			}
		}
		
		//判断能否从左边飞到该点
		if (Mathf.Abs(left_target.x - this_fsm.cntl.cachedTransform.localPosition.x) <=
		    Mathf.Abs(right_target.x - this_fsm.cntl.cachedTransform.localPosition.x))
		{
			target_position = left_target;
		}
		else
		{
			target_position = right_target;
		}

		//y值加上或者减去Y轴的随机值
		target_position.y = Game.heroController.transform.localPosition.y + Random.Range(y_val[0], y_val[1]);
		
		if (target_position.x > this_fsm.cntl.cachedTransform.localPosition.x)
		{
			if (this_fsm.cntl.left)
			{
				this_fsm.cntl.turn();
			}
		}
		else
		{
			if (!this_fsm.cntl.left)
			{
				this_fsm.cntl.turn();
			}
		}
		
		// Straight-line length, consumed by UpdateMoveType2. isRunning is set whatever the
		// terrain.
		cur_dist = Vector3.Distance(target_position, this_fsm.cntl.cachedTransform.localPosition);
		
		isRunning = true;
	}
	
	/// <summary>
	/// Ground targeting. A random standoff point on the nearer side is clamped to the ends of the
	/// monster's platform, or to ±half the scene width when there is no land. The hero's height and
	/// platform then decide whether to walk, hand over to MoveToTarget, or give up.
	/// </summary>
	private void updateTarget()
	{
		Vector3 left_target = Game.heroController.cachedTransform.localPosition;
		left_target.x -= Random.Range(x_val[0], x_val[1]);
		Vector3 right_target = Game.heroController.cachedTransform.localPosition;
		right_target.x += Random.Range(x_val[0], x_val[1]);

		EdgeColliderInfo land_info = this_fsm.cntl.updateLand();
		float min = -SceneCore.instance.data.width / 2f;
		float max = SceneCore.instance.data.width / 2f;
		if (land_info != null)
		{
			EdgeCollider2D edge = land_info.transform.GetComponent<EdgeCollider2D>();
			// The platform's bounds come from its EdgeCollider2D's first two points in world
			// space, ordered into min and max.
			Vector3 left = land_info.transform.TransformPoint(new Vector3(edge.points[0].x, edge.points[0].y, 0));
			Vector3 right = land_info.transform.TransformPoint(new Vector3(edge.points[1].x, edge.points[1].y, 0));
			min = left.x < right.x ? left.x : right.x;
			max = left.x > right.x ? left.x : right.x;
		}
		
		if (Mathf.Abs(left_target.x - this_fsm.cntl.cachedTransform.localPosition.x) <=
		    Mathf.Abs(right_target.x - this_fsm.cntl.cachedTransform.localPosition.x))
		{
			target_position = left_target;
			if (target_position.x < min)
				target_position.x = min;
		}
		else
		{
			target_position = right_target;
			if (target_position.x > max)
				target_position.x = max;
		}

		target_position.y = Game.heroController.transform.localPosition.y;

		float y;
		EdgeColliderInfo cur_land = Game.heroController.updateLand();

		// The hero stands on different land than the monster.
		if (land_info != cur_land) //目标和hero不在同一平台上
		{
			//hero在怪物腿下，直接使用move进入MoveToTarget
			if (Game.heroController.cachedTransform.localPosition.y <
			    this_fsm.cntl.cachedTransform.localPosition.y - 0.3f)
			{
				// The hero is more than 0.3 below the monster, so the MoveToTarget state takes
				// over. cur_dist is still set below, but Update ignores it because isRunning is
				// false.
				this_fsm.cntl.animator_fsm.change(MonsterAnimatorFSMMoveToTargetState.STATE_NAME);
				isRunning = false;
			}
			else
			{
				float deltaY = Game.heroController.cachedTransform.localPosition.y -
				               this_fsm.cntl.cachedTransform.localPosition.y;
				//目标判断是否比怪高
				if (deltaY >= 0.5f && deltaY <= 3.8f)
				{
					//怪调整自己的跳跃值，直接进攻
					target_position = new Vector3(Game.heroController.cachedTransform.localPosition.x,
						this_fsm.cntl.cachedTransform.localPosition.y, 
						this_fsm.cntl.cachedTransform.localPosition.z);
					
					this_fsm.cntl.animator.SetBool("move", true);
					isRunning = true;
				}
				else
				{
					//hero在半空中
					Invoke("finish", 1f);
					isRunning = false;
				}
			}
		}
		else
		{
			// Same land: a hero 0.5 to 3.8 above is targeted directly at its x; otherwise the
			// clamped standoff point is kept.
			float deltaY = Game.heroController.cachedTransform.localPosition.y -
			               this_fsm.cntl.cachedTransform.localPosition.y;
			//目标判断是否比怪高
			if (deltaY >= 0.5f && deltaY <= 3.8f)
			{
				//怪调整自己的跳跃值，直接进攻
				target_position = new Vector3(Game.heroController.cachedTransform.localPosition.x,
						this_fsm.cntl.cachedTransform.localPosition.y, 
					this_fsm.cntl.cachedTransform.localPosition.z);
				
				this_fsm.cntl.animator.SetBool("move", true);
				isRunning = true;
			}
			else
			{
				this_fsm.cntl.animator.SetBool("move", true);
				isRunning = true;
			}
		}

		if (target_position.x > this_fsm.cntl.cachedTransform.localPosition.x)
		{
			if (this_fsm.cntl.left)
			{
				this_fsm.cntl.turn();
			}
		}
		else
		{
			if (!this_fsm.cntl.left)
			{
				this_fsm.cntl.turn();
			}
		}
		
		// A signed x distance that UpdateMoveType1 counts down to zero.
		cur_dist = target_position.x - this_fsm.cntl.cachedTransform.localPosition.x;
	}
	
	public override void exit(FSM fsm)
	{
		base.exit(fsm);

		// Steel body and a scheduled finish never outlive the skill state, even if it is left early.
		this_fsm.cntl.bati = false;
		CancelInvoke("finish");
	}
}
