/*
 * Plays a hit reaction. enter stops the AI, faces the hero, flashes the model and sets a
 * knock-back speed from the board's move_backward distance and duration. Each frame the monster
 * then slides by that speed until the duration runs out, and it goes to stand. If the hit lifts it
 * 0.5 units or more above the ground, it hands off to the float state instead.
 */
using UnityEngine;
public class MonsterAnimatorFSMHurtState : AnimatorFSMState
{
    public static string STATE_NAME = "hurt", FLAG_NAME = "hurt";
    protected float move_backward_duration = 0f, move_backward = 0f;


    protected float speed = 0;

    protected bool recording = false;

    // Use this for initialization
    void Start()
    {

    }


	private void action()
	{
		// Translate works in the monster's own axes, so the push follows its orientation.
		this_fsm.cntl.cachedTransform.Translate(speed * Time.deltaTime, 0, 0);

		AnimatorStateInfo info = this_fsm.cntl.animator.GetCurrentAnimatorStateInfo(0);

		// Clears the hurt bool once either hurt animation is playing, so the trigger is consumed.
		if (info.IsName(this_fsm.cntl.animator.GetLayerName(0) + "." + FLAG_NAME)
		    || info.IsName(this_fsm.cntl.animator.GetLayerName(0) + ".hurt_2"))
		{
			this_fsm.cntl.animator.SetBool(FLAG_NAME, false);
		}

		move_backward_duration -= Time.smoothDeltaTime;

		//高于0.5米 弹飞
		this_fsm.cntl.updateLand();
		if (this_fsm.cntl.cachedTransform.localPosition.y - this_fsm.cntl.baseLandY >= 0.5f)
		{
			// Writes launch values for the float state. Facing left uses 70 degrees, so cos is
			// positive and the push goes right; facing right uses 110, so it goes left. Either way
			// the push is away from the facing side.
			this_fsm.board.add<float>("float_speed", 3f);
			this_fsm.board.add<float>("float_g", 20f);
			

            
            if(this_fsm.cntl.left)
                this_fsm.board.add<float>("float_angle", 70f);
			else
                this_fsm.board.add<float>("float_angle", 110f);


            this_fsm.cntl.animator.SetBool("hurt", true);

			this_fsm.change(MonsterAnimatorFSMFloatState.STATE_NAME);
		}

		if (move_backward_duration <= 0f)
		{
			finish();
			return;
		}

		this_fsm.cntl.modifyX();
	}

    // Update is called once per frame
    void Update()
    {
		action();
    }

    void finish()
    {
        this_fsm.change(MonsterAnimatorFSMStandState.STATE_NAME);
    }

    public override void enter(FSM fsm)
    {
        base.enter(fsm);

		(this_fsm.cntl as MonsterController).ai.stop();

        this_fsm.cntl.animator.SetBool(FLAG_NAME, true);
        
        move_backward = this_fsm.board.get<float>("move_backward");
        move_backward_duration = this_fsm.board.get<float>("move_backward_duration");
		
		float deltaX = Game.heroController.cachedTransform.localPosition.x - this_fsm.cntl.cachedTransform.localPosition.x;
		
		if ((deltaX > 0f && this_fsm.cntl.left) || (deltaX < 0f && !this_fsm.cntl.left))
			this_fsm.cntl.turn();
		
		// Zero duration means an instant shove: the whole distance is applied now, and the state
		// is held 1.5 seconds with no slide.
		if (move_backward_duration == 0)
		{
			speed = 0;
			this_fsm.cntl.cachedTransform.Translate(move_backward, 0, 0);
			move_backward_duration = 1.5f;
		}
		else
		{
			// Otherwise the distance is spread over the duration; for example, 1.2 over 0.3
			// seconds gives 4 per second.
			speed = move_backward / move_backward_duration;
		}

		ToonColorFlash color_flash = this_fsm.cntl.gameObject.GetComponent<ToonColorFlash>();
		if (color_flash == null)
		{
			color_flash = this_fsm.cntl.gameObject.AddComponent<ToonColorFlash>();
		}
		color_flash.end_ticket = Time.time + 0.5f;

		canReEnter = false;
    }

    public override void reenter()
    {
        base.reenter();
		
		// A re-hit restarts the animator's playback from time 0 and raises the hurt bool again;
		// exit stops the playback.
		this_fsm.cntl.animator.StopRecording();
		this_fsm.cntl.animator.StartPlayback();
		this_fsm.cntl.animator.playbackTime = 0f;
		
        this_fsm.cntl.animator.SetBool(FLAG_NAME, true);

        recording = false;
    }

    public override void exit(FSM fsm)
    {
        base.exit(fsm);

		this_fsm.cntl.animator.StopPlayback();
        this_fsm.cntl.animator.SetBool(FLAG_NAME, false);
    }
}
