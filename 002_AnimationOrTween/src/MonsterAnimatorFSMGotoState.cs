/*
 * Moves a monster in a straight line toward a target taken from the board, at the controller's
 * MoveSpeed. The move ends by calling the board's callback once the computed travel time has
 * passed. Ground-bound monsters (moveType 1) keep to the land line and switch to jump when the
 * ground falls away.
 */
using UnityEngine;

public class MonsterAnimatorFSMGotoState : AnimatorFSMState
{
    public static string STATE_NAME = "GoTo", FLAG_NAME = "move";

	protected float target_x, target_y;
	protected float end_time;
	protected Vector3 speed = Vector3.zero;

    // Use this for initialization
    void Start()
    {

	}


	private void updateLand()
	{
		this_fsm.cntl.updateLand();
	}

	private void action()
	{
		// Arrival is judged by time, not by position.
		if (end_time <= Time.realtimeSinceStartup)
		{
			this_fsm.board.get<onFinishCallback>("callback")();
			return;
		}

		Vector3 pos = this_fsm.cntl.cachedTransform.localPosition;
		pos += (speed * Time.deltaTime);



		// moveType 1 sticks to the ground: land is the ground height at the new position, and
		// ground more than 1 unit below the current y switches to jump.
		if ((this_fsm.cntl.attr as MonsterInfo).moveType == 1)
		{
			float land = 0f;
			Vector3 newpos = this_fsm.cntl.cachedTransform.parent.TransformPoint(pos);
			this_fsm.cntl.checkLandToLocal(newpos, out land);

			if (land < (pos.y - 1.0f))
			{
				this_fsm.change(MonsterAnimatorFSMJumpState.STATE_NAME);
				return;
			}
			else
			{
				pos.y = (this_fsm.cntl.baseLandY);
				this_fsm.cntl.cachedTransform.localPosition = (pos);

				this_fsm.cntl.modifyX();

				this_fsm.cntl.updateLand();
			}
		}
		else
		{
			
			this_fsm.cntl.cachedTransform.localPosition = pos;

			this_fsm.cntl.modifyX();

			this_fsm.cntl.updateLand();
		}
	}

    // Update is called once per frame
    void Update()
	{
		action();
    }

    public override void enter(FSM fsm)
    {
        base.enter(fsm);

        this_fsm.cntl.animator.SetBool(FLAG_NAME, true);

		target_x = this_fsm.board.get<float>("x");
		target_y = this_fsm.board.get<float>("y");

		// For other move types, the board y is an offset above the hero's local y.
		if ((this_fsm.cntl.attr as MonsterInfo).moveType != 1)
		{
			target_y = Game.heroController.cachedTransform.localPosition.y + target_y;
		}

		Vector3 speed_dir = ((new Vector3(target_x, target_y, 0)) - this_fsm.cntl.cachedTransform.localPosition);
		speed = speed_dir.normalized * this_fsm.cntl.attr.MoveSpeed;

		// Travel time is distance over speed: 6 units at MoveSpeed 3 puts the end time 2 seconds
		// ahead.
		end_time = Time.realtimeSinceStartup + (speed_dir.magnitude / this_fsm.cntl.attr.MoveSpeed);

		if (target_x < this_fsm.cntl.cachedTransform.position.x && !this_fsm.cntl.left)
		{
			this_fsm.cntl.turn();
		}
		else if (target_x > this_fsm.cntl.cachedTransform.position.x && this_fsm.cntl.left)
		{
			this_fsm.cntl.turn();
		}
    }

    public override void exit(FSM fsm)
    {
        base.exit(fsm);

        this_fsm.cntl.animator.SetBool(FLAG_NAME, false);
    }
}
