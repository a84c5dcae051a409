/*
 * Block pose. On entry it raises animator layer 3 with the "block" flag and records the current
 * position. Update shakes the character along x, between -0.1 and +0.1 around that spot, while the
 * static shake_end_ticket is still ahead of real time. When that time passes it resets and
 * restores the recorded position. Because the shake fields are static, setting shake_end_ticket
 * from anywhere starts a shake, and the direction persists between uses.
 */
using UnityEngine;

public class AnimatorFSMBlockState : AnimatorFSMState
{

	public static string STATE_NAME = "block";
    public static string FLAG_NAME = "block";
	public static float shake_end_ticket = 0;
    public static float shake_speed_x = 3.0f;

    /// <summary>
    /// Accumulated x offset from the recorded position, kept within [-0.1, 0.1].
    /// </summary>
    protected float current_det = 0;
    protected Vector3 current_position = Vector3.zero;

    // Use this for initialization
    void Start()
	{
        canReEnter = true;
    }
	
	// Update is called once per frame
	void Update ()
	{
        // A frame consumed by operator input skips the shake entirely.
        if (processOperator())
        {
            return;
        }
		if (shake_end_ticket > 0) {
			if (Time.realtimeSinceStartup < shake_end_ticket)
			{
				if (shake_speed_x > 0) {
					float det = shake_speed_x * Time.smoothDeltaTime;
					// Clamps the step at the edge. With current_det 0.08 and det 0.05, det becomes
					// 0.02 and the direction then flips.
					if (current_det + det > 0.1f) {
						det = 0.1f - current_det;
					}
					current_det += det;
					transform.localPosition += new Vector3(det,0,0);
					if (current_det >= 0.1f) {
						shake_speed_x = -Mathf.Abs (shake_speed_x);
					}
				}else if (shake_speed_x < 0) {
					float det = shake_speed_x * Time.smoothDeltaTime;
					if (current_det + det < -0.1f) {
						det = -0.1f - current_det;
					}
					current_det += det;
					transform.localPosition += new Vector3(det,0,0);
					if (current_det <= -0.1f) {
						shake_speed_x = Mathf.Abs (shake_speed_x);
					}
				}
			}else
			{
				// Shake over: the offset is cleared, the ticket is disarmed and the character
				// returns to the position saved on entry.
				current_det = 0;
				shake_end_ticket = 0;
				this_fsm.cntl.cachedTransform.localPosition = current_position;
			}
		}
    }

	public override void enter (FSM fsm)
	{
		base.enter (fsm);
        current_det = 0;
		operate_status = OperatorConfigData.getInstance ().getRockStatusByName (STATE_NAME);
        this_fsm.cntl.animator.SetLayerWeight(3, 1);
        this_fsm.cntl.animator.SetBool(FLAG_NAME, true);
        current_position = this_fsm.cntl.cachedTransform.localPosition;
    }
	
	public override void exit (FSM fsm)
	{
		base.exit (fsm);
        this_fsm.cntl.animator.SetLayerWeight(3, 0);
        this_fsm.cntl.animator.SetBool(FLAG_NAME, false);
    }


}
