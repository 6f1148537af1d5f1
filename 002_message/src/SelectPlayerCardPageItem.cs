/*
 * A page dot that switches between its selected and unselected sprite as the select group marks
 * it.
 */
using UnityEngine;

public class SelectPlayerCardPageItem : UISelectItem 
{
    public UISprite signSpr;

    public void SetData()
    { 
        signSpr.spriteName = "dian2";
    }

    protected override void OnSelecedHandler(bool select)
    {
        base.OnSelecedHandler(select);
        signSpr.spriteName = select ? "dian" : "dian2";
    }
}
