/*
 * Makes a monster run from the hero until the board's "delay" expires. Every 0.5 s actionChangeDir
 * checks whether the hero is within 3 units in x; if so, it enables escape and turns the monster
 * away. Update then moves the monster along its facing each frame and stops at the scene's
 * half-width edges. A ground monster jumps when the ground ahead drops by more than 1 unit. exit
 * cancels both invokes.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class MonsterAnimatorFSMEscapeState : AnimatorFSMState
{
	public static new string STATE_NAME = "Escape";
	public static string FLAG_NAME = "move";

	/// <summary>
	/// Only actionChangeDir sets this true, and only reaching a scene edge clears it.
	/// </summary>
	protected bool need_escape = false;
	
	// Use this for initialization
	void Start()
	{
		
	}

	private void action()
	{
		// Works in world space, matching the ±width/2 scene limits.
		Vector3 target = this_fsm.cntl.cachedTransform.position;
		if (this_fsm.cntl.left)
		{
			target.x -= Time.deltaTime * this_fsm.cntl.attr.MoveSpeed;
		}
		else
		{
			target.x += Time.deltaTime * this_fsm.cntl.attr.MoveSpeed;
		}
		
		if (target.x <= -SceneCore.instance.data.width / 2f || target.x >= SceneCore.instance.data.width / 2f)
		{
			need_escape = false;
		}
		else
		{
			if (((MonsterInfo)this_fsm.cntl.attr).moveType == 1) //如果是地面怪
			{
				//先做一次尝试
				float y;
				// Probes the land height at the next position before committing to the move.
				EdgeColliderInfo info_next = this_fsm.cntl.checkLandToLocal(target, out y);
				//移动到峭壁或者空中边缘之后就直接跳
				if (y < this_fsm.cntl.cachedTransform.localPosition.y - 1.0f) 
				{
					// The board gets angle 80 and speed 6 for the jump state.
					this_fsm.board.add("float_angle", 80.0f);
					this_fsm.board.add("float_speed", 6.0f);
					this_fsm.cntl.animator_fsm.change(MonsterAnimatorFSMJumpState.STATE_NAME);
					return;
				}
				else 
				{
					this_fsm.cntl.cachedTransform.position = target;
					this_fsm.cntl.updateLand();
					// Ground monsters are snapped to the land height found by updateLand.
					this_fsm.cntl.cachedTransform.localPosition = new Vector3(this_fsm.cntl.cachedTransform.localPosition.x, 
						this_fsm.cntl.baseLandY,
						this_fsm.cntl.cachedTransform.localPosition.z);
				}
			}
			else
			{
				this_fsm.cntl.cachedTransform.position = target;
			}

			this_fsm.cntl.modifyX();

			//这里更新是否要保证怪物走在边缘之后和hero的位置正常
			this_fsm.cntl.updateLand();
		}
	}
	
	// Update is called once per frame
	void Update()
	{
		if (!need_escape)
			return;

		action();
	}
	
	private void actionChangeDir()
	{
		if (Game.hero != null)
		{
			float deltaX = Game.heroController.cachedTransform.position.x - this_fsm.cntl.cachedTransform.position.x;
			if (Mathf.Abs(deltaX) <= 3.0f)
			{
				if (!need_escape)
				{
					need_escape = true;
				}

				// The monster turns so that it faces away from the hero; at equal x it keeps its
				// facing.
				if (deltaX < 0)//hero在怪物左
				{
					if (this_fsm.cntl.left) //monster左
					{
						this_fsm.cntl.turn();
					}
				}
				else if(deltaX > 0)//hero在怪物右
				{
					if (!this_fsm.cntl.left) //monster右
					{
						this_fsm.cntl.turn();
					}
				}
			}
		}
	}
	
	private void finish()
	{
		this_fsm.board.get<onFinishCallback>("callback")();
	}
	
	public override void enter(FSM fsm)
	{
		base.enter(fsm);

		this_fsm.cntl.animator.SetBool(FLAG_NAME, true);
		
		// Called once at once so the monster can start escaping before the first repeat at 0.5 s.
		actionChangeDir();
		InvokeRepeating("actionChangeDir", 0.5f, 0.5f);
		Invoke("finish", this_fsm.board.get<float>("delay"));
	}

	public override void exit(FSM fsm)
	{
		base.exit(fsm);
		
		CancelInvoke("finish");
		CancelInvoke("actionChangeDir");
		this_fsm.cntl.animator.SetBool(FLAG_NAME, false);
	}
}
