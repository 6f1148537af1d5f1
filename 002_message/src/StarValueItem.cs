/*
 * Shows a row of star sprites. The first maxStar are active, and among them the first valueStar
 * use the filled sprite while the rest use the normal one. The sprites are found among the
 * children once and cached. SetData must set MaxStar before valueStarNum, because MaxStar fills
 * the cache that valueStarNum depends on.
 */
using UnityEngine;

public class StarValueItem : MonoBehaviour
{
    private UISprite[] starItems;

    private UIGridPlusComp gridPlus;

    public string valueSpriteName;

    public string normalSpriteName;

    /// <summary>
    /// Example: with 5 sprites, SetData(3, 2) activates sprites 0 to 2, gives sprites 0 and 1 the
    /// value sprite and gives sprites 2 to 4 the normal sprite.
    /// </summary>
    public void SetData(int maxStar, int valueStar)
    {
        this.MaxStar = maxStar;
        this.valueStarNum = valueStar;
    }

    private int MaxStar
    {
        set
        {
            bool flag = this.starItems == null || this.starItems.Length == 0;
            if (flag)
            {
                // Unity's default GetComponentsInChildren skips inactive objects, so the cache
                // holds only the sprites active at that moment.
                this.starItems = base.GetComponentsInChildren<UISprite>();
            }
            bool flag2 = null == this.gridPlus;
            if (flag2)
            {
                this.gridPlus = base.GetComponent<UIGridPlusComp>();
            }
            int num = this.starItems.Length;
            for (int i = 0; i < num; i++)
            {
                NGUITools.SetActive(this.starItems[i].gameObject, i < value);
            }
            bool flag3 = null != this.gridPlus;
            if (flag3)
            {
                this.gridPlus.repositionNow = true;
            }
        }
    }

    private int valueStarNum
    {
        set
        {
            // Does nothing until MaxStar has filled the cache.
            bool flag = this.starItems == null;
            if (!flag)
            {
                int num = this.starItems.Length;
                for (int i = 0; i < num; i++)
                {
                    this.starItems[i].spriteName = ((i >= value) ? this.normalSpriteName : this.valueSpriteName);
                    // Resizes each sprite to the natural size of its new image.
                    this.starItems[i].MakePixelPerfect();
                }
            }
        }
    }
}
