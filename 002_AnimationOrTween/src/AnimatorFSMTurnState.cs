/*
 * Plays the turn animation while letting the character drift a little on the ground, then hands
 * over to the stand state. enter loads the bindings and tuning values, raises the ready_turn
 * animator flag and runs one Update at once. Update first gives processOperator a chance to leave
 * the state. It then moves along x with an accelerating speed and uses the same edge and land
 * checks as processTranslate. Finally it follows the animator through "turn" and "turn_finish" to
 * flip the facing once and finish.
 */
using UnityEngine;
using Schemas;

public class AnimatorFSMTurnState:AnimatorFSMState {

	public static string STATE_NAME = "turn";
	public static string TURN_FLAG_NAME = "ready_turn";
	/// <summary>
	/// has_turned becomes true once the animator is in "turn". has_turn_finish makes sure cntl.turn
	/// runs only once afterwards.
	/// </summary>
	protected bool has_turned;
	protected bool has_turn_finish;
	
	float _ac;
	float _moveSpeed;
	float _moveTopSpeed;

	void Start () {
	
	}
	
	void Update () {
		if (this.processOperator ()) {
			return;
		}
		float move_x = 0;
		// The stick moves the character only past ±0.5, and this move never changes its facing.
		if (RocketPad.getInstance ().axis.x < -0.5) {
			move_x = -_moveSpeed;
		}else if (RocketPad.getInstance ().axis.x > 0.5) {
			move_x = _moveSpeed;
		}

		EdgeColliderInfo cur_edge = SceneCore.instance.checkEdgeBoundColliderInfoByBounds (this_fsm.cntl.cachedTransform.parent.TransformPoint(this_fsm.cntl.cachedTransform.localPosition), this_fsm.cntl.bounds.size);
		
		Vector3 p = new Vector3 (move_x, 0, 0) * Time.smoothDeltaTime;
		Vector3 newpos = this_fsm.cntl.cachedTransform.localPosition;
		
		newpos += p;
		
		EdgeColliderInfo npos = SceneCore.instance.checkEdgeBoundColliderInfoByBounds(this_fsm.cntl.cachedTransform.parent.TransformPoint(newpos), this_fsm.cntl.bounds.size);
		if (npos == null) {
			this_fsm.cntl.cachedTransform.localPosition = newpos;
			this_fsm.cntl.modifyX ();
			EdgeColliderInfo landedge = this_fsm.cntl.updateLand();
			//如果没离开原来平面
			if (landedge == cur_edge) {
				this_fsm.cntl.cachedTransform.localPosition = new Vector3(this_fsm.cntl.cachedTransform.localPosition.x,this_fsm.cntl.baseLandY,this_fsm.cntl.cachedTransform.localPosition.z);
			}else if(cur_edge != landedge) {
				
				//落差小于0.2，跳跃处理一下
				if(Mathf.Abs(this_fsm.cntl.cachedTransform.localPosition.y - this_fsm.cntl.baseLandY) <= 0.2f)
				{
					this_fsm.cntl.cachedTransform.localPosition = new Vector3(this_fsm.cntl.cachedTransform.localPosition.x,this_fsm.cntl.baseLandY,this_fsm.cntl.cachedTransform.localPosition.z);
				}else //有落差，简单处理一下
				{
					this_fsm.change(AnimatorFSMFallState.STATE_NAME);
				}
			}
		}
		
		// The speed grows every frame even while the stick is neutral, capped at _moveTopSpeed.
		// For example, _ac 20 and dt 0.02 add 0.4 per frame.
		_moveSpeed += _ac * Time.smoothDeltaTime;
		if (_moveSpeed > _moveTopSpeed) {
			_moveSpeed = _moveTopSpeed;
		}
		
		AnimatorStateInfo	animStateInfo = this_fsm.cntl.animator.GetCurrentAnimatorStateInfo(0);
		// The ready_turn flag stays set until the animator reaches "turn" on layer 0, and is
		// cleared there.
		if(animStateInfo.IsName(this_fsm.cntl.animator.GetLayerName(0)+".turn") == true)
		{
			has_turned = true;
			this_fsm.cntl.animator.SetBool(TURN_FLAG_NAME,false);
		}
		else if(has_turned == true)
		{
			// On the first frame after leaving "turn", the controller's facing flips. Once the
			// animator is no longer in "turn_finish", the state ends.
			if(has_turn_finish == false)
			{
				has_turn_finish = true;
				this_fsm.cntl.turn();
			}
			else if(animStateInfo.IsName(this_fsm.cntl.animator.GetLayerName(0)+".turn_finish") == false)
			{
				this.finish();
			}
		}
	}

	public override void enter (FSM fsm)
	{
		base.enter (fsm);
		operate_status = OperatorConfigData.getInstance().getRockStatusByName(STATE_NAME);
		has_turned = false;
		has_turn_finish = false;
		
		_ac = ParamConfig.getInstance().getParamValue("MoveAcSpeed");
		
		_moveSpeed = 0;
		// Arriving at or above MoveToStopAtSpeed keeps some momentum by starting at MoveSpeed;
		// otherwise the drift starts from rest.
		if(Mathf.Abs(this_fsm.board.get<float>("speed")) >= ParamConfig.getInstance().getParamValue("MoveToStopAtSpeed")) {
			_moveSpeed = ParamConfig.getInstance().getParamValue("MoveSpeed");
		}
		
		_moveTopSpeed = ParamConfig.getInstance().getParamValue("MoveTopSpeed");

		this_fsm.cntl.animator.SetBool(TURN_FLAG_NAME,true);
		// Runs one frame of logic during enter, so input and animation are checked right away. Any
		// transition processOperator triggers therefore happens inside enter.
		Update ();
	}

	void finish(){
		this_fsm.change(AnimatorFSMStandState.STATE_NAME);
	}

	public override void exit (FSM fsm)
	{
		base.exit (fsm);
		// Leaves a zero speed on the board for the next state to see.
		this_fsm.board.add<float>("speed",0);

		this_fsm.cntl.animator.SetBool(TURN_FLAG_NAME,false);
	}
}
