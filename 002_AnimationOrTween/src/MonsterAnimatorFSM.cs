/*
 * Runs the monster's animator state machine, in which each state is a component added to the
 * controller's GameObject. getState creates a state's component the first time it is asked for and
 * caches it in states under its name. change exits and disables the old state, then enables and
 * enters the new one. It also records last_state_name, which MonsterAi reads to choose
 * stage-switch actions. start must store the controller before any state is requested, because
 * creating a state uses the controller's GameObject.
 */
using UnityEngine;

public class MonsterAnimatorFSM : AnimatorFSM
{
    
    void Start()
    {
    }

    void Update()
    {
       
    }

    public override void start(BaseController cntl)
    {
        this.cntl = cntl;
    }

    public FSMState getState(string name)
    {
        // Adds at most one component per state name; a name outside the listed states is returned
        // only if it is already in states.
        if (!this.states.ContainsKey(name))
        {
            //未初始化
            if (name == MonsterAnimatorFSMStandState.STATE_NAME)
            {
                this.states.Add(MonsterAnimatorFSMStandState.STATE_NAME, this.cntl.gameObject.AddComponent<MonsterAnimatorFSMStandState>());
            }
            else if (name == MonsterAnimatorFSMMoveToTargetState.STATE_NAME)
            {
                this.states.Add(MonsterAnimatorFSMMoveToTargetState.STATE_NAME, this.cntl.gameObject.AddComponent<MonsterAnimatorFSMMoveToTargetState>());
            }
            else if (name == MonsterAnimatorFSMAttackState.STATE_NAME)
            {
                this.states.Add(MonsterAnimatorFSMAttackState.STATE_NAME, this.cntl.gameObject.AddComponent<MonsterAnimatorFSMAttackState>());
            }
            else if (name == MonsterAnimatorFSMHurtState.STATE_NAME)
            {
                this.states.Add(MonsterAnimatorFSMHurtState.STATE_NAME, this.cntl.gameObject.AddComponent<MonsterAnimatorFSMHurtState>());
            }
            else if (name == MonsterAnimatorFSMDeadState.STATE_NAME)
            {
                this.states.Add(MonsterAnimatorFSMDeadState.STATE_NAME, this.cntl.gameObject.AddComponent<MonsterAnimatorFSMDeadState>());
            }
            else if (name == MonsterAnimatorFSMGotoState.STATE_NAME)
            {
                this.states.Add(MonsterAnimatorFSMGotoState.STATE_NAME, this.cntl.gameObject.AddComponent<MonsterAnimatorFSMGotoState>());
            }
            else if (name == MonsterAnimatorFSMEscapeState.STATE_NAME)
            {
                this.states.Add(MonsterAnimatorFSMEscapeState.STATE_NAME, this.cntl.gameObject.AddComponent<MonsterAnimatorFSMEscapeState>());
            }
            else if (name == MonsterAnimatorFSMFloatState.STATE_NAME)
            {
                this.states.Add(MonsterAnimatorFSMFloatState.STATE_NAME, this.cntl.gameObject.AddComponent<MonsterAnimatorFSMFloatState>());
            }
            else if (name == MonsterAnimatorFSMJumpState.STATE_NAME)
            {
                this.states.Add(MonsterAnimatorFSMJumpState.STATE_NAME, this.cntl.gameObject.AddComponent<MonsterAnimatorFSMJumpState>());
            }
            else if (name == MonsterAnimatorFSMFallState.STATE_NAME)
            {
                this.states.Add(MonsterAnimatorFSMFallState.STATE_NAME, this.cntl.gameObject.AddComponent<MonsterAnimatorFSMFallState>());
            } 
        }
        return this.states[name];
    }

    public override void change(string name)
    { 
        if (this.current_state_name != name)
        {
            // When switching to a different state, the previous name becomes last_state_name;
            // going from stand to hurt leaves last as stand and current as hurt.
            last_state_name = current_state_name;
            current_state_name = name;
            // The first change has no current state, so only the enter side runs.
            if (this.currentState != null)
            {
                 this.currentState.exit(this);
                 (this.currentState as AnimatorFSMState).enabled = false;
            }
            // The new state is enabled before enter, so its component is active when enter runs.
            this.currentState = this.getState(name);
            (this.currentState as AnimatorFSMState).enabled = true;
            this.currentState.enter(this);
        }
        else {
            // Asking for the current state again sets last_state_name to that same name, so a hurt
            // while already hurt leaves last_state_name as hurt.
            last_state_name = name; 
            this.currentState = this.getState(name);    
            // States that allow it handle the repeat themselves through reenter; the others get a
            // full exit followed by enter.
            if ((this.currentState as AnimatorFSMState).canBeReEnter())
                (this.currentState as AnimatorFSMState).reenter();
            else{
                this.currentState.exit(this);
                this.currentState.enter(this);
            }
        }
    }

 
}
