/*
 * Runs one element of a sprite sequence. Each base atom becomes a BaseSpriteAction component once
 * the accumulated time reaches its start_time, counted in frames at 30 per second. Actions can
 * pause this by clearing isUpdate, and removing any action resumes it. The element removes and
 * destroys itself once no atoms are pending and no actions remain. createTrack builds the track
 * atom's action on model, which an action must set before calling it.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpriteElemAction : MonoBehaviour
{
    public SpriteSequenceAction seq;

    public List<SpriteAtomTemplate> base_atoms = new List<SpriteAtomTemplate>();
    public List<BaseSpriteAction> actions = new List<BaseSpriteAction>();

    public BaseController cntl;
    
    // track
    public BaseSpriteAction track_action;
    public SpriteAtomTemplate track_atom;
    
    // trigger
    public SpriteAtomTemplate trigger_atom;

    // hit
    public SpriteAtomTemplate hit_atom;

    public float start_time;
    public GameObject model; // for weapon

    public bool isUpdate = true;
    /// <summary>
    /// Seconds accumulated only while isUpdate is true, so time spent paused does not count toward
    /// atom start times.
    /// </summary>
    protected float det_time;
   
    // Use this for initialization
    void Start ()
    {
    }

    // Changes the controller of this element and its actions.
    // cntl - target controller to notify.
    public void changeCntl (BaseController cntl)
    {
        this.cntl = cntl;
        for (int a = 0; a < actions.Count; ++a)
        {
            actions[a].changeCntl (cntl);
        }
    }

    public void forceDestroy ()
    {
        for (int a = 0; a < actions.Count; ++a)
        {
            actions[a].forceDestroy ();
        }

        base_atoms.Clear ();
        actions.Clear ();

        Destroy (this);
    }
    
    void OnDestroy ()
    {
        // Unregisters from the sequence however the element ends, including forceDestroy, which
        // does not call removeElem itself.
        seq.removeElem (this);
    }
    
    // Update is called once per frame
    void Update ()
    {
        if (!isUpdate) return;
        
        // 先记录之前播放的时间，否则会遗漏播放
        det_time += Time.deltaTime;

        // Atoms are consumed from the front of the list. For example, start_time 15 fires once
        // det_time reaches 0.5 s. Only the first atom is checked, so the list is expected to be in
        // start order.
        while (base_atoms.Count > 0)
        {
            if (det_time >= base_atoms[0].start_time / 30f)
            {
                Dictionary<string, object> dictParams = new Dictionary<string, object>();

                foreach (KeyValuePair<string, object> d in base_atoms[0].script_params)
                {
                    dictParams.Add (d.Key, d.Value);
                }
            
                dictParams.Add ("owner", cntl.transform);

                // script_name is resolved with Type.GetType, so it must name a BaseSpriteAction
                // subclass that the call can find. The atom is removed before initWithParams, so
                // an action that removes itself during init sees the true pending count in
                // removeAction.
                BaseSpriteAction script = gameObject.AddComponent (System.Type.GetType (base_atoms[0].script_name)) as BaseSpriteAction;
                actions.Add (script);
            
                base_atoms.RemoveAt (0);
            
                script.elem_handler = this;
                script.initWithParams (dictParams);

                // An init that clears isUpdate stops later atoms, even ones already due, until an
                // action resumes spawning.
                if (!isUpdate) break;
            }
            else
            {
                break;
            }
        }
    }

    public void enable()
    {
        start_time = Time.time;
        // Runs the schedule once now, so atoms with start_time 0 fire immediately.
        Update (); // onEnable
    }

    public void removeAction (BaseSpriteAction action, bool force_clear = false)
    {
        actions.Remove (action);

        isUpdate = true;

        // force_clear ends the element even when actions or atoms are left.
        if (force_clear || (actions.Count == 0 && base_atoms.Count == 0))
        {
            seq.removeElem (this);
            Destroy (this);
        }
    }
    
    /// <summary>
    /// Returns null when no track atom is set. The new action is registered in actions and
    /// track_action before initWithParams runs.
    /// </summary>
    public BaseSpriteAction createTrack()
    {
        if (track_atom != null) {
            SpriteAtomTemplate template = track_atom;
            
            Dictionary<string, object> dictParams = new Dictionary<string, object>();
            
            foreach (KeyValuePair<string, object> d in template.script_params)
            {
                dictParams.Add (d.Key, d.Value);
            }

            dictParams.Add ("owner", cntl.transform);

            BaseSpriteAction script = model.AddComponent (System.Type.GetType (template.script_name)) as BaseSpriteAction;
            script.elem_handler = this;
            actions.Add (script);
            
            this.track_action = script;
            
            script.initWithParams (dictParams);

            return script;
        }

        return null;
    }
}
