/*
 * Plays the sound named by the "sound" parameter through SoundManager once, during init, then
 * removes itself from its element and destroys itself.
 */
using UnityEngine;

public class SpriteBaseSoundAction : BaseSpriteAction
{
    public string sound = string.Empty;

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
        
        sound = (string)dictParams ["sound"];

        SoundManager.getInstance().play(sound, false, false, false, 1f, false);
        
        elem_handler.removeAction (this);
        Destroy (this);
        return true;
    }
}
