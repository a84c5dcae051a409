/*
 * Rotates the target, or this object when no target is set, about its local Y axis while the
 * pointer drags. It clears the touch's click notification so a drag does not also count as a
 * click. With speed 1, a 10-unit drag along x turns it by -5 degrees.
 */
using UnityEngine;

public class SpinRoleModel : MonoBehaviour
{

    public Transform target;

    private Transform mTrans;

    public float speed = 1f;

    void Start()
    {
        mTrans = transform;
    }
    void OnDrag(Vector2 delta)
    {
        UICamera.currentTouch.clickNotification = UICamera.ClickNotification.None;
        if (target != null)
            target.localRotation = Quaternion.Euler(0f, -0.5f * delta.x * speed, 0f) * target.localRotation;
        else
            mTrans.localRotation = Quaternion.Euler(0f, -0.5f * delta.x * speed, 0f) * mTrans.localRotation;
    }

    void OnClick()
    {
        
    }
}
