// Stands in for NGUI's UIInput: a text field whose value change and submit run the bound methods.
using System;
using System.Reflection;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    // A view's binding of onChange / onSubmit to a method by name (what the inspector sets): when the event fires,
    // the method runs on the first component that has it, on this object or up its parents.
    public string onChangeMethod;
    public string onSubmitMethod;

    [SerializeField] protected string mValue = "";

    public string value
    {
        get { return mValue; }
        set
        {
            if (value == null) value = "";
            if (mValue == value) return;
            mValue = value;
            Fire(onChangeMethod);
        }
    }

    public void Submit()
    {
        Fire(onSubmitMethod);
    }

    void Fire(string methodName)
    {
        if (string.IsNullOrEmpty(methodName)) return;
        for (Transform t = transform; t != null; t = t.parent)
        {
            foreach (MonoBehaviour mb in t.GetComponents<MonoBehaviour>())
            {
                MethodInfo method = mb.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    method.Invoke(mb, null);
                    return;
                }
            }
        }
    }
}
