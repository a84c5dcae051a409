/*
 * Drives a character's animation states as a set of state components on the controller's
 * GameObject, built only when first needed. start records the controller. After that, change moves
 * between states by name. getState creates and caches a state component the first time its name is
 * asked for. change exits and disables the old state, then enables and enters the new one. The
 * current and previous names are kept as strings, with "" meaning none. stop destroys every state
 * component and resets the cache and names, so the next change begins from nothing.
 */
using UnityEngine;

public class AnimatorFSM : FSM {

    /// <summary>
    /// Owning controller. State components are added to and removed from its GameObject, so start
    /// must run before getState or change.
    /// </summary>
    public BaseController cntl;
    public string current_state_name = "";
    public string last_state_name = "";

    //为真则可以进行2段跳
    public bool hasDoubleJump = false;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Only stores the controller and enters no state, so callers follow it with change, as
    /// PlayerController.init does with the stand state.
    /// </summary>
    public virtual void start(BaseController cntl)
    {
        this.cntl = cntl;
    }

    /// <summary>
    /// Each known name maps to one state component type. It is added to the controller's object on
    /// first request and reused afterwards, so each state has at most one instance per FSM. A name
    /// that matches none of the branches adds nothing, so the lookup at the end finds no entry for
    /// it.
    /// </summary>
    public FSMState getState(string name)
    {
        if (!states.ContainsKey(name))
        {
            if (name == AnimatorFSMStandState.STATE_NAME)
            {
                states.Add(AnimatorFSMStandState.STATE_NAME, cntl.gameObject.AddComponent<AnimatorFSMStandState>());
            }
            else if (name == AnimatorFSMRunState.STATE_NAME)
            {
                states.Add(AnimatorFSMRunState.STATE_NAME, cntl.gameObject.AddComponent<AnimatorFSMRunState>());
            }
            else if (name == AnimatorFSMJumpState.STATE_NAME)
            {
                states.Add(AnimatorFSMJumpState.STATE_NAME, cntl.gameObject.AddComponent<AnimatorFSMJumpState>());
            }
            else if (name == AnimatorFSMFallState.STATE_NAME)
            {
                states.Add(AnimatorFSMFallState.STATE_NAME, cntl.gameObject.AddComponent<AnimatorFSMFallState>());
            }
            else if (name == AnimatorFSMTurnState.STATE_NAME)
            {
                states.Add(AnimatorFSMTurnState.STATE_NAME, cntl.gameObject.AddComponent<AnimatorFSMTurnState>());
            }
            else if (name == AnimatorFSMBlockState.STATE_NAME)
            {
                states.Add(AnimatorFSMBlockState.STATE_NAME, cntl.gameObject.AddComponent<AnimatorFSMBlockState>());
            }
            else if (name == AnimatorFSMHurtState.STATE_NAME)
            {
                states.Add(AnimatorFSMHurtState.STATE_NAME, cntl.gameObject.AddComponent<AnimatorFSMHurtState>());
            }
            else if (name == AnimatorFSMFloatState.STATE_NAME)
            {
                states.Add(AnimatorFSMFloatState.STATE_NAME, cntl.gameObject.AddComponent<AnimatorFSMFloatState>());
            }
            else if (name == AnimatorFSMDeadState.STATE_NAME)
            {
                states.Add(AnimatorFSMDeadState.STATE_NAME, cntl.gameObject.AddComponent<AnimatorFSMDeadState>());
            }
            else if (name == AnimatorFSMSquatState.STATE_NAME)
            {
                states.Add(AnimatorFSMSquatState.STATE_NAME, cntl.gameObject.AddComponent<AnimatorFSMSquatState>());
            }
            else if (name == AnimatorFSMRollState.STATE_NAME)
            {
                states.Add(AnimatorFSMRollState.STATE_NAME, cntl.gameObject.AddComponent<AnimatorFSMRollState>());
            }
            else if (name == AnimatorFSMFlyState.STATE_NAME)
            {
                states.Add(AnimatorFSMFlyState.STATE_NAME, cntl.gameObject.AddComponent<AnimatorFSMFlyState>());
            }
            else if (name == AnimatorFSMDoubleJumpState.STATE_NAME)
            {
                states.Add(AnimatorFSMDoubleJumpState.STATE_NAME, cntl.gameObject.AddComponent<AnimatorFSMDoubleJumpState>());
            }
            else if (name == AnimatorFSMFastFallState.STATE_NAME)
            {
                states.Add(AnimatorFSMFastFallState.STATE_NAME, cntl.gameObject.AddComponent<AnimatorFSMFastFallState>());
            }
            else if (name == AnimatorFSMSkillState.STATE_NAME)
            {
                states.Add(AnimatorFSMSkillState.STATE_NAME, cntl.gameObject.AddComponent<AnimatorFSMSkillState>());
            }
            else if (name == AnimatorFSMAirSkillState.STATE_NAME)
            {
                states.Add(AnimatorFSMAirSkillState.STATE_NAME, cntl.gameObject.AddComponent<AnimatorFSMAirSkillState>());
            }
            else if (name == AnimatorFSMLandState.STATE_NAME)
            {
                states.Add(AnimatorFSMLandState.STATE_NAME, cntl.gameObject.AddComponent<AnimatorFSMLandState>());
            }
            else if (name == AnimatorFSMPropState.STATE_NAME)
            {
                states.Add(AnimatorFSMPropState.STATE_NAME, cntl.gameObject.AddComponent<AnimatorFSMPropState>());
            }
            else if (name == AnimatorFSMAirPropState.STATE_NAME)
            {
                states.Add(AnimatorFSMAirPropState.STATE_NAME, cntl.gameObject.AddComponent<AnimatorFSMAirPropState>());
            }
        }
        return states[name];
    }

    public override void change(string name)
    {
        // A different name is a real transition, while the same name refreshes the state that is
        // already running.
        if (current_state_name != name)
        {
            //除了死亡状态，所有状态外切换，都进行双向约定
            if (currentState != null && name != AnimatorFSMDeadState.STATE_NAME && !currentState.canChangeTo(name))
            {
                // A refused transition returns before the names are touched, so current_state_name
                // and last_state_name still describe the running state.
                return;
            }

            // 保存状态
            last_state_name = current_state_name;
            // The names are updated before the old state's exit runs, so exit already sees the new
            // target in current_state_name.
            current_state_name = name;
            if (currentState != null)
			{
				// The old component is disabled only after its exit, so its own Unity updates
				// stop. The new one is enabled before enter, so it is live when enter starts its
				// work. On the very first change currentState is null, so only the second half
				// runs.
				currentState.exit(this);
				((AnimatorFSMState)currentState).enabled = false;
			}

            currentState = getState(name);
            ((AnimatorFSMState)currentState).enabled = true;
            currentState.enter(this);
        }
        else { //如果原地状态变化了，则刷新
            // Example: change(stand) while already in stand calls reenter on the stand component
            // if it allows that. Otherwise, if the state accepts a move to itself, exit and enter
            // restart it. If neither holds, nothing happens.
            currentState = getState(name);
            if ((currentState as AnimatorFSMState).canBeReEnter())
            {
                (currentState as AnimatorFSMState).reenter();
            }
            else if(currentState.canChangeTo(name)) {
                currentState.exit(this);
                currentState.enter(this);
            }
        }
    }

    public override void stop()
    {
        base.stop();
        // Every AnimatorFSMState on the object is destroyed, including any not held in states, and
        // DestroyImmediate removes them at once instead of at the end of the frame.
        AnimatorFSMState[] state_components = cntl.transform.GetComponents<AnimatorFSMState>();
        for (int i = 0; i < state_components.Length; ++i)
        {
            Object.DestroyImmediate(state_components[i]);
        }
        // With the cache empty and both names reset to "", the next change builds a new component
        // and is treated as a transition from no state, which is how PlayerController.revive uses
        // it.
        states.Clear();
        current_state_name = "";
        last_state_name = "";
    }
}
