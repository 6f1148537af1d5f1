// Replaces NGUI: UITexture, a widget that shows a whole texture.
using UnityEngine;

public class UITexture : UIWidget
{
    [SerializeField] Texture mTexture;

    public Texture mainTexture
    {
        get { return mTexture; }
        set { mTexture = value; }
    }

    // Takes the texture's own size.
    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        if (mTexture != null && mTexture.width > 0 && mTexture.height > 0)
        {
            mWidth = mTexture.width;
            mHeight = mTexture.height;
        }
    }
}
