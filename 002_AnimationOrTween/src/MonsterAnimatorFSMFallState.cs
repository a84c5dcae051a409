/*
 * Drops a monster straight down under gravity until it reaches land, then switches to the stand
 * state. Each frame processTranslate moves the monster by the current velocity and then lowers it
 * by _g·dt. The land height below is checked after that; at or below it, y snaps to the land, z
 * resets to 0 and updateLand runs before the change.
 */
using UnityEngine;

public class MonsterAnimatorFSMFallState : AnimatorFSMState
{
	public static new string STATE_NAME = "fall";
	public static string FLAG_NAME = "fall";

	// Use this for initialization
	void Start()
	{
		
	}

	private float jump_speed_y;

	private void processTranslate()
	{
		EdgeColliderInfo oldEdgeCollider = SceneCore.instance.checkEdgeBoundColliderInfoByBounds(
			this_fsm.cntl.cachedTransform.parent.TransformPoint(this_fsm.cntl.cachedTransform.localPosition),
			this_fsm.cntl.bounds.size);
		
		Vector3 dist = new Vector3(0, jump_speed_y, 0) * Time.smoothDeltaTime;
		Vector3 dest = this_fsm.cntl.cachedTransform.localPosition + dist;

		//地面边缘检测
		EdgeColliderInfo newEdgeCollider = SceneCore.instance.checkEdgeBoundColliderInfoByBounds(
			this_fsm.cntl.cachedTransform.parent.TransformPoint(dest),
			this_fsm.cntl.bounds.size);
		if (newEdgeCollider != null)
		{
			dest.x = this_fsm.cntl.cachedTransform.localPosition.x;
		}

		this_fsm.cntl.cachedTransform.localPosition = dest;

		this_fsm.cntl.modifyX();

		// Example: _g 28 and dt 0.02 add 0.56 of downward speed per frame.
		jump_speed_y -= _g * Time.smoothDeltaTime;
	}

	/// <summary>
	/// Replaced from config on every enter.
	/// </summary>
	public float _g = 28f;
	
	// Update is called once per frame
	void Update()
	{
		processTranslate();
		
		//落地判定
		float land_y;
		this_fsm.cntl.checkLandToLocal(this_fsm.cntl.cachedTransform.position, out land_y);
		if (this_fsm.cntl.cachedTransform.localPosition.y <= land_y)
		{
			this_fsm.cntl.cachedTransform.localPosition = new Vector3(this_fsm.cntl.cachedTransform.localPosition.x, land_y, 0);
            this_fsm.cntl.updateLand();

            this_fsm.change(MonsterAnimatorFSMStandState.STATE_NAME);
		}
	}

	public override void enter(FSM fsm)
	{
		base.enter(fsm);

		_g = ParamConfig.getInstance().getParamValue("MonsterFallGAcSpeed");

		// Vector3.down is (0,-1,0), so subtracting it raises the monster by 0.15 before the fall
		// starts.
		this_fsm.cntl.cachedTransform.localPosition -= Vector3.down * 0.15f;
		
		jump_speed_y = 0;
		this_fsm.cntl.animator.SetBool(FLAG_NAME, true);
	}

	public override void exit(FSM fsm)
	{
		base.exit(fsm);
		this_fsm.cntl.animator.SetBool(FLAG_NAME, false);
	}
}
