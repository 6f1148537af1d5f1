/*
 * Builds rich-text markup strings for confirm and message text by filling the static font and
 * image templates below with string.Format. Each getter wraps its argument in a font tag with a
 * fixed font, color and size, or with caller-given values. The gold and silver helpers put an
 * image tag before the formatted count. The methods keep no state, so they can be called in any
 * order.
 */
using UnityEngine;

internal class ConfirmStrFormatUtil
{
    /// <summary>
    /// The color goes in slot {0} and the text in {1}, the reverse of most templates here, so
    /// callers must pass the color first.
    /// </summary>
    private static string ColorStr = "<font color='{0}'>{1}</font>";
    private static string BaseStr = "<font name='UI/Font/FZY3JW' color='ffe4b4' size='20'>{0}</font>";
    private static string CountStr = "<font name='Arial' size='22'>{0}</font>";
    private static string ImportantText = "<font name='UI/Font/FZDHTJW' color='ffea00' size='22'>{0}</font>";
    private static string Important2Text = "<font name='UI/Font/FZDHTJW' color='' size='22'><gradient topColor='#fffce1' bottomColor='#eabc85'>{0}</gradient></font>";
    /// <summary>
    /// The spaces around {0} pad the name on both sides; RoleName_NoGap below is the same template
    /// without them.
    /// </summary>
    private static string RoleName = "<font name='UI/Font/FZDHTJW' color='{1}' size='22'> {0} </font>";
    private static string RoleName_NoGap = "<font name='UI/Font/FZDHTJW' color='{1}' size='22'>{0}</font>";


    private static string GoldCountStr = "<font name='Arial' color='#ea8d1a' size='22'>{0}</font>";
    private static string SliverCountStr = "<font name='Arial' color='#ffe4b4' size='22'>{0}</font>";

    public static string GoldImg = "<img name='cash'></img>";
    public static string SliverImg = "<img name='moneyIcon'></img>";
    /// <summary>
    /// Puts the divider image on its own line: a newline, two tabs, the image tag, then a newline.
    /// </summary>
    public static string LineImg = "\n\t\t<img name='lineSpr'></img>\n";

    public static string GetBaseFormatStr(string str)
    {
        return string.Format(BaseStr, str);
    }

    public static string GetColorFormatStr(string str, string color)
    {
        // The arguments go in the order color, then text, to match ColorStr's slots.
        return string.Format(ColorStr, color, str);
    }

    public static string GetNormalCount(int count)
    {
        // The int is formatted with the default formatting, so 1500 becomes the text 1500 in Arial
        // size 22, with no color attribute.
        return string.Format(CountStr, count);
    }

    public static string GetNormalCount(string count, int size = 22, string color = "#88d52c")
    {
        // Here the count is already text and the size and color are chosen by the caller, so
        // GetNormalCount("x5") gives Arial size 22 in the default color.
        return string.Format("<font name='Arial' color='{2}' size='{1}'>{0}</font>", count, size, color);
    }

    /// <summary>
    /// 获取重要字体
    /// </summary>
    /// <param name="str">字符串</param>
    /// <returns>返回编辑后的字符串</returns>
    public static string GetImportantText(string str)
    {
        return string.Format(ImportantText, str);
    }

    /// <summary>
    /// 获取重要字体, 渐变暗黄
    /// </summary>
    /// <param name="str">字符串</param>
    /// <returns>返回编辑后的字符串</returns>
    public static string GetImportant2Text(string str)
    {
        return string.Format(Important2Text, str);
    }

    /// <summary>
    /// 获取角色名
    /// </summary>
    /// <param name="name">姓名</param>
    /// <param name="hasGap">是否带空格</param>
    /// <param name="color">颜色</param>
    /// <returns>返回编辑后的字符串</returns>
    public static string GetRoleName(string name, bool hasGap = true, string color = "#a5c442")
    {
        // A true hasGap uses the padded template, which adds one space on each side of the name.
        if (hasGap)
        {
            return string.Format(RoleName, name, color);
        }
        else
        {
            return string.Format(RoleName_NoGap, name, color);
        }
    }

    public static string GetGoldImgAndCount(int count)
    {
        // GetGoldImgAndCount(150) gives the cash image tag followed by a font tag holding 150,
        // with no separator between them.
        return GoldImg + string.Format(GoldCountStr, count);
    }

    public static string GetSliverImgAndCount(int count)
    {
        return SliverImg + string.Format(SliverCountStr, count);
    }
}
