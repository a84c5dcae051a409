/*
 * Walks the monster toward the end of the ground edge it stands on, in the direction it faces, and
 * makes it jump when it cannot walk further. enter finds that end and stores its x in parent space
 * in target_x, which is static and so shared by every instance. Update steps toward it each frame
 * and checks the target, walls and ledges.
 */
using UnityEngine;

public class MonsterAnimatorFSMMoveToTargetState : AnimatorFSMState
{
    public static string STATE_NAME = "MoveToTarget", FLAG_NAME = "move";

	public static float target_x = 0f;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Step length is MoveSpeed times the frame time, negated when facing left.
        float step = this_fsm.cntl.attr.MoveSpeed * Time.smoothDeltaTime;


        if (this_fsm.cntl.left)
            step = -step;

		Vector3 old_pos = this_fsm.cntl.cachedTransform.localPosition;
        Vector3 new_pos = this_fsm.cntl.cachedTransform.localPosition + new Vector3(step, 0, 0);

		bool out_range = false;

        # region 越界判断
        if (this_fsm.cntl.left)
        {
            if (new_pos.x <= target_x)
            {
                new_pos.x = target_x;
				out_range = true;
            }
        }
        else
        {
            if (new_pos.x >= target_x)
            {
                new_pos.x = target_x;
				out_range = true;
            }
        }
        #endregion

		// A bound collider at the new spot keeps x where it was and counts as blocked.
		EdgeColliderInfo info = SceneCore.instance.checkEdgeBoundColliderInfoByBounds(
			                                           this_fsm.cntl.cachedTransform.parent.TransformPoint(new_pos), 
			                                           this_fsm.cntl.bounds.size);
		if (info != null)
		{
			new_pos.x = this_fsm.cntl.cachedTransform.localPosition.x;
			out_range = true;
		}
		
        this_fsm.cntl.cachedTransform.localPosition = new_pos;
        this_fsm.cntl.modifyX();

		float old_land_y = this_fsm.cntl.baseLandY;
        this_fsm.cntl.updateLand();

		// A ground drop of 0.6 or more, for example from 2.0 to 1.3, rolls back both position and
		// baseLandY, so the monster does not walk off a ledge. Smaller changes snap y to the new
		// ground.
		if ((old_land_y - this_fsm.cntl.baseLandY) >= 0.6f)
		{
			this_fsm.cntl.cachedTransform.localPosition = old_pos;
			this_fsm.cntl.baseLandY = old_land_y;
			out_range = true;
		}
		else
		{
			this_fsm.cntl.cachedTransform.localPosition = new Vector3(this_fsm.cntl.cachedTransform.localPosition.x, this_fsm.cntl.baseLandY, this_fsm.cntl.cachedTransform.localPosition.z);
		}


		// Any blocked case ends the walk with a jump at 75 degrees and speed 8, passed through the
		// board.
		if (out_range)
		{
			this_fsm.board.add<float>("float_angle", 75f);
			this_fsm.board.add<float>("float_speed", 8f);

			this_fsm.change(MonsterAnimatorFSMJumpState.STATE_NAME);
		}
    }

    public override void enter(FSM fsm)
    {
        base.enter(fsm);

		//获取一边的宽度
		EdgeColliderInfo colliderInfo = this_fsm.cntl.updateLand();
		// Only the first two points of the edge collider are read as its ends.
		EdgeCollider2D edge = colliderInfo.transform.GetComponent<EdgeCollider2D>();

		Vector3 first_pos = colliderInfo.transform.TransformPoint(new Vector3(edge.points[0].x, edge.points[0].y, 0));
		Vector3 second_pos = colliderInfo.transform.TransformPoint(new Vector3(edge.points[1].x, edge.points[1].y, 0));
		
		// left_x holds the smaller x, which is the left end used when facing left, and right_x
		// holds the right end.
		float left_x = first_pos.x < second_pos.x ? first_pos.x : second_pos.x;
		float right_x = first_pos.x > second_pos.x ? first_pos.x : second_pos.x;
		if (this_fsm.cntl.left)
		{
			target_x = left_x;
		}
		else
		{
			target_x = right_x;
		}

		// Only x is kept after the conversion to the parent's local space.
		Vector3 new_pos = new Vector3(target_x, 0, 0);
		new_pos = this_fsm.cntl.transform.parent.InverseTransformPoint(new_pos);

		target_x = new_pos.x;
        this_fsm.cntl.animator.SetBool(FLAG_NAME, true);
    }

    public override void exit(FSM fsm)
    {
        base.exit(fsm);

        this_fsm.cntl.animator.SetBool(FLAG_NAME, false);
    }
}
