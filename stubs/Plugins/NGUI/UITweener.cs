// Stands in for NGUI's UITweener and the tweens the game uses (TweenAlpha, TweenScale, TweenPosition, TweenOrthoSize).
using UnityEngine;

// Plays while enabled: each Update moves the factor on by the elapsed time / duration and applies the value.
// It plays once, on real time (NGUI's default ignoreTimeScale), so tweens play while the game is paused.
public abstract class UITweener : MonoBehaviour
{
    public float delay = 0f;
    public float duration = 1f;

    bool mStarted;
    float mStartTime;
    float mLastTime;
    float mFactor;

    float Now { get { return Time.realtimeSinceStartup; } }

    void OnEnable()
    {
        mLastTime = Now;
    }

    void Start()
    {
        Update();
    }

    void Update()
    {
        float now = Now;
        float delta = now - mLastTime;
        mLastTime = now;
        if (!mStarted)
        {
            mStarted = true;
            mStartTime = now + delay;
        }
        if (now < mStartTime) return;

        mFactor += (duration > 0f ? 1f / duration : 1000f) * delta;
        if (duration == 0f || mFactor > 1f || mFactor < 0f)
        {
            mFactor = Mathf.Clamp01(mFactor);
            Sample(mFactor, true);
            enabled = false;
        }
        else Sample(mFactor, false);
    }

    // Back to the start value; the tween plays again from there while enabled.
    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = 0f;
        Sample(mFactor, false);
    }

    public void Sample(float factor, bool isFinished)
    {
        OnUpdate(Mathf.Clamp01(factor), isFinished);
    }

    protected abstract void OnUpdate(float factor, bool isFinished);
}

// Fades the UIRect (widget or panel) on its object.
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    public float value
    {
        get { UIRect rect = GetComponent<UIRect>(); return rect != null ? rect.alpha : 1f; }
        set { UIRect rect = GetComponent<UIRect>(); if (rect != null) rect.alpha = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished) { value = Mathf.Lerp(from, to, factor); }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        transform.localScale = from * (1f - factor) + to * factor;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        transform.localPosition = from * (1f - factor) + to * factor;
    }
}

// Zooms the orthographic camera on its object.
public class TweenOrthoSize : UITweener
{
    public float from = 1f;
    public float to = 1f;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        Camera cam = GetComponent<Camera>();
        if (cam != null) cam.orthographicSize = Mathf.Lerp(from, to, factor);
    }
}
