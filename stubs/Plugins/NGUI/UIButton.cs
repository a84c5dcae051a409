// Stands in for NGUI's UIButtonColor and UIButton: button state, enabling through the collider, and onClick.
using System.Collections.Generic;
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
    public enum State { Normal, Hover, Pressed, Disabled }

    protected State mState = State.Normal;

    public State state { get { return mState; } set { SetState(value, false); } }

    public virtual bool isEnabled { get { return enabled; } set { enabled = value; } }

    // instant only matters for the colour tween, which is not drawn here.
    public virtual void SetState(State state, bool instant)
    {
        mState = state;
    }

    protected virtual void OnPress(bool isPressed)
    {
        if (isEnabled) SetState(isPressed ? State.Pressed : State.Normal, false);
    }

    protected virtual void OnDisable()
    {
        if (mState != State.Disabled) SetState(State.Normal, true);
    }
}

public class UIButton : UIButtonColor
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    [SerializeField] protected string mNormalSprite;

    // Enabled with an enabled collider; switching it switches the collider (so touches miss it).
    public override bool isEnabled
    {
        get
        {
            if (!enabled) return false;
            Collider col = GetComponent<Collider>();
            return col != null && col.enabled;
        }
        set
        {
            if (isEnabled == value) return;
            Collider col = GetComponent<Collider>();
            if (col != null)
            {
                col.enabled = value;
                SetState(value ? State.Normal : State.Disabled, false);
            }
            else enabled = value;
        }
    }

    // Sprite shown in the Normal state, on this object's UISprite.
    public string normalSprite
    {
        get
        {
            if (mNormalSprite != null) return mNormalSprite;
            UISprite sprite = GetComponent<UISprite>();
            return sprite != null ? sprite.spriteName : null;
        }
        set
        {
            mNormalSprite = value;
            if (mState == State.Normal) ApplySprite();
        }
    }

    public override void SetState(State state, bool instant)
    {
        base.SetState(state, instant);
        if (state == State.Normal) ApplySprite();
    }

    void ApplySprite()
    {
        UISprite sprite = GetComponent<UISprite>();
        if (sprite != null && !string.IsNullOrEmpty(mNormalSprite)) sprite.spriteName = mNormalSprite;
    }

    // The OnClick message (a touch, or SendMessage from pad code) runs onClick while the button is enabled.
    protected virtual void OnClick()
    {
        if (isEnabled) EventDelegate.Execute(onClick);
    }
}
