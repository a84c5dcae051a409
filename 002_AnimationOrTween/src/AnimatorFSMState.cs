/*
 * Base class for the animation-driven character states, with shared helpers that subclasses call
 * each frame. processOperator and processRockerOperator read the configured key and stick bindings
 * in operate_status, compare them with RocketPad input, and on the first match ask this_fsm to
 * change to that entry's Trigger state. The processTranslate and processAir/Fly helpers move
 * this_fsm.cntl along x and y and refuse steps that land in an edge collider. The ground helpers
 * keep the character on baseLandY or switch to the fall state. this_fsm is only set in enter, so
 * every helper needs enter to have run first.
 */
using UnityEngine;
using Schemas;

public class AnimatorFSMState: FSMState
{
	/// <summary>
	/// Set in enter by casting the FSM argument; it is null if that FSM is not an AnimatorFSM.
	/// </summary>
	protected AnimatorFSM this_fsm;
	/// <summary>
	/// Static, so one hold timer is shared by every state instance and survives state changes
	/// unless something resets it. Zero means no stick hold is being timed.
	/// </summary>
	static protected float rocketStatusIdxStartTime = 0; //RocketStatusIdx 时间。	
	/// <summary>
	/// Input bindings for this state. Subclasses assign it, for example the turn state in its
	/// enter. processOperator treats null as no bindings.
	/// </summary>
	protected Schemas.OperateConfigStatus operate_status;
	/// <summary>
	/// Returned by canBeReEnter, which subclasses may override.
	/// </summary>
	public bool canReEnter;

	public override void enter (FSM fsm)
	{
		this_fsm = fsm as AnimatorFSM;
	}

	/// <summary>
	/// Both bounds are inclusive: with min 0.5 and max 1, a value of 0.5 or 1 passes, and 0.49
	/// fails.
	/// </summary>
	private bool isInRange(float val,float min,float max)
	{
		if (val < min) {
			return false;
		}
		if (val > max) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Returns true once a binding has been handled, so the caller can skip the rest of its frame.
	/// Key bindings are checked before stick bindings, and entries are checked in array order. The
	/// first match wins.
	/// </summary>
	protected bool processOperator()
	{
		// No binding is handled at all while either of these panel instances exists.
		if (NpcPanel.instance != null || operate_status == null || TalkPanel.instance != null) {
			return false;
		}
		if (operate_status.Key != null) {
			for (int i = 0; i < operate_status.Key.Length; ++i) {
				bool check_op = true;
				// A key entry with a Rocker_X range also needs the stick inside both its X and Y
				// ranges. Rocker_Y is parsed only when Rocker_X is non-empty.
				if (!string.IsNullOrEmpty(operate_status.Key [i].Rocker_X)) {
					float rkrx_min,rkrx_max,rkry_min,rkry_max;
					OperatorConfigData.fromRockerMinMax(operate_status.Key [i].Rocker_X,out rkrx_min,out rkrx_max);
					OperatorConfigData.fromRockerMinMax(operate_status.Key [i].Rocker_Y,out rkry_min,out rkry_max);
					check_op = isInRange(RocketPad.getInstance().axis.x,rkrx_min,rkrx_max)
						&& isInRange(RocketPad.getInstance().axis.y,rkry_min,rkry_max);
				}

				// Delay is given in milliseconds. 300 becomes 0.3 s; without it the window is 0.15
				// s.
				float delay = 0.15f;
				if(operate_status.Key[i].DelaySpecified)
				{
					delay = operate_status.Key [i].Delay / 1000.0f;
				}
				float last_down_time = RocketPad.getInstance().getLastKeyTime(operate_status.Key [i].Key);
				float now_down_time = RocketPad.getInstance().getKeyTime(operate_status.Key [i].Key);

				//down
				if (operate_status.Key [i].KeyStatus == "down") {
					if (last_down_time == 0 && now_down_time > 0 && check_op) {
						// The param is put on the board before the transition is requested, so it
						// is already there when change runs.
						this_fsm.board.add<string>("param",operate_status.Key [i].Param);
						this_fsm.change(operate_status.Key [i].Trigger);
						return true;
					}
				}
				//up
				else if (operate_status.Key [i].KeyStatus == "up") {	//抬起事件有设定延迟时间
					// The last key time must be positive, the current one zero, and the release
					// within delay of the last time. With delay 0.15 and a last time of 5.00, a
					// release at 5.10 fires and a release at 5.20 does not.
					if (last_down_time > 0 && Time.time - last_down_time <= delay && now_down_time == 0 && check_op) {
						this_fsm.board.add<string>("param",operate_status.Key [i].Param);
						this_fsm.change(operate_status.Key [i].Trigger);
						return true;
					}
				}
				//press
				else if (operate_status.Key [i].KeyStatus == "press") {	//按住事件有延迟生效时间
					if (last_down_time > 0 &&
						now_down_time > 0 &&
						Time.time - now_down_time >= delay &&check_op) {
						this_fsm.board.add<string>("param",operate_status.Key [i].Param);
						this_fsm.change(operate_status.Key [i].Trigger);
						return true;
					}
				} else if (operate_status.Key [i].KeyStatus == "release" && last_down_time == 0 && now_down_time == 0 && check_op) {
					this_fsm.board.add<string>("param",operate_status.Key [i].Param);
					this_fsm.change(operate_status.Key [i].Trigger);
					return true;
				}

			}
		}
		if (operate_status.Rocker != null) {
			for (int i = 0; i < operate_status.Rocker.Length; ++i) {
				float rkrx_min,rkrx_max,rkry_min,rkry_max;
				OperatorConfigData.fromRockerMinMax(operate_status.Rocker [i].Rocker_X,out rkrx_min,out rkrx_max);
				OperatorConfigData.fromRockerMinMax(operate_status.Rocker [i].Rocker_Y,out rkry_min,out rkry_max);
				// cur_check and last_check test the stick's current and previous axis against the
				// same box. Each transition below compares the two.
				bool cur_check = isInRange(RocketPad.getInstance().axis.x,rkrx_min,rkrx_max)
					&& isInRange(RocketPad.getInstance().axis.y,rkry_min,rkry_max);
				bool last_check = isInRange(RocketPad.getInstance().lastAxis.x,rkrx_min,rkrx_max)
					&& isInRange(RocketPad.getInstance().lastAxis.y,rkry_min,rkry_max);

				//如果不指定按下按起类型，则为按下事件
				if (string.IsNullOrEmpty(operate_status.Rocker [i].RockerStatus) || operate_status.Rocker [i].RockerStatus == "down") 
				{
					if (cur_check &&
					   !last_check) {
						// Entering the box clears the shared hold timer, so a later "press" or
						// "up" times from scratch.
						rocketStatusIdxStartTime = 0;
						this_fsm.change(operate_status.Rocker [i].Trigger);
						return true;
					}
				} else if (operate_status.Rocker [i].RockerStatus == "press") {
					if (cur_check && last_check) {
						// The first frame of a hold only stamps the start time and returns false.
						// The remaining stick entries are then not checked on that frame.
						if (rocketStatusIdxStartTime == 0) {
							rocketStatusIdxStartTime = Time.time;
							return false; //第一次进入这里，只起到状态初始化作用。
						}
						//如果上一帧下一帧的状态都一致，而且比较最后修改的时间，已经超过延迟时间，则是长按操作，转换状态。
						if(Time.time - rocketStatusIdxStartTime > operate_status.Rocker[i].Delay / 1000.0f) 
						{
							this_fsm.change(operate_status.Rocker [i].Trigger);
							return true;
						}
					} else if (cur_check) {
						// The stick has just entered the range: the hold starts over.
						rocketStatusIdxStartTime = 0;
					}
				} else if (operate_status.Rocker [i].RockerStatus == "up") {
					if (last_check &&
					    !cur_check) {
						//如果状态没有初始化过，则一定是不对的。
						if (rocketStatusIdxStartTime == 0 || Time.time - rocketStatusIdxStartTime < 0.2f) {
							this_fsm.change(operate_status.Rocker [i].Trigger);
							return true;
						}
						else
						{
							rocketStatusIdxStartTime = 0;
							// It still returns true, so the caller treats the input as consumed
							// even though no state change happens.
							return true; //超时当作按键失效。
						}
					}
				}

			}
		}
		return false;
	}

	/// <summary>
	/// Repeats the stick half of processOperator, except that "press" uses a fixed 0.2 s instead of
	/// the entry's Delay. It does not check for panels or a null operate_status, so operate_status
	/// must already be set.
	/// </summary>
	protected bool processRockerOperator()
	{
		if(operate_status.Rocker == null)
			return false;
		for(int i = 0;i < operate_status.Rocker.Length;++i)
		{
			float rkrx_min,rkrx_max,rkry_min,rkry_max;
			OperatorConfigData.fromRockerMinMax(operate_status.Rocker[i].Rocker_X,out rkrx_min,out rkrx_max);
			OperatorConfigData.fromRockerMinMax(operate_status.Rocker[i].Rocker_Y,out rkry_min,out rkry_max);
			bool cur_check = isInRange(RocketPad.getInstance().axis.x,rkrx_min,rkrx_max)
				&& isInRange(RocketPad.getInstance().axis.y,rkry_min,rkry_max);
			bool last_check = isInRange(RocketPad.getInstance().lastAxis.x,rkrx_min,rkrx_max)
				&& isInRange(RocketPad.getInstance().lastAxis.y,rkry_min,rkry_max);

			//如果不指定按下按起类型，则为按下事件
			if(string.IsNullOrEmpty(operate_status.Rocker[i].RockerStatus) || operate_status.Rocker[i].RockerStatus == "down")
			{
				if(cur_check  &&
				   !last_check)
				{
					rocketStatusIdxStartTime = 0;
					this_fsm.change(operate_status.Rocker[i].Trigger);
					return true;
				}
			}
			else if(operate_status.Rocker[i].RockerStatus == "press")
			{
				if(cur_check && last_check)
				{
					if(rocketStatusIdxStartTime == 0)
					{
						rocketStatusIdxStartTime = Time.time;
						return false;//第一次进入这里，只起到状态初始化作用。
					}
					//如果上一帧下一帧的状态都一致，而且比较最后修改的时间，已经超过200ms，则是长按操作，转换状态。
					if(Time.time - rocketStatusIdxStartTime > 0.2f)
					{
						this_fsm.change(operate_status.Rocker[i].Trigger);
						return true;
					}
				} 
				else if(cur_check)
				{
					rocketStatusIdxStartTime = 0;
				}
			}
			else if(operate_status.Rocker[i].RockerStatus == "up")
			{
				if(last_check && 
				   !cur_check)
				{
					//如果状态没有初始化过，则一定是不对的。
					if(rocketStatusIdxStartTime == 0 || Time.time - rocketStatusIdxStartTime < 0.2f)
					{
						this_fsm.change(operate_status.Rocker[i].Trigger);
						return true;
					}
					else
					{
						rocketStatusIdxStartTime = 0;
						return true;//超时当作按键失效。
					}
				}
			}

		}
		return false;
	}

	/// <summary>
	/// Moves along x by the stick. For example, axis.x 1, x_scale 1, MoveSpeed 3 and
	/// smoothDeltaTime 0.02 give a step of 0.06.
	/// </summary>
	protected void processTranslate(float x_scale){
		// Edge collider info at the current world position, used later to tell whether the step
		// left the current surface.
		EdgeColliderInfo cur_edge = SceneCore.instance.checkEdgeBoundColliderInfoByBounds (this_fsm.cntl.cachedTransform.parent.TransformPoint(this_fsm.cntl.cachedTransform.localPosition), this_fsm.cntl.bounds.size);
		Vector3 p = new Vector3(RocketPad.getInstance().axis.x * x_scale,0,0) * Time.smoothDeltaTime * this_fsm.cntl.attr.MoveSpeed;
		Vector3 newpos = this_fsm.cntl.cachedTransform.localPosition;
		
		//转身判定
		if (p.x < 0 && !this_fsm.cntl.left) {
			this_fsm.cntl.turn();
		}else if (p.x > 0 && this_fsm.cntl.left) {
			this_fsm.cntl.turn();
		}
		
		newpos += p;
		
		EdgeColliderInfo npos = SceneCore.instance.checkEdgeBoundColliderInfoByBounds (this_fsm.cntl.cachedTransform.parent.TransformPoint(newpos), this_fsm.cntl.bounds.size);
		// A null result means the new spot hits no edge collider, so the step is taken. Otherwise
		// the position is left unchanged.
		if (npos == null) {
			this_fsm.cntl.cachedTransform.localPosition = newpos;
			this_fsm.cntl.modifyX ();
			EdgeColliderInfo landedge = this_fsm.cntl.updateLand();
			//如果没离开原来平面
			if (landedge == cur_edge) {
				// On the same surface, y is snapped back to baseLandY.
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
	}

	/// <summary>
	/// Works like processTranslate, but the caller gives speed_x in units per second, and its sign
	/// alone decides facing.
	/// </summary>
	protected void processTranslateAtSpeed(float speed_x)
	{
		EdgeColliderInfo cur_edge = SceneCore.instance.checkEdgeBoundColliderInfoByBounds (this_fsm.cntl.cachedTransform.parent.TransformPoint(this_fsm.cntl.cachedTransform.localPosition), this_fsm.cntl.bounds.size);
		Vector3 p = new Vector3(speed_x,0,0) * Time.smoothDeltaTime;
		Vector3 newpos = this_fsm.cntl.cachedTransform.localPosition;

		//转身判定
		if (p.x < 0 && !this_fsm.cntl.left) {
			this_fsm.cntl.turn();
		}else if (p.x > 0 && this_fsm.cntl.left) {
			this_fsm.cntl.turn();
		}
	
		newpos += p;
		
		EdgeColliderInfo npos = SceneCore.instance.checkEdgeBoundColliderInfoByBounds (this_fsm.cntl.cachedTransform.parent.TransformPoint(newpos), this_fsm.cntl.bounds.size);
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
					// The character drops by 0.1 before the fall state starts.
					this_fsm.cntl.cachedTransform.localPosition -= new Vector3(0,0.1f,0);
					this_fsm.change(AnimatorFSMFallState.STATE_NAME);
				}
			}
		}
	}

	//处理空中位移。
	public float processAirTranslate(float jump_speed_x,float jump_speed_y,float max_jump_speed_x)
	{
		//转身判定
		EdgeColliderInfo cur_edge = SceneCore.instance.checkEdgeBoundColliderInfoByBounds (this_fsm.cntl.cachedTransform.parent.TransformPoint (this_fsm.cntl.cachedTransform.localPosition), this_fsm.cntl.bounds.size);
		if (RocketPad.getInstance().axis.x < 0 && !this_fsm.cntl.left) {
			this_fsm.cntl.turn();
		}else if (RocketPad.getInstance().axis.x > 0 && this_fsm.cntl.left) {
			this_fsm.cntl.turn();
		}

		//计算起跳速度。
		jump_speed_x += ParamConfig.getInstance().getParamValue("AirAcSpeed") * Time.smoothDeltaTime * (RocketPad.getInstance().axis.x);
		if (jump_speed_x < -max_jump_speed_x) {
			jump_speed_x = -max_jump_speed_x;
		} else if (jump_speed_x > max_jump_speed_x) {
			jump_speed_x = max_jump_speed_x;
		}
		
		//计算飞行速度，处理跳跃对xy坐标的友给速度。
		Vector3 fps = new Vector3 (jump_speed_x, jump_speed_y, 0) * Time.smoothDeltaTime;
		Vector3 newpos = this_fsm.cntl.cachedTransform.localPosition + fps;
		
		//判定是否同平面区域，如果不同，就不能走，填上s。
		EdgeColliderInfo nxtedge = SceneCore.instance.checkEdgeBoundColliderInfoByBounds(this_fsm.cntl.cachedTransform.parent.TransformPoint(newpos), this_fsm.cntl.bounds.size);
		
		// A blocked spot cancels only the x part of the step; y still changes.
		if (nxtedge != null) {
			newpos.x = this_fsm.cntl.cachedTransform.localPosition.x;
		}
		
		// updateLand runs before baseLandY is read for the floor clamp below.
		this_fsm.cntl.updateLand();
		
		// y never ends below baseLandY, so a downward speed stops at the floor.
		if(newpos.y < this_fsm.cntl.baseLandY)
		{
			newpos.y = this_fsm.cntl.baseLandY;
		}
		
		//跳转到Land
		this_fsm.cntl.cachedTransform.localPosition = newpos;
		
		this_fsm.cntl.modifyX ();

		// The caller must store the returned speed and pass it in next frame, because the
		// acceleration builds up through it.
		return jump_speed_x;
	}

	//处理空中位移。
	public float processAirTranslate5(float jump_speed_x,float jump_speed_y,float max_jump_speed_x)
	{
		EdgeColliderInfo cur_edge = SceneCore.instance.checkEdgeBoundColliderInfoByBounds (this_fsm.cntl.cachedTransform.parent.TransformPoint(this_fsm.cntl.cachedTransform.localPosition), this_fsm.cntl.bounds.size);
		
		//计算起跳速度。
		jump_speed_x += ParamConfig.getInstance().getParamValue("AirAcSpeed") * (this_fsm.cntl.left ? -Time.smoothDeltaTime: Time.smoothDeltaTime);
		if (jump_speed_x < -max_jump_speed_x) {
			jump_speed_x = -max_jump_speed_x;
		} else if (jump_speed_x > max_jump_speed_x) {
			jump_speed_x = max_jump_speed_x;
		}
		
		//计算飞行速度，处理跳跃对xy坐标的友给速度。
		Vector3 fps = new Vector3 (jump_speed_x, jump_speed_y, 0) * Time.smoothDeltaTime;
		Vector3 newpos = this_fsm.cntl.cachedTransform.localPosition + fps;
		
		//判定是否同平面区域，如果不同，就不能走，填上s。
		EdgeColliderInfo nxtedge = SceneCore.instance.checkEdgeBoundColliderInfoByBounds(this_fsm.cntl.cachedTransform.parent.TransformPoint(newpos), this_fsm.cntl.bounds.size);
		
		if (nxtedge != null) {
			newpos.x = this_fsm.cntl.cachedTransform.localPosition.x;
		}
		
		this_fsm.cntl.updateLand();
		
		if(newpos.y < this_fsm.cntl.baseLandY)
		{
			newpos.y = this_fsm.cntl.baseLandY;
		}
		
		//跳转到Land
		this_fsm.cntl.cachedTransform.localPosition = newpos;
		
		this_fsm.cntl.modifyX ();
		
		return jump_speed_x;
	}
	
	//处理空中飞行的移动
	public float processFlyTranslate(float jump_speed_x,float jump_speed_y,float max_jump_speed_x)
	{
		//转身判定
		EdgeColliderInfo cur_edge = SceneCore.instance.checkEdgeBoundColliderInfoByBounds (this_fsm.cntl.cachedTransform.parent.TransformPoint(this_fsm.cntl.cachedTransform.localPosition), this_fsm.cntl.bounds.size);
		if (RocketPad.getInstance().axis.x < 0 && !this_fsm.cntl.left) {
			this_fsm.cntl.turn();
		}else if (RocketPad.getInstance().axis.x > 0 && this_fsm.cntl.left) {
			this_fsm.cntl.turn();
		}
		
		//计算起跳速度。
		jump_speed_x += ParamConfig.getInstance().getParamValue("FlyAcSpeed") * Time.smoothDeltaTime * (RocketPad.getInstance().axis.x);
		if (jump_speed_x < -max_jump_speed_x) {
			jump_speed_x = -max_jump_speed_x;
		} else if (jump_speed_x > max_jump_speed_x) {
			jump_speed_x = max_jump_speed_x;
		}
		
		//计算飞行速度，处理跳跃对xy坐标的友给速度。
		Vector3 fps = new Vector3 (jump_speed_x, jump_speed_y, 0) * Time.smoothDeltaTime;
		Vector3 newpos = this_fsm.cntl.cachedTransform.localPosition + fps;
		
		//判定是否同平面区域，如果不同，就不能走，填上s。
		EdgeColliderInfo nxtedge = SceneCore.instance.checkEdgeBoundColliderInfoByBounds(this_fsm.cntl.cachedTransform.parent.TransformPoint(newpos), this_fsm.cntl.bounds.size);
		
		if (nxtedge != null) {
			newpos.x = this_fsm.cntl.cachedTransform.localPosition.x;
		}
		
		this_fsm.cntl.updateLand();
		
		if(newpos.y < this_fsm.cntl.baseLandY)
		{
			newpos.y = this_fsm.cntl.baseLandY;
		}
		
		//跳转到Land
		this_fsm.cntl.cachedTransform.localPosition = newpos;
		
		this_fsm.cntl.modifyX ();
		
		return jump_speed_x;
	}

	//下坠时走动。
	public float processAirTranslate2(float jump_speed_x,float jump_speed_y)
	{
		EdgeColliderInfo cur_edge = SceneCore.instance.checkEdgeBoundColliderInfoByBounds (this_fsm.cntl.cachedTransform.parent.TransformPoint(this_fsm.cntl.cachedTransform.localPosition), this_fsm.cntl.bounds.size);
		
		//计算飞行速度，处理跳跃对xy坐标的友给速度。
		Vector3 fps = new Vector3 (jump_speed_x, jump_speed_y, 0) * Time.smoothDeltaTime;
		Vector3 newpos = this_fsm.cntl.cachedTransform.localPosition + fps;
		
		//判定是否同平面区域，如果不同，就不能走，填上s。
		EdgeColliderInfo nxtedge = SceneCore.instance.checkEdgeBoundColliderInfoByBounds(this_fsm.cntl.cachedTransform.parent.TransformPoint(newpos), this_fsm.cntl.bounds.size);
		
		if (nxtedge != null) {
			newpos.x = this_fsm.cntl.cachedTransform.localPosition.x;
		}
		
		this_fsm.cntl.updateLand();
		
		if(newpos.y < this_fsm.cntl.baseLandY)
		{
			newpos.y = this_fsm.cntl.baseLandY;
		}
		
		//跳转到Land
		this_fsm.cntl.cachedTransform.localPosition = newpos;
		
		this_fsm.cntl.modifyX ();

		return jump_speed_x;
	}

	//处理空中飞行的移动
	public void processAirTranslate3(float jump_speed_y)
	{
		EdgeColliderInfo cur_edge = SceneCore.instance.checkEdgeBoundColliderInfoByBounds (this_fsm.cntl.cachedTransform.parent.TransformPoint(this_fsm.cntl.cachedTransform.localPosition), this_fsm.cntl.bounds.size);
		//计算飞行速度，处理跳跃对xy坐标的友给速度。
		Vector3 fps = new Vector3 (0, jump_speed_y, 0) * Time.smoothDeltaTime;
		Vector3 newpos = this_fsm.cntl.cachedTransform.localPosition + fps;
		
		//判定是否同平面区域，如果不同，就不能走，填上s。
		EdgeColliderInfo nxtedge = SceneCore.instance.checkEdgeBoundColliderInfoByBounds(this_fsm.cntl.cachedTransform.parent.TransformPoint(newpos), this_fsm.cntl.bounds.size);
		
		if (nxtedge != null) {
			newpos.x = this_fsm.cntl.cachedTransform.localPosition.x;
		}
		
		this_fsm.cntl.updateLand();
		
		if(newpos.y < this_fsm.cntl.baseLandY)
		{
			newpos.y = this_fsm.cntl.baseLandY;
		}
		
		//跳转到Land
		this_fsm.cntl.cachedTransform.localPosition = newpos;
		
		this_fsm.cntl.modifyX ();
	}
	
	//空中移动时，会受限于空中速度，以及可水平操作的最高速度
	public void processAirTranslate(float jump_speed_x,float jump_speed_y)
	{
		EdgeColliderInfo cur_edge = SceneCore.instance.checkEdgeBoundColliderInfoByBounds (this_fsm.cntl.cachedTransform.parent.TransformPoint(this_fsm.cntl.cachedTransform.localPosition), this_fsm.cntl.bounds.size);
		//转身判定
		if (RocketPad.getInstance().axis.x < 0 && !this_fsm.cntl.left) {
			this_fsm.cntl.turn();
		}else if (RocketPad.getInstance().axis.x > 0 && this_fsm.cntl.left) {
			this_fsm.cntl.turn();
		}
		
		//计算起跳速度。
		jump_speed_x += ParamConfig.getInstance().getParamValue("AirTurnAcSpeed") * Time.smoothDeltaTime * (RocketPad.getInstance().axis.x);
		
		//计算飞行速度，处理跳跃对xy坐标的友给速度。
		Vector3 fps = new Vector3 (jump_speed_x, jump_speed_y, 0) * Time.smoothDeltaTime;
		Vector3 newpos = this_fsm.cntl.cachedTransform.localPosition + fps;
		
		//判定是否同平面区域，如果不同，就不能走，填上s。
		EdgeColliderInfo nxtedge = SceneCore.instance.checkEdgeBoundColliderInfoByBounds(this_fsm.cntl.cachedTransform.parent.TransformPoint(newpos), this_fsm.cntl.bounds.size);
		
		if (nxtedge != null) {
			newpos.x = this_fsm.cntl.cachedTransform.localPosition.x;
		}
		
		this_fsm.cntl.updateLand();
		
		if(newpos.y < this_fsm.cntl.baseLandY)
		{
			newpos.y = this_fsm.cntl.baseLandY;
		}
		
		//跳转到Land
		this_fsm.cntl.cachedTransform.localPosition = newpos;
		
		this_fsm.cntl.modifyX ();

	}

	/// <summary>
	/// By default it returns the canReEnter field.
	/// </summary>
	virtual public bool canBeReEnter()
	{
		return canReEnter;
	}

	/// <summary>
	/// An empty hook that subclasses can override.
	/// </summary>
	virtual public void reenter()
	{

	}
}
