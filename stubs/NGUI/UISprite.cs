// Replaces NGUI: UISprite, a widget that shows one sprite of an atlas.
using UnityEngine;

public class UISprite : UIWidget
{
    public enum Type
    {
        Simple,
        Filled,
    }

    [SerializeField] UIAtlas mAtlas;
    [SerializeField] string mSpriteName;
    [SerializeField] Type mType = Type.Simple;
    [SerializeField] float mFillAmount = 1f;

    public UIAtlas atlas
    {
        get { return mAtlas; }
        set { mAtlas = value; }
    }

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value; }
    }

    public Type type
    {
        get { return mType; }
        set { mType = value; }
    }

    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }

    public UISpriteData GetAtlasSprite()
    {
        return mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null;
    }

    // A simple or filled sprite takes its size from the atlas.
    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        UISpriteData sp = GetAtlasSprite();
        if (sp != null && (mType == Type.Simple || mType == Type.Filled) && sp.width > 0 && sp.height > 0)
        {
            // Bare sprite size here; NGUI's UISprite also adds the sprite's padding, scales by the
            // atlas pixel size and rounds to even sizes.
            mWidth = sp.width;
            mHeight = sp.height;
        }
    }
}
