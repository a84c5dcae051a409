/*
 * Loads a prefab by name and places a pooled copy under the scene's effect node, using the
 * prefab's rotation and scale. The copy is turned 180 degrees about y when the controller faces
 * left, and is deactivated. The copy becomes elem_handler's model before createTrack runs, so the
 * track action is attached to it; the action then destroys itself.
 */
using UnityEngine;

public class SpriteBaseActionGenModelAction : BaseSpriteAction
{
    public string prefab = string.Empty;
    public float delay;

    // Use this for initialization
    void Start ()
    {
    }
    
    // Update is called once per frame
    void Update ()
    {
    }
    
    void OnDestroy()
    {
        cntl.locked--;
        elem_handler.removeAction (this);
    }

    public override bool init()
    {
        base.init();

        prefab = (string)dictParams["prefab"];
        
        ResourceHelper.Instantiate (prefab, prefab, delegate (string name, Object res) {
            GameObject effect = ObjPool.Instantiate( res );
            effect.transform.parent = SceneLoader.effectNode.transform;
            
            var localEulerAngles = ((GameObject)res).transform.localEulerAngles;
            if (cntl.left) {
                localEulerAngles.y += 180;
            }
            effect.transform.localEulerAngles = localEulerAngles;
            
            var localScale = ((GameObject)res).transform.localScale;
            effect.transform.localScale = localScale;

            BaseController.processEffectShader (effect);
            
            effect.SetActive (false);

            
            elem_handler.model = effect;
            
            elem_handler.createTrack();
            Destroy (this);
        }, false, true, true);
        
        // The lock is taken after the load is requested. OnDestroy releases it and also removes
        // the action from its element.
        cntl.locked++;
        
        return true;
    }
}
