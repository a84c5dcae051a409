/*
 * Base MonoBehaviour for UI panels. activePanelTab switches between child panels in panelList. It
 * hides the previous panel after calling its deactivePanel, then calls activePanel on the new one,
 * which sets needFirstUpdate so the next onUpdate call runs onFirstUpdate once. onUpdate is a
 * plain virtual method, not a Unity message, so it runs only when something calls it. Static
 * helpers find a child by name or path and set a label, sprite, texture, slider or fill on it.
 * Other helpers instantiate prefabs through ObjPool under a parent or clear a parent's children.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class PanelBase : MonoBehaviour
{
    public bool isModel = true;
    public bool isPersisten = false;

    public List<Transform> panelList = new List<Transform>();
    public List<Transform> btnList = new List<Transform>();

    /// <summary>
    /// Set by activePanel and cleared once onUpdate has run onFirstUpdate.
    /// </summary>
    protected bool needFirstUpdate = false;

    /// <summary>
    /// The panelList entry shown last by activePanelTab, hidden when another tab is chosen.
    /// </summary>
    private Transform lastActivePanel;

    public PanelBase()
    {
    }

    public virtual void PlaySound(string name)
    {
        System.Type t = this.GetType();
        string log = t.ToString() + "/" + transform.name;
    }

    // Use this for initialization
    void Start()
    {
    }

    public virtual void activePanel()
    {
        needFirstUpdate = true;
    }

    public virtual void deactivePanel()
    {

    }

    /// <summary>
    /// A tab at or past panelList.Count is ignored. Choosing the shown tab again deactivates and
    /// reactivates it, so activePanel and the first update run again. If the previous panel has no
    /// PanelBase, an error is logged and it stays visible beside the new one.
    /// </summary>
    public virtual void activePanelTab(int tab)
    {
        if (tab < panelList.Count)
        {
            if (lastActivePanel != null)
            {
                PanelBase lastPanel = lastActivePanel.GetComponent<PanelBase>();
                if (lastPanel != null)
                {
                    lastPanel.deactivePanel();
                    lastActivePanel.gameObject.SetActive(false);
                }
                else
                {
                    Debug.LogError("上次打开的面板没有继承自panelBase,关闭不了!");
                }

            }
            panelList[tab].gameObject.SetActive(true);
            lastActivePanel = panelList[tab];
            PanelBase thisPanel = panelList[tab].GetComponent<PanelBase>();
            if (thisPanel != null)
            {
                thisPanel.activePanel();
            }
        }
    }


    public bool isVisible()
    {
        return this.gameObject.activeSelf;
    }

    public virtual void onPush()
    {

    }

    public virtual void onPop()
    {

    }

    /// <summary>
    /// Overrides run once after each activePanel; onUpdate also clears the flag, so an override
    /// need not call base.
    /// </summary>
    public virtual void onFirstUpdate()
    {
        needFirstUpdate = false;
    }

    public virtual void onUpdate()
    {
        if (needFirstUpdate == true)
        {
            onFirstUpdate();
            needFirstUpdate = false;
        }
    }



    /// <summary>
    /// Transform.Find takes a child name or a slash path under root; a missing child or a child
    /// without a UILabel is skipped silently, as in the other setters below.
    /// </summary>
    public static void setChildLabelText(Transform root, string name, string text)
    {
        Transform trans = root.transform.Find(name);
        if (trans == null)
        {
            return;
        }
        UILabel label = trans.GetComponent<UILabel>();
        if (label == null)
        {
            return;
        }
        label.text = text;
    }

    public void setChildLabelText(string name, string text)
    {
        setChildLabelText(transform, name, text);
    }

    public static void setChildLabelColor(Transform root, string name, Color color)
    {
        var trans = root.transform.Find(name);
        if (trans == null)
        {

            return;
        }

        UILabel label = trans.GetComponent<UILabel>();
        if (label == null)
        {
            return;
        }
        label.color = color;
    }

    public void setChildLabelColor(string name, Color color)
    {
        setChildLabelColor(this.transform, name, color);
    }

    /// <summary>
    /// With make_perfect the sprite is resized to its new image; without it the scale is set to the
    /// old y scale on all three axes, for example (2, 3, 1) becomes (3, 3, 3).
    /// </summary>
    public static void setChildSpriteName(Transform root, string name, string spriteName, bool make_perfect = true)
    {
        var trans = root.transform.Find(name);

        if (trans == null)
        {
            return;
        }
        UISprite sprite = trans.GetComponent<UISprite>();
        if (sprite == null)
        {
            return;
        }
        float lastScaleY = sprite.transform.localScale.y;   
        sprite.spriteName = spriteName; 
        if (make_perfect)
            sprite.MakePixelPerfect();

        if (!make_perfect)
        {
            sprite.transform.localScale = Vector3.one * lastScaleY;
        }
    }

    public static void setChildSpriteColor(Transform root, string name, Color clr)
    {
        var trans = root.transform.Find(name);

        if (trans == null)
        {
            return;
        }
        UISprite sprite = trans.GetComponent<UISprite>();
        if (sprite == null)
        {
            return;
        }

        sprite.color = clr;
    }

    /// <summary>
    /// The atlas is swapped only when atlasName is non-empty and the load yields an atlas; the
    /// sprite name is always set and the sprite resized to its image.
    /// </summary>
    public static void setChildSpriteName(Transform root, string name, string atlasName, string spriteName)
    {
        var trans = root.transform.Find(name);
        if (trans == null)
        {
            return;
        }
        UISprite sprite = trans.GetComponent<UISprite>();
        if (sprite == null)
        {
            return;
        }

        if (!string.IsNullOrEmpty(atlasName))
        {
            UIAtlas atlas = ResourceHelper.Load(atlasName, "prefab", false) as UIAtlas;
            if (atlas)
            {
                sprite.atlas = atlas;
            }
        }

        sprite.spriteName = spriteName;
        sprite.MakePixelPerfect();
    }

    public static void setBtnNormalSprite(Transform btnTransform, string spriteName)
    {
        UIButton btn = btnTransform.GetComponent<UIButton>();

        if (btn == null)
        {
            return;
        }

        btn.normalSprite = spriteName;
    }


    public void setChildSpriteName(string name, string spriteName, bool make_perfect = true)
    {
        setChildSpriteName(transform, name, spriteName, make_perfect);
    }

    public void setChildTexture(string name, string textname, bool resource_only = true)
    {
        setChildTexture(transform, name, textname, resource_only);
    }

    /// <summary>
    /// The texture is loaded by name with type png, and resource_only is passed on to
    /// ResourceHelper.
    /// </summary>
    public static void setChildTexture(Transform root, string name, string texname, bool resource_only = true)
    {
        Transform trans = root.Find(name);
        if (trans == null)
        {
            return;
        }

        UITexture t = trans.GetComponent<UITexture>();
        if (t == null)
        {
            return;
        }

        Texture2D tex2d = ResourceHelper.Load(texname, "png", resource_only) as Texture2D;
        t.mainTexture = tex2d;

    }

    /// <summary>
    /// ForceUpdate makes the slider show the new value at once.
    /// </summary>
    public static void setChildSlider(Transform root, string name, float val)
    {
        Transform trans = root.Find(name);
        if (trans == null)
        {
            return;
        }
        UISlider slider = trans.GetComponent<UISlider>();
        slider.value = val;
        slider.ForceUpdate();
    }

    public static void setChildTextureColor(Transform root, string name, Color clr)
    {
        Transform trans = root.transform.Find(name);
        if (trans == null)
        {
            return;
        }
        UITexture tex = trans.GetComponent<UITexture>();
        if (tex == null)
        {
            return;
        }

        tex.color = clr;
    }

    public void setChildSlider(string name, float val)
    {
        setChildSlider(transform, name, val);
    }

    public static void setChildSpriteFilled(Transform root, string name, float val)
    {
        Transform trans = root.Find(name);
        if (trans == null)
        {
            return;
        }
        UISprite sprite = trans.GetComponent<UISprite>();
        sprite.fillAmount = val;
    }

    public void setChildSpriteFilled(string name, float val)
    {
        setChildSpriteFilled(transform, name, val);
    }

    /// <summary>
    /// Returns null when res is null. Local scale and position are reset after parenting, because
    /// setting the parent keeps the world transform, so the copy would otherwise keep the prefab's
    /// world placement.
    /// </summary>
    public static GameObject addChildGameObject(Transform parent, UnityEngine.Object res, string objName)
    {
        if (res == null)
        {
            return null;
        }

        GameObject obj = ObjPool.Instantiate(res);
        obj.transform.parent = parent;
        obj.transform.name = objName;
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = Vector3.zero;
        return obj;
    }

    /// <summary>
    /// Loads the prefab by name with type prefab, then instantiates it through the overload above.
    /// </summary>
    public static GameObject addChildGameObject(Transform parent, string prefab, string objName)
    {
        return addChildGameObject(parent, ResourceHelper.Load(prefab, "prefab", true), objName);
    }

    ///异步加载ui界面
    public static void addChildGameObject(Transform parent, string prefab, string objName, onLoaded cb)
    {
        // Loads and instantiates asynchronously; the callback gets objName and the new object
        // after it is parented and reset like in the synchronous version.
        ResourceHelper.Instantiate(prefab, prefab, delegate(string mname, UnityEngine.Object res)
        {
            GameObject obj = ObjPool.Instantiate(res);
            obj.transform.parent = parent;
            obj.transform.name = objName;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
            cb.Invoke(objName, obj);
        }, false, true, true);
    }

    /// <summary>
    /// Children are copied into a list first, because DestroyImmediate removes each child at once
    /// and would shift the indices GetChild uses.
    /// </summary>
    public static void clearListChildGameObjects(Transform list) {
        if (list == null) {
                return;
        }
        List<Transform> trans = new List<Transform>();
        for (int i=0; i < list.GetChildCount(); i++) {
                trans.Add (list.GetChild(i));
        }

        foreach (Transform tran in trans) {
            DestroyImmediate(tran.gameObject);
        }
    }

    /// <summary>
    /// Asks UIManager to act on this panel by its object name, with every flag false.
    /// </summary>
    public virtual void closePanel()
    {
        UIManager.getInstance().activePanel(transform.name, false, false, false, false);
    }

    /// <summary>
    /// Greys out a button by disabling its UIButton; a null transform is ignored.
    /// </summary>
    public static void setButtonGrey(Transform button)
    {
        if (button != null)
        {
            UIButton btn = button.GetComponent<UIButton>();
            btn.isEnabled = false;
        }
    }

}
