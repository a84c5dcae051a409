/*
 * Spawns an effect prefab beside the controller. init reads the prefab name and the optional
 * attach settings, requests the load, and removes itself from its element once the request is
 * made. In the load callback, a pooled copy gets the prefab's rotation and scale and a
 * DelayDestroyWaitForTrackFinish linked to the element. The copy is then either parented to the
 * controller at attach_pos or placed in world space at the controller's position plus attach_pos,
 * and the action destroys itself.
 */
using UnityEngine;

public class SpriteBaseEffectGenPrefabAction : BaseSpriteAction
{
    public string prefab = string.Empty;
    public string attach_bone = string.Empty;
    public Vector3 attach_pos = Vector3.zero;
    public Vector3 eular_angles = Vector3.zero; // 设定传送过来的弧度
    public bool eular_angles_enable = false; // 是否设定传送过来的弧度
    public bool track_finish_destroy = false;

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

        prefab = (string)dictParams["prefab"];
        if ( dictParams.ContainsKey("attach_bone") ) {
            attach_bone = (string)dictParams ["attach_bone"];
        }
        if ( dictParams.ContainsKey ("attach_pos") ) {
            attach_pos = (Vector3)dictParams ["attach_pos"];
        }
        if ( dictParams.ContainsKey ("eular_angles") ) {
            eular_angles = (Vector3)dictParams ["eular_angles"];
        }
        if ( dictParams.ContainsKey ("eular_angles_enable") ) {
            eular_angles_enable = (bool)dictParams ["eular_angles_enable"];
        }
        if ( dictParams.ContainsKey ("track_finish_destroy") ) {
            track_finish_destroy = (bool)dictParams ["track_finish_destroy"];
        }
        
        ResourceHelper.Instantiate (prefab, prefab, delegate (string name, Object res) {
            GameObject effect = ObjPool.Instantiate( res );
            effect.transform.parent = SceneLoader.effectNode.transform;
            
            effect.transform.localEulerAngles = ((GameObject)res).transform.localEulerAngles;
            var localScale = ((GameObject)res).transform.localScale;
            effect.transform.localScale = localScale;
            BaseController.processEffectShader (effect);
            
            DelayDestroyWaitForTrackFinish delayDestroy = effect.AddComponent< DelayDestroyWaitForTrackFinish >();
            delayDestroy.elem = elem_handler;
            delayDestroy.track_finish_destroy = track_finish_destroy; // 跟踪结束销毁
            
            // Facing left mirrors the offset on x, so attach_pos (0.5, 1, 0) becomes (-0.5, 1, 0).
            Vector3 v = attach_pos;
            if ( cntl.left ) {
                v.x *= -1;
            }
            
            // Any non-empty attach_bone selects parenting under the controller's own transform at
            // the local offset, with the y rotation turned 180 degrees when facing left.
            if ( !string.IsNullOrEmpty(attach_bone) ) {
                Vector3 localEulerAngles = effect.transform.localEulerAngles;
                if ( cntl.left ) {
                    localEulerAngles.y += 180;
                }
                
                effect.transform.parent = this.cntl.transform;
                effect.transform.localPosition = v;
                effect.transform.localEulerAngles = localEulerAngles;
            } else {
                // Without a bone, the effect stays under the effect node at a world position.
                // eular_angles replaces the prefab rotation only when eular_angles_enable is set,
                // with 180 added to y when facing left.
                effect.transform.position = cntl.transform.position + v;
                if ( eular_angles_enable ) {
                    if(cntl.left) {
                        eular_angles.y += 180;
                    }
                    effect.transform.localEulerAngles = eular_angles;
                }
            }
            Destroy (this);
        }, false, true, true);
        
        elem_handler.removeAction (this);
        return true;
    }
}
