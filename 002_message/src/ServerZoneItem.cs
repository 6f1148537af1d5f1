/*
 * Zone name entry in the left list of the server picker. When the selection base class reports a
 * change, it swaps the selected and normal backgrounds. It also switches the label's gradient and
 * effect colours between a warm highlighted set and a muted one.
 */
using UnityEngine;

public class ServerZoneItem : UISelectItem
{
    public GameObject bgSelect;
    public GameObject bgNormal;
    public UILabel zoneLabel;
    
    public void SetData(string zoneName)
    {
        zoneLabel.text = zoneName;
    }

    protected override void OnSelecedHandler(bool select)
    {
        if (select)
        {
            NGUITools.SetActive(bgSelect, true);
            NGUITools.SetActive(bgNormal, false);
            zoneLabel.gradientTop = new Color(255 / 255f, 219 / 255f, 123 / 255f);
            zoneLabel.gradientBottom = new Color(253 / 255f, 154 / 255f, 38 / 255f);
            zoneLabel.effectColor = new Color(40 / 255f, 23 / 255f, 16 / 255f);
        }
        else
        {
            NGUITools.SetActive(bgSelect, false);
            NGUITools.SetActive(bgNormal, true);
            zoneLabel.gradientTop = new Color(255 / 255f, 255 / 255f, 230 / 255f);
            zoneLabel.gradientBottom = new Color(181 / 255f, 143 / 255f, 111 / 255f);
            zoneLabel.effectColor = new Color(47 / 255f, 20 / 255f, 0f );
        }
    }
}
