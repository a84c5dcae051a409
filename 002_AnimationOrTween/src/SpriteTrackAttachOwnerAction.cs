/*
 * Reparents the object under the controller's transform in init, keeping its previous local
 * position and rotation values. Nothing happens per frame.
 */
using UnityEngine;

public class SpriteTrackAttachOwnerAction : BaseSpriteAction {
    void Start() {
    }

    void Update() {
    }

    public override bool init() {
        base.init();
        Vector3 cur_pos = this.transform.localPosition;
        Vector3 cur_euler = this.transform.localEulerAngles;
        this.transform.parent = cntl.transform;
        this.transform.localPosition = cur_pos;
        this.transform.localEulerAngles = cur_euler;
        return true;
    }
}
