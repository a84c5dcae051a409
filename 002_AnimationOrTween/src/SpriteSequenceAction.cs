/*
 * Plays one sprite template. enable records the start time and the controller's position and
 * facing, sorts the template's elements by start_time, and runs Update at once. Update creates a
 * SpriteElemAction for each element whose start time has passed, counted in frames at 30 per
 * second. It copies into that element the template's base, effect and sound atoms, plus its track,
 * trigger and hit atoms. Elements report back through removeElem, and the sequence destroys itself
 * once every template element has been spawned and none is still running.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpriteSequenceAction : MonoBehaviour
{
    public SpriteManualSequenceAction manual_seq;
    public SpriteTemplate template;

    public List<SpriteElemAction> elems = new List<SpriteElemAction>();

    public BaseController cntl;
    public Vector3 position = Vector3.zero;
    public bool is_left;

    public float start_time;
    /// <summary>
    /// The next template element to spawn. forceDestroy moves it past the end, so nothing more
    /// spawns.
    /// </summary>
    protected int index = 0;
    
    public int action_type;
    
    // Use this for initialization
    void Start ()
    {
    }

    // Update is called once per frame
    void Update ()
    {
        while (index < template.elems.Count)
        {
            // Measured in Time.time since enable, so start_time 45 spawns 1.5 s in. Only the next
            // element is checked, which relies on the sort in enable.
            if ((Time.time - start_time) >= template.elems[index].start_time / 30f)
            {
                SpriteElemTemplate elem_tpl = template.elems[index];

                // construct action elem
                SpriteElemAction elem = gameObject.AddComponent<SpriteElemAction>();
                elem.seq = this;
                elem.cntl = cntl;
                
                // base action init
                if (!string.IsNullOrEmpty (elem_tpl.base_action_script.script_name))
                {
                    // Atoms with an empty script_name are left out. Base atoms are queued as
                    // action, effect, sound, which is the order they fire in when their start
                    // times are equal.
                    elem.base_atoms.Add (elem_tpl.base_action_script);
                }
                
                // base effect
                if (!string.IsNullOrEmpty (elem_tpl.base_effect_script.script_name))
                {
                    elem.base_atoms.Add (elem_tpl.base_effect_script);
                }
                
                // base sound
                if (!string.IsNullOrEmpty (elem_tpl.base_sound_script.script_name))
                {
                    elem.base_atoms.Add (elem_tpl.base_sound_script);
                }
                
                // track
                if (!string.IsNullOrEmpty (elem_tpl.track_script.script_name))
                {
                    elem.track_atom = elem_tpl.track_script;
                }
                
                // trigger hit
                if (!string.IsNullOrEmpty (elem_tpl.trigger_script.script_name))
                {
                    elem.trigger_atom = elem_tpl.trigger_script;
                }
                
                // hit
                if (!string.IsNullOrEmpty (elem_tpl.hit_script.script_name))
                {
                    elem.hit_atom = elem_tpl.hit_script;
                }
                
                elem.enable ();
                
                elems.Add (elem);

                index++;
            }
            else
            {
                break;
            }
        }
    }

    // Changes the target controller of the sequence.
    // cntl - target controller to notify.
    public void changeCntl (BaseController cntl)
    {
        this.cntl = cntl;
        // Also retargets manual_seq, so it must be set before this is called.
        this.manual_seq.cntl = cntl;
        for (int a = 0; a < elems.Count; ++a)
        {
            elems[a].changeCntl (cntl);
        }
    }
    
    public void enable ()
    {
        start_time = Time.time;

        position = cntl.cachedTransform.position;
        is_left = cntl.left;

        // Sorts template.elems in place. List.Sort is not stable, so elements with equal
        // start_time may swap places.
        template.elems.Sort (delegate (SpriteElemTemplate x, SpriteElemTemplate y) {
            return x.start_time.CompareTo (y.start_time);
        });

        Update (); // onEnable

    }
    
    public void forceDestroy ()
    {
        // Each element's forceDestroy runs before the list is cleared and the sequence is
        // destroyed.
        index = template.elems.Count;

        for (int a = 0; a < elems.Count; ++a)
        {
            elems[a].forceDestroy ();
        }

        elems.Clear ();

        Destroy (this);
    }

    /// <summary>
    /// Ends each element's track action first and then the element. The sequence itself stays
    /// unless removeElem finds it finished.
    /// </summary>
    public void forceDestroyTrack ()
    {
        for (int a = 0; a < elems.Count; ++a)
        {
            if (elems[a].track_action != null)
            {
                elems[a].track_action.forceDestroy ();
            }
            elems[a].forceDestroy ();
        }
    }

    public void removeElem (SpriteElemAction action)
    {
        elems.Remove (action);

        // Both conditions are needed, so that an empty elems list between spawns does not end the
        // sequence while template elements remain.
        if (elems.Count == 0 && index >= template.elems.Count)
        {
            Destroy (this);
        }
    }
}
