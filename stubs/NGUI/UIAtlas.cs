// Replaces NGUI: UIAtlas, the sprite sheet sprites are cut from (state only: the list of sprites).
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
    [SerializeField] List<UISpriteData> mSprites = new List<UISpriteData>();
    [SerializeField] UIAtlas mReplacement;

    // Another atlas that stands in for this one: lookups go to it.
    public UIAtlas replacement
    {
        get { return mReplacement; }
        set { mReplacement = value != this ? value : null; }
    }

    public UISpriteData GetSprite(string name)
    {
        if (mReplacement != null)
        {
            return mReplacement.GetSprite(name);
        }
        if (string.IsNullOrEmpty(name))
        {
            return null;
        }
        for (int i = 0; i < mSprites.Count; ++i)
        {
            if (mSprites[i].name == name)
            {
                return mSprites[i];
            }
        }
        return null;
    }
}

// One sprite of an atlas: where it is cut and its size.
[System.Serializable]
public class UISpriteData
{
    public string name = "Sprite";
    public int x;
    public int y;
    public int width;
    public int height;
}
