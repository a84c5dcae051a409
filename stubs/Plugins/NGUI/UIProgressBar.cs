// Stands in for NGUI's UIProgressBar and UISlider: a 0..1 value shown by filling the foreground sprite.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
    public UIWidget foregroundWidget;

    [SerializeField] protected float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (mValue == v) return;
            mValue = v;
            ForceUpdate();
        }
    }

    // Shows the value at once.
    public void ForceUpdate()
    {
        UISprite sprite = foregroundWidget as UISprite;
        if (sprite != null) sprite.fillAmount = mValue;
    }

    protected virtual void Start()
    {
        ForceUpdate();
    }
}

public class UISlider : UIProgressBar
{
}
