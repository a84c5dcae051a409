/*
 * Plays a chain of animations on one Animator layer, each entry with its own flag and time limit.
 * init splits comma-separated lists of flags, state names and times, sets the first flag and takes
 * the controller lock. Update waits for the layer to enter the current state, then moves to the
 * next entry when its time runs out or the layer leaves that state. After the last entry, the
 * action removes itself from its element, and OnDestroy clears the current flag, zeroes the layer
 * weight and releases the lock.
 */
using UnityEngine;

public class SpriteBaseActionLoopAnimationAction : BaseSpriteAction
{
    public int layerIndex;
    
    public string flagNames = string.Empty;
    public string animNames = string.Empty;
    public string loopTimes = string.Empty;

    protected string[] flagNameList;
    protected string[] animNameList;
    protected float[] loopTimeList;
    /// <summary>
    /// Index shared by the three parallel lists. It runs up to loopTimeList.Length - 1, so
    /// flagNames and animNames need at least as many entries as loopTimes.
    /// </summary>
    protected int index;
    
    protected string flagName = string.Empty;

    protected bool isPlayed;
    /// <summary>
    /// Time the current entry began. Set in init and in nextAnim, not when the state is entered.
    /// </summary>
    protected float start_time;

    protected BaseSpriteAction track_action;

    // Use this for initialization
    void Start ()
    {
    }

    void OnDestroy ()
    {
        cntl.locked--;

        cntl.animator.SetBool (flagName, false);
        cntl.animator.SetLayerWeight (layerIndex, 0f);
    }

    /// <summary>
    /// Clears the previous flag, sets the next one unless its entry is empty, and restarts the
    /// clock. isPlayed is reset, so the new state must be entered before its time or its leaving
    /// counts.
    /// </summary>
    void nextAnim ()
    {
        index++;
        
        if (!string.IsNullOrEmpty (flagName))
        {
            cntl.animator.SetBool (flagName, false);
        }

        if (!string.IsNullOrEmpty (flagNameList[index]))
        {
            cntl.animator.SetBool (flagNameList[index], true);
        }

        flagName = flagNameList[index];
        
        start_time = Time.time;
        
        isPlayed = false;
    }
    
    // Update is called once per frame
    void Update ()
    {
        if (cntl.animator.GetCurrentAnimatorStateInfo (layerIndex).IsName (cntl.animator.GetLayerName (layerIndex) + "." + animNameList[index]))
        {
            cntl.animator.SetLayerWeight (layerIndex, 1f);
            
            if (!isPlayed)
            {
                isPlayed = true;

                // Only the first entry starts the element's clock and spawns the track. Later
                // entries run inside the same element.
                if (index == 0)
                {
                    elem_handler.start_time = Time.time;
                    elem_handler.isUpdate = true;
                    
                    track_action = elem_handler.createTrack ();
                }
            }
            else
            {
                // A time of 0 or less means no limit. With times "1.5,0", the first entry moves on
                // after 1.5 s and the last runs until the layer leaves its state.
                if ( loopTimeList[index] > 0 && Time.time - start_time >= loopTimeList[index] )
                {
                    if (index < loopTimeList.Length - 1)
                    {
                        nextAnim ();
                    }
                    else
                    {
                        elem_handler.removeAction (this);
                        Destroy (this);
                        isPlayed = false;
                    }
                }
            }
        }
        else
        {
            // Leaving the state after it has played also advances the chain, so a clip that ends
            // on its own moves on without needing a time.
            if ( isPlayed ) {
                if (index < loopTimeList.Length - 1)
                {
                    nextAnim ();
                }
                else
                {
                    elem_handler.removeAction (this);
                    Destroy (this);
                    isPlayed = false;
                }
            }
        }
    }
    
    public override bool init()
    {
        base.init();

        layerIndex = (int)dictParams ["layerIndex"];
        
        flagNames = (string)dictParams ["flagNames"];
        animNames = (string)dictParams ["animNames"];
        loopTimes = (string)dictParams ["loopTimes"];
        
        // Lists are split on ','. Times are parsed with the invariant culture, and a non-number
        // throws FormatException.
        flagNameList = flagNames.Split (","[0]);
        animNameList = animNames.Split (","[0]);
        string[] strs = loopTimes.Split (","[0]);
        loopTimeList = new float[strs.Length];

        for (int a = 0; a < strs.Length; ++a)
        {
            loopTimeList[a] = System.Single.Parse (strs[a], System.Globalization.CultureInfo.InvariantCulture);
        }

        elem_handler.model = cntl.gameObject;
        elem_handler.isUpdate = false;

        cntl.animator.SetLayerWeight (layerIndex, 1f);
        cntl.animator.SetBool (flagNameList[0], true);

        flagName = flagNameList[0];

        cntl.locked++;
        
        start_time = Time.time;

        return true;
    }
}
