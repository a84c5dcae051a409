// Stands in for NGUI's UIToggle: an on/off option; in a group (group != 0) switching one on switches the others off.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
    // Enabled toggles, as NGUI keeps them.
    public static List<UIToggle> list = new List<UIToggle>();

    public int group = 0;
    public bool startsActive = false;

    bool mIsActive;
    bool mStarted;

    // Before Start the value is startsActive.
    public bool value
    {
        get { return mStarted ? mIsActive : startsActive; }
        set
        {
            if (!mStarted) startsActive = value;
            else if (group == 0 || value) Set(value);
        }
    }

    void OnEnable() { if (!list.Contains(this)) list.Add(this); }
    void OnDisable() { list.Remove(this); }

    void Start()
    {
        mStarted = true;
        mIsActive = !startsActive;
        Set(startsActive);
    }

    void OnClick()
    {
        if (enabled) value = !value;
    }

    void Set(bool state)
    {
        if (mIsActive == state) return;
        if (state && group != 0)
        {
            foreach (UIToggle other in list.ToArray())
                if (other != this && other.group == group) other.Set(false);
        }
        mIsActive = state;
    }
}
