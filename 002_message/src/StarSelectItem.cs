/*
 * A star-level toggle item whose sign sprite is shown exactly while the base item reports it as
 * selected.
 */
using UnityEngine;

public class StarSelectItem : UISelectItem
{
    public enum StarNum
    {
        one=1, two=2, three=3, four=4
    }
    public StarNum starNum;
    public GameObject signSprite;

    protected override void OnSelecedHandler(bool select)
    {
        base.OnSelecedHandler(select);
        NGUITools.SetActive(signSprite, select);
    }
}
