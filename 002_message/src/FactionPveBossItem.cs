/*
 * Shows one boss entry of a faction level list. SetData fills the name, power, score and head
 * picture from a level template, and picks the name colour, border sprite, background sprite and
 * content offset by the entry's index. A click on the listener calls back with the stored
 * template, so SetData must run before the item can report a click.
 */
using UnityEngine;
using Logic;

public class FactionPveBossItem : MonoBehaviour
{
    public CardHeadTexture cardHead;
    public UISprite imgBorder;
    public UISprite imgBg;
    public UILabel labelName;
    public UILabel labelPower;
    public UILabel labelScore;
    public UIEventListener listener;
    public GameObject ojContent;

    /// <summary>
    /// Set by SetData; OnItemClick does nothing while it is null.
    /// </summary>
    private System.Action<FactionDuplicateLevelTemplate> onClick;
    private FactionDuplicateLevelTemplate levelTemp;

    /// <summary>
    /// Indexed by list position through GetNameTextColor. Each of the four style tables has five
    /// entries, so position 4 and every later position share the last entry.
    /// </summary>
    private static Color[] colors = new Color[] { new Color(0.99607843f, 0.8784314f, 0.77254903f), new Color(0.64705884f, 0.76862746f, 0.25882354f), new Color(0.29411766f, 0.52156866f, 0.8980392f),
    new Color(0.63529414f, 0.40392157f, 0.98039216f), new Color(0.87058824f, 0.33333334f, 0.09019608f)};


    private static string[] headBorderNames = new string[] { "putongfuben_fenbendengjikuang_jiandan", "putongfuben_fenbendengjikuang_jiandan", "putongfuben_fenbendengjikuang_jiandan" , "putongfuben_fenbendengjikuang_putong", "putongfuben_fenbendengjikuang_boss" }; 

    private static string[] headBgNames = new string[] { "circle-border-gen-white-high-bg", "circle-border-gen-green-high-bg", "circle-border-gen-blue-high-bg", "circle-border-gen-magenta-high-bg", "circle-border-gen-orange-high-bg" }; 

    /// <summary>
    /// Only the last entry moves the content, 16 units down.
    /// </summary>
    private static Vector3[] posList = new Vector3[] { new Vector3(0,0,0), new Vector3(0, 0, 0), 
    new Vector3(0, 0, 0), new Vector3(0, 0, 0), new Vector3(0, -16, 0) };

    public void SetData(int index,FactionDuplicateLevelTemplate levelTemp, System.Action<FactionDuplicateLevelTemplate> onClick)
    {
        this.levelTemp = levelTemp;

        labelName.text = levelTemp.mName;
        labelName.color = GetNameTextColor(index);

        imgBorder.spriteName = GetBorderName(index);
        imgBorder.MakePixelPerfect();

        imgBg.spriteName = GetBgName(index);
        imgBg.MakePixelPerfect();

        ojContent.transform.localPosition = GetContentPos(index);

        labelPower.text = UIUtil.GetBitmapNumberWithPrefix(levelTemp.mRecommentPower, "y");
        labelScore.text ="+"+ levelTemp.mRewardScore.ToString();

        this.onClick = onClick;

        listener.onClick = OnItemClick;
        cardHead.SetData(levelTemp.mHead, "UI/HeadIcon/", 3);
    }

    void OnItemClick(GameObject go)
    {
        if (onClick != null)
        {
            onClick(levelTemp);
        }
    }

    private Color GetNameTextColor(int index)
    {
        // Clamping keeps any index in range: index 7 reads entry 4 and index -1 reads entry 0. The
        // other three lookups below clamp the same way.
        index = Mathf.Clamp(index, 0, colors.Length-1);
        return colors[index];
    }

    private string GetBorderName(int index)
    {
        index = Mathf.Clamp(index, 0, headBorderNames.Length - 1);
        return headBorderNames[index];
    }

    private string GetBgName(int index)
    {
        index = Mathf.Clamp(index, 0, headBgNames.Length - 1);
        return headBgNames[index];
    }

    private Vector3 GetContentPos(int index)
    {
        index = Mathf.Clamp(index, 0, posList.Length - 1);
        return posList[index];
    }
}
