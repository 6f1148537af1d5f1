/*
 * Drives one floating combat number. It places the number in front of its target as seen by the
 * main camera, picks text, sprite and scale by hit type, and starts its animation. SetPosition
 * also sets the PositionCtrl path to end 400 units higher. SetText writes to the TextSpriteAnim on
 * the same object and sets the static TextSpriteAnim.preStr, which every instance shares. Show
 * resets the scale to 0.01 and calls Begin. SetPause freezes or resumes each animation component,
 * including one AlphaControl per child of the number table.
 */
using UnityEngine;
using Match;

public class TextContrl : UIBasePane
{
    public UISprite txtSprite;

    /// <summary>
    /// pos is moved into the camera's local space, its z is reduced by 10, and it is moved back,
    /// which shifts it toward the camera along the view axis. A point at local z 50 ends at z 40.
    /// </summary>
    public void SetPosition(Vector3 pos)
    {
        Vector3 val = Camera.main.transform.worldToLocalMatrix.MultiplyPoint(pos);
        float subZ = 10;
        val.z = val.z - subZ;
        var wPos = Camera.main.transform.localToWorldMatrix.MultiplyPoint(val);
        this.transform.position = wPos;

        var animPos = transform.GetComponent<PositionCtrl>();
        animPos.from = wPos;
        // The path keeps x and z and rises 400 in world y.
        animPos.to = new Vector3(wPos.x, wPos.y + 400, wPos.z);
    }

    public void SetText(HitDamageType type, string txt)
    {
        // bActiveTable is always true, so every branch that passes it shows the table.
        bool bActiveTable = true;
        // Defaults set before the type branches: raw text, sprite shown, table at scale 1 and
        // shown. Each branch below overrides some of these.
        this.transform.GetComponent<TextSpriteAnim>().text = txt;
        NGUITools.SetActive(txtSprite.gameObject, true);
        var table = this.transform.GetComponent<TextSpriteAnim>().table;

        table.enabled = true;
        table.transform.localScale = Vector3.one;
        NGUITools.SetActive(table.gameObject, bActiveTable);

        // A critical hit adds a "-" prefix and scales both the sprite and the table to 1.3.
        if (type == HitDamageType.HDT_Critical)
        {
            this.transform.GetComponent<TextSpriteAnim>().text = "-" + txt;
            NGUITools.SetActive(txtSprite.gameObject, true);
            txtSprite.spriteName = "baoji";
            txtSprite.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            TextSpriteAnim.preStr = "baoji";
            table.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            NGUITools.SetActive(table.gameObject, bActiveTable);
        }
        else if (type == HitDamageType.HDT_Block)
        {
            this.transform.GetComponent<TextSpriteAnim>().text = "-" + txt;
            NGUITools.SetActive(txtSprite.gameObject, true);
            txtSprite.spriteName = "gedang";
            txtSprite.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            TextSpriteAnim.preStr = "gedang";
            NGUITools.SetActive(table.gameObject, bActiveTable);
        }
        else if (type == HitDamageType.HDT_Miss)
        {
            // A miss shows only the sprite: the text and preStr are emptied and the table is
            // hidden.
            this.transform.GetComponent<TextSpriteAnim>().text = string.Empty;
            NGUITools.SetActive(txtSprite.gameObject, true);
            txtSprite.spriteName = "shanbi";
            txtSprite.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            TextSpriteAnim.preStr = string.Empty;
            NGUITools.SetActive(table.gameObject, false);
        }
        else if (type == HitDamageType.HDT_AddHp)
        {
            // Healing adds a "+" prefix and hides the sprite.
            this.transform.GetComponent<TextSpriteAnim>().text = "+" + txt;
            NGUITools.SetActive(txtSprite.gameObject, false);
            txtSprite.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            TextSpriteAnim.preStr = "zhiliao";
            NGUITools.SetActive(table.gameObject, bActiveTable);
        }
        else if(type == HitDamageType.HDT_MagicAvoid)
        {
            this.transform.GetComponent<TextSpriteAnim>().text = "-" + txt;
            txtSprite.spriteName = "mianyi";
            NGUITools.SetActive(txtSprite.gameObject, true);
            txtSprite.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            TextSpriteAnim.preStr = "zhiliao";
            NGUITools.SetActive(table.gameObject, false);
        }
        else if(type == HitDamageType.HDT_PhysicalAvoid)
        {
            this.transform.GetComponent<TextSpriteAnim>().text = "-" + txt;
            txtSprite.spriteName = "mianyi";
            NGUITools.SetActive(txtSprite.gameObject, true);
            txtSprite.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            TextSpriteAnim.preStr = "zhiliao";
            NGUITools.SetActive(table.gameObject, false);
        }
        else
        {
            // Any type not matched above shows "-" with the table and hides the sprite.
            this.transform.GetComponent<TextSpriteAnim>().text = "-" + txt;
            NGUITools.SetActive(txtSprite.gameObject, false);
            txtSprite.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            TextSpriteAnim.preStr = "shanbi";
            NGUITools.SetActive(table.gameObject, true);
        }
    }

    public void Show()
    {
        // The scale is reset on every show, so a reused pooled object does not keep its last
        // scale.
        transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        NGUITools.SetActive(transform.gameObject, true);
        transform.GetComponent<TextSpriteAnim>().Begin();
    }

    public void Hide()
    {
        NGUITools.SetActive(transform.gameObject, false);
    }

    public void SetPause(bool isPause)
    {
        // These components must all be present, because the GetComponent results are used without
        // checks.
        transform.GetComponent<PositionCtrl>().SetPause(isPause);
        transform.GetComponent<ShowTimeCtrl>().IsPause = isPause;
        txtSprite.GetComponent<AlphaControl>().SetPause(isPause);
        var table = this.transform.GetComponent<TextSpriteAnim>().table;

        // Walks the table's children from last to first, and each child must carry an
        // AlphaControl.
        for (int i = table.transform.childCount; i > 0; i--)
        {
            Transform item = table.transform.GetChild(i - 1);
            item.GetComponent<AlphaControl>().SetPause(isPause);
        }
    }
}
