/*
 * Gives an element an empty GameObject as its model, spawns the element's track on it, and ends
 * either after delay seconds or immediately.
 */
using UnityEngine;

public class SpriteBaseActionNullAction : BaseSpriteAction
{
    protected GameObject model;
    public float delay;

    // Use this for initialization
    void Start ()
    {
    }
    
    void OnDestroy()
    {        
    }

    void finish ()
    {   
        elem_handler.removeAction (this);
        Destroy (this);
    }
    
    // Update is called once per frame
    void Update ()
    {
    }

    public override bool init()
    {
        base.init();

        model = new GameObject ("NullAction");
        
        if ( dictParams.ContainsKey("delay") ) {
            delay = (float)dictParams ["delay"];
        }
        
        elem_handler.model = model;
        elem_handler.createTrack();

        // Invoke finds finish by its name, so renaming that method breaks the delayed path. The
        // immediate path also attaches a DelayDestroyWaitForTrackFinish to the empty object.
        if (delay > 0)
        {
            Invoke ("finish", delay);
        }
        else
        {
            finish ();
            DelayDestroyWaitForTrackFinish delayDestroy = model.AddComponent< DelayDestroyWaitForTrackFinish >();
            delayDestroy.elem = elem_handler;
        }
        
        return true;
    }
}
