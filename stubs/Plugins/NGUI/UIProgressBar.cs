// Stands in for NGUI's UIProgressBar and UISlider: a 0..1 value (the views bind no foreground sprite to fill).
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
    [SerializeField] protected float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set { mValue = Mathf.Clamp01(value); }
    }

    public void ForceUpdate() { }
}

public class UISlider : UIProgressBar
{
}
