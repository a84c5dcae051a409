/*
 * Base class for the timed actions that a sprite element spawns. initWithParams stores the
 * parameter dictionary and reads the owning Transform under "owner". It then looks up that
 * Transform's BaseController, and only when one is found does it call the overridable init, where
 * subclasses read their own keys.
 */
using UnityEngine;
using System.Collections.Generic;

public class BaseSpriteAction : MonoBehaviour
{
    protected Dictionary<string, object> dictParams;
    protected Transform owner;
    protected BaseController cntl;
    public SpriteElemAction elem_handler;

    // Use this for initialization
    void Start ()
    {
    }
    
    public BaseController getCntl()
    {
        return cntl;
    }
    
    public virtual void changeCntl(BaseController cntl)
    {
    }
    
    public virtual void initWithParams(Dictionary<string, object> dictParams)
    {
        this.dictParams = dictParams;
        // If the "owner" key is missing, the indexer throws. If the value is not a Transform, the
        // as cast gives null, so init never runs and cntl stays unset.
        this.owner = this.dictParams["owner"] as Transform;
        
        if (owner == null) return;
        
        cntl = owner.GetComponent<BaseController>();
        
        
        // init action
        if (cntl != null) init();
    }
    
    public virtual bool init()
    {
        return true;
    }
    
    public virtual void forceDestroy()
    {
    }
}
