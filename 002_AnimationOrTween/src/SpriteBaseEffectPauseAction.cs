/*
 * Reads a time scale and a duration, both required floats, and hands them to the shared
 * PauseAction instance when canPrepare allows. It then removes and destroys itself inside the same
 * init call, so it does no work after init.
 */
using UnityEngine;

public class SpriteBaseEffectPauseAction : BaseSpriteAction
{
    public float pause_time_scale;
    public float pause_time_duration;

    // Use this for initialization
    void Start ()
    {
    }
    
    // Update is called once per frame
    void Update ()
    {
    }
    
    public override bool init()
    {
        base.init();

        pause_time_scale = (float)dictParams["pause_time_scale"];
        pause_time_duration = (float)dictParams["pause_time_duration"];
        
        if ( PauseAction.canPrepare() ) {
            PauseAction.prepare();
            PauseAction.instance.time = pause_time_duration;
            PauseAction.instance.scale = pause_time_scale;
            PauseAction.instance.enable();
        }
        
        elem_handler.removeAction (this);
        
        Destroy (this);
        return true;
    }
}
