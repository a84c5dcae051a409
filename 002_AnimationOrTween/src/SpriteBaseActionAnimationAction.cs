/*
 * Drives one Animator layer for a sprite element. init reads the layer, flag and animation names,
 * raises the controller's lock count, sets the layer to full weight and, if asked, sets the start
 * flag, then runs Update once. Each frame, Update reads the layer's current state to spawn the
 * element's track once, to open and close the manual sequence's input window and can_destroy, to
 * apply per-animation speeds, and to clear the flag when the clip ends. The action removes itself
 * from elem_handler and destroys itself when the layer reaches "fall", the named fall animation,
 * or the state named State.
 */
using UnityEngine;
using System.Collections.Generic;
using Schemas;

public class SpriteBaseActionAnimationAction : BaseSpriteAction
{
    public int layerIndex;

    public string flagName = string.Empty;
    public string flagName2 = string.Empty;
    public string animName = string.Empty;
    public string fallAnimName = string.Empty;
    public bool needSetFlag;

    /// <summary>
    /// Set on the first frame the layer is in animName. Later frames use it to know that the clip
    /// has already started.
    /// </summary>
    protected bool isPlayed;
    protected BaseSpriteAction track_action;
    
    /// <summary>
    /// Becomes true on the first frame the layer is outside its "State" state, and stays true. The
    /// ending paths wait for it, so an action that starts while the layer is still in State is not
    /// torn down at once.
    /// </summary>
    protected bool isLeaveState;
    protected bool isInFallState;

    public string trackStartAtAnimName = string.Empty;
    public bool destroyWhenTrackFinish;
    /// <summary>
    /// Makes sure createTrack runs at most once for this action.
    /// </summary>
    protected bool isCreateTracked;

    protected bool is_left;

    public string canDestroyAtAnimName = string.Empty;
    public float canDestroyAtAnimTime;

    public string animSpeedList = string.Empty;
    /// <summary>
    /// Filled by init from animSpeedList. For example, "attack=1.5;hit=0.8" maps attack to 1.5 and
    /// hit to 0.8. A name with no entry plays at speed 1.
    /// </summary>
    protected Dictionary<string, float> animSpeedMap = new Dictionary<string, float>();

    // Use this for initialization
    void Start ()
    {
    }
    
    /// <summary>
    /// This undoes what init did: the flag and layer weight only when needSetFlag is true, the
    /// lock that init takes in any case.
    /// </summary>
    void OnDestroy ()
    {
        if (needSetFlag)
        {            
            if (cntl.animator == null) return;

            cntl.animator.SetBool (flagName, false);
            cntl.animator.SetLayerWeight (layerIndex, 0f);
        }

        cntl.locked--;
    }

    void unlock()
    {
    }

    // Update is called once per frame
    void Update ()
    {
        AnimatorStateInfo stateInfo = cntl.animator.GetCurrentAnimatorStateInfo (layerIndex);

        // Animator state names are qualified as "LayerName.StateName". This line tests for the
        // state literally named State.
        bool isState = stateInfo.IsName (cntl.animator.GetLayerName (layerIndex) + ".State");

        if (!isLeaveState && !isState)
        {
            isLeaveState = true;
        }

        // Track creation waits for trackStartAtAnimName when it is set, and otherwise for
        // animName.
        string animStartAtAnimName = string.IsNullOrEmpty(trackStartAtAnimName) ? animName : trackStartAtAnimName;

        if (stateInfo.IsName (cntl.animator.GetLayerName (layerIndex) + "." + animStartAtAnimName) && !isCreateTracked)
        {
            track_action = elem_handler.createTrack ();
            isCreateTracked = true;
        }
        
        if (stateInfo.IsName (cntl.animator.GetLayerName (layerIndex) + "." + canDestroyAtAnimName))
        {
            elem_handler.seq.manual_seq.can_destroy = true;
        }

        // After the clip has played, entering "fall" gives weight back to layer 2, resumes the
        // element's atom spawning and ends this action straight away.
        if (isPlayed && stateInfo.IsName (cntl.animator.GetLayerName (layerIndex) + ".fall"))
        {
            unlock ();
            cntl.animator.SetLayerWeight (2, 1f);
            elem_handler.isUpdate = true;
            elem_handler.removeAction (this);
            Destroy (this);
            return;
        }

        // Layer 2 is muted while this action runs, but only when the Animator has more than two
        // layers. The action's own layer is forced to full weight every frame.
        if ( cntl.animator.layerCount > 2 ) {
            cntl.animator.SetLayerWeight (2, 0f);
        }
        cntl.animator.SetLayerWeight (layerIndex, 1f);

        // Once the flag is cleared after leaving State, the action waits for the layer to return
        // to State and then ends. The return skips the rest of the frame until that happens.
        if (isLeaveState && cntl.animator.GetBool(flagName) == false)
        {
            if (isState)
            {
                unlock ();
                elem_handler.removeAction (this);
                Destroy (this);
            }

            return;
        }
        

        if (stateInfo.IsName (cntl.animator.GetLayerName (layerIndex) + "." + animName))
        {
            if ( animSpeedMap.ContainsKey(animName) ) {
                cntl.animator.speed = animSpeedMap[animName];
            } else {
                cntl.animator.speed = 1;
            }

            // 设置帧内可移动
            if ( !string.IsNullOrEmpty(flagName2) && cntl.animator.GetBool(flagName2) == false ) {
                cntl.animator.SetBool(flagName2, true);
            }
            
            if ( elem_handler.seq.manual_seq != null ) {
                // The next-input window opens only in the middle of the clip. A normalizedTime of
                // 0.05 or 0.95 closes it, and 0.5 opens it. normalizedTime also counts completed
                // loops, so 1.2 closes it too.
                if ( stateInfo.normalizedTime < 0.1f || stateInfo.normalizedTime > 0.9f ) {
                    elem_handler.seq.manual_seq.disableUseNext = true;
                } else {
                    elem_handler.seq.manual_seq.disableUseNext = false;
                }

                // A value of 0 or less turns this off. For example, 0.7 marks the sequence as
                // destroyable from 70% of the clip onward.
                if ( canDestroyAtAnimTime > 0 ) {
                    if ( stateInfo.normalizedTime >= canDestroyAtAnimTime ) {
                        elem_handler.seq.manual_seq.can_destroy = true;
                    }
                }
            }
            
            // With destroyWhenTrackFinish set, the flag is cleared once track_action compares
            // equal to null. That happens when createTrack returned null or when the track
            // component has since been destroyed.
            if (isPlayed && destroyWhenTrackFinish && track_action == null)
            {
                cntl.animator.SetBool (flagName, false);
            }
            else
            {
                cntl.animator.SetLayerWeight (layerIndex, 1f);
                
                // On the first frame in animName, the element's start time is recorded and the
                // atom spawning that init paused is resumed.
                if (!isPlayed)
                {
                    isPlayed = true;
                    elem_handler.start_time = Time.time;
                    elem_handler.isUpdate = true;
                }
            }
        }
        else
        {
            cntl.animator.speed = 1;
            // With destroyWhenTrackFinish set, only the flag is cleared here. The ending itself
            // comes from the flag-and-State check on later frames.
            if (isPlayed && destroyWhenTrackFinish)
            {
                cntl.animator.SetBool (flagName, false);
            }
            else if (isPlayed)
            {
                // The clip has ended. Clear the flag, reopen input and allow the manual sequence
                // to be destroyed.
                cntl.animator.SetBool (flagName, false);
                
                if ( elem_handler.seq.manual_seq != null ) {
                    elem_handler.seq.manual_seq.disableUseNext = false;
                    elem_handler.seq.manual_seq.can_destroy = true;
                }

                // If a fall animation is named, the action lives until the layer enters it.
                // Otherwise it ends now.
                if (!string.IsNullOrEmpty (fallAnimName))
                {
                    if (stateInfo.IsName (cntl.animator.GetLayerName (layerIndex) + "." + fallAnimName))
                    {
                        unlock ();
                        elem_handler.removeAction (this);
                        Destroy (this);
                        isPlayed = false;
                    }
                }
                else
                {
                    unlock ();
                    elem_handler.removeAction (this);
                    Destroy (this);
                    isPlayed = false;
                }
            }
            else if (cntl.locked > 0 && isLeaveState && isState)
            {         
                // This path runs when the clip never played but the layer left State and came back
                // while the controller is still locked. force_clear removes the whole element from
                // its sequence, not just this action.
                unlock ();
                elem_handler.removeAction (this, true);
                Destroy (this);
            }
        }
    }
    
    public override bool init()
    {
        base.init();

        // layerIndex, flagName, animName and needSetFlag are required. A missing key throws
        // KeyNotFoundException, and a value of the wrong type throws InvalidCastException. The
        // other keys keep their defaults when absent.
        layerIndex = (int)dictParams ["layerIndex"];

        flagName = (string)dictParams ["flagName"];
        if (dictParams.ContainsKey ("flagName2"))
        {
            flagName2 = (string)dictParams ["flagName2"];
        }
        animName = (string)dictParams ["animName"];
        
        needSetFlag = (bool)dictParams ["needSetFlag"];

        if (dictParams.ContainsKey ("trackStartAtAnimName"))
        {
            trackStartAtAnimName = (string)dictParams ["trackStartAtAnimName"];
        }

        if (dictParams.ContainsKey ("destroyWhenTrackFinish"))
        {
            destroyWhenTrackFinish = (bool)dictParams ["destroyWhenTrackFinish"];
        }

        if (dictParams.ContainsKey ("canDestroyAtAnimName"))
        {
            canDestroyAtAnimName = (string)dictParams ["canDestroyAtAnimName"];
        }

        if (dictParams.ContainsKey ("canDestroyAtAnimTime"))
        {
            canDestroyAtAnimTime = (float)dictParams ["canDestroyAtAnimTime"];
        }

        if (dictParams.ContainsKey ("fallAnimName"))
        {
            fallAnimName = (string)dictParams ["fallAnimName"];
        }

        if (dictParams.ContainsKey ("animSpeedList"))
        {
            animSpeedList = (string)dictParams ["animSpeedList"];
        }

        elem_handler.model = cntl.gameObject;
        // Pauses the element's atom spawning until Update first sees animName, or "fall" after
        // playing.
        elem_handler.isUpdate = false;
        is_left = cntl.left;
        
        // Every init raises locked by one, and OnDestroy lowers it by one, so the two must stay
        // paired.
        cntl.locked++;
        cntl.animator.SetLayerWeight (layerIndex, 1f);
        
        if (needSetFlag)
        {
            cntl.animator.SetBool (flagName, true);
        }
        
        if ( !string.IsNullOrEmpty(animSpeedList) ) {
            // Entries are separated by ';' and name from speed by '='. Speeds are parsed with the
            // invariant culture, so "1.5" reads the same in every locale. A repeated name makes
            // Add throw, and an entry without '=' throws IndexOutOfRangeException.
            string[] animSpeeds = animSpeedList.Split(";"[0]);
            for ( int i = 0; i < animSpeeds.Length; i++ ) {
                string[] animSpeed = animSpeeds[i].Split("="[0]);
                animSpeedMap.Add(animSpeed[0], System.Single.Parse(animSpeed[1], System.Globalization.CultureInfo.InvariantCulture));
            }
        }

        // Runs the first frame's state checks now instead of waiting for the next Unity Update.
        Update (); // onEnable

        return true;
    }
    
    /// <summary>
    /// OnDestroy still runs afterwards, so the flag, the layer weight and the lock are still undone
    /// as usual.
    /// </summary>
    public override void forceDestroy()
    {
        Destroy (this);
    }
}
