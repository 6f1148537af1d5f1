/*
 * Shows a string as a row of sprites. Begin destroys the old sprites and clones the prototype once
 * per character. Each clone's sprite name is preStr, then the character, then baseStr, and the
 * prototype is then hidden. If the table is active, the digit row and the text sprite are placed
 * after the table repositions, according to which of the two is visible.
 */
using UnityEngine;

public class TextSpriteAnim : MonoBehaviour
{
    /// <summary>
    /// These are static, so every instance shares this prefix and suffix, and they must be set
    /// before Begin. With preStr "a" and baseStr "b", the character 7 selects sprite "a7b".
    /// </summary>
    public static string baseStr = string.Empty;
    public static string preStr = string.Empty;

    public UISprite txtSprite;
    public UITable table;

    public string text;
    public UISprite prototype;

    public void Begin()
    {
        for (int i = this.table.transform.childCount; i > 0; i--)
        {
            GameObject childObject = this.table.transform.GetChild(i - 1).gameObject;
            childObject.transform.parent = null;
            GameObject.Destroy(childObject);
        }
        SepareBlocks(text, this.prototype.gameObject);

        if (table.gameObject.activeSelf == true)
        {
            table.repositionNow = true;
            table.onReposition = () =>
            {
                bool txtActive = txtSprite.gameObject.activeSelf;
                bool tableActive = table.gameObject.activeSelf;
                if (txtActive && tableActive != false)
                {
                    Bounds __digitBounds = NGUIMath.CalculateRelativeWidgetBounds(table.transform);
                    // When both are visible, the row is raised by half its height times its x
                    // scale. The text sprite moves left by half its width times its scale.
                    // Example: a row 40 high at scale 1 goes to y 20.
                    table.transform.localPosition = new Vector3(0, __digitBounds.size.y / 2 * table.transform.localScale.x, 0);

                    Bounds __txtBounds = NGUIMath.CalculateRelativeWidgetBounds(txtSprite.transform);
                    txtSprite.transform.localPosition = new Vector3(-__txtBounds.size.x / 2 * txtSprite.transform.localScale.x, 0, 0);
                }
                else if (tableActive)
                {
                    Bounds __digitBounds = NGUIMath.CalculateRelativeWidgetBounds(table.transform);
                    table.transform.localPosition = new Vector3(-__digitBounds.size.x / 2, __digitBounds.size.y / 2, 0);
                }
                else if (txtActive)
                {
                    txtSprite.transform.localPosition = Vector3.zero;
                }
                else
                {
                    LogWrapper.LogError("damage number and txt are both invisible");
                }
            };
        }
        else
        {
            txtSprite.transform.localPosition = Vector3.zero;
        }

        NGUITools.SetActive(prototype.gameObject, false);
    }

    public UISprite[] SepareBlocks(string txt, GameObject prototype)
    {
        UISprite[] blocksSprite = new UISprite[txt.Length];

        for (int i = 0; i < txt.Length; i++)
        {
            string c = txt.Substring(i, 1);
            GameObject child = GameObject.Instantiate(prototype) as GameObject;
            child.transform.parent = this.table.transform;
            // Setting the parent keeps the world scale and position, so the local values are reset
            // to the table's space.
            child.transform.localScale = Vector3.one;
            child.transform.localPosition = Vector3.zero;
            UISprite childSprite = child.GetComponent<UISprite>();
            childSprite.spriteName = preStr + c + baseStr;
            childSprite.MakePixelPerfect();
            blocksSprite[i] = childSprite;
            // Clones of an inactive prototype start inactive, so each one is switched on here;
            // Begin hides the prototype afterwards.
            NGUITools.SetActive(child, true);
        }

        return blocksSprite;
    }
}
