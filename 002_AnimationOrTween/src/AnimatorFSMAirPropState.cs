using UnityEngine;

public class AnimatorFSMAirPropState : AnimatorFSMState {

    public static string STATE_NAME = "air_prop";

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// An air prop does nothing of its own yet and passes straight to falling.
    /// </summary>
    public override void enter(FSM fsm)
    {
        base.enter(fsm);
        // propId is read from the board but not used.
        string propId = fsm.board.get<string>("param");
        this_fsm.change(AnimatorFSMFallState.STATE_NAME); 

    }

    public override void exit(FSM fsm)
    {
        base.exit(fsm);
    }
}
