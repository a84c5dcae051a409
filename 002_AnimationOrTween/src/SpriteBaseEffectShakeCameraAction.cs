/*
 * Passes the shake time and amount to the shared ShakeCamera instance when canPrepare allows and
 * shake_time is positive. It then removes and destroys itself within init. A shake_time of 0 or
 * less skips the shake but still ends the action.
 */
using UnityEngine;

public class SpriteBaseEffectShakeCameraAction : BaseSpriteAction
{
    public float shake_time;
    public float shake_amount;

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

        shake_time = (float)dictParams["shake_time"];
        shake_amount = (float)dictParams["shake_amount"];
        
        if ( ShakeCamera.canPrepare() && shake_time > 0 ) {
            ShakeCamera.prepare();
            ShakeCamera.instance.shakeTime = shake_time;
            ShakeCamera.instance.shakeAmount = shake_amount;
            ShakeCamera.instance.enable();
        }
        
        elem_handler.removeAction (this);
        
        Destroy (this);
        return true;
    }
}
