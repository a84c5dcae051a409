/*
 * Idle state entered after other states. It sends a monster with no HP left to the dead state;
 * otherwise it restarts the AI, either at once or after the board's delay, and turns to face the
 * hero.
 */
using UnityEngine;
using System.Collections;

public class MonsterAnimatorFSMStandState : AnimatorFSMState
{
    public static string STATE_NAME = "ready";

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator actionFloatToStand()
    {

        this_fsm.cntl.animator.SetBool("climb", true);

        yield return new WaitForSeconds(1f);

        this_fsm.cntl.animator.SetBool("climb", false);

        (this_fsm.cntl as MonsterController).ai.start();
    }

    void finish_ation()
    {
        // If the callback is missing, nothing happens.
        onFinishCallback ai_fsm_switch = this_fsm.board.get<onFinishCallback>("callback");

        if (ai_fsm_switch != null)
        {
            ai_fsm_switch();
        }
    }


    public override void enter(FSM fsm)
    {
        base.enter(fsm);

		if (this_fsm.cntl.attr != null && this_fsm.cntl.attr.CurHp <= 0)
		{
			this_fsm.change(MonsterAnimatorFSMDeadState.STATE_NAME);
			return;
		}

		// Coming from a state named as in AnimatorFSMFloatState or AnimatorFSMHurtState, the AI
		// restarts immediately. Any other previous state waits the board's delay seconds and then
		// runs the board callback.
		if (this_fsm.last_state_name == AnimatorFSMFloatState.STATE_NAME)
        {
			(this_fsm.cntl as MonsterController).ai.start();
        }
		else if (this_fsm.last_state_name == AnimatorFSMHurtState.STATE_NAME)
		{
			(this_fsm.cntl as MonsterController).ai.start();
		}
        else
        {
            Invoke("finish_ation", this_fsm.board.get<float>("delay"));

        }
		
        this_fsm.cntl.turnTo(Game.heroController);
        this_fsm.cntl.canBeFloatUped = true;
    }

    public override void exit(FSM fsm)
    {
        base.exit(fsm);
    }
}
