// Stands in for NGUI's UIRect and UIWidget: what its panels and widgets share (colour, alpha, size).
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public abstract float alpha { get; set; }

    // Alpha as drawn: this one's alpha times that of the panels above it.
    public float finalAlpha
    {
        get
        {
            UIPanel parent = UIPanel.Find(this is UIPanel ? transform.parent : transform, this);
            return alpha * (parent != null ? parent.finalAlpha : 1f);
        }
    }
}

public class UIWidget : UIRect
{
    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;

    public Color color { get { return mColor; } set { mColor = value; } }
    public override float alpha { get { return mColor.a; } set { mColor.a = value; } }
    public int width { get { return mWidth; } set { mWidth = Mathf.Max(value, 2); } }
    public int height { get { return mHeight; } set { mHeight = Mathf.Max(value, 2); } }

    // Drawn rectangle in local coordinates (left, bottom, right, top), the widget centred on its pivot.
    public virtual Vector4 drawingDimensions
    {
        get { return new Vector4(-mWidth * 0.5f, -mHeight * 0.5f, mWidth * 0.5f, mHeight * 0.5f); }
    }

    // Snaps the widget to whole pixels with a unit scale (the size stays as set).
    public virtual void MakePixelPerfect()
    {
        Vector3 pos = transform.localPosition;
        transform.localPosition = new Vector3(Mathf.Round(pos.x), Mathf.Round(pos.y), Mathf.Round(pos.z));
        Vector3 scale = transform.localScale;
        transform.localScale = new Vector3(Mathf.Sign(scale.x), Mathf.Sign(scale.y), 1f);
    }
}

// The text keeps NGUI's colour codes ("[00ff00ff]…[-]") as written.
public class UILabel : UIWidget
{
    [SerializeField] protected string mText = "";

    public string text { get { return mText; } set { mText = value ?? ""; } }
}

public class UISprite : UIWidget
{
    [SerializeField] protected UIAtlas mAtlas;
    [SerializeField] protected string mSpriteName = "";
    [SerializeField] protected float mFillAmount = 1f;

    public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }
    public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
    // Part of a filled sprite that is drawn, 0..1.
    public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

public class UITexture : UIWidget
{
    [SerializeField] protected Texture mTexture;

    public Texture mainTexture { get { return mTexture; } set { mTexture = value; } }
}

// The sprite sheet a UISprite draws from; no sprite data is held here.
public class UIAtlas : MonoBehaviour
{
}
