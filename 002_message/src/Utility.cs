using System;
using System.Security.Cryptography;
using System.Text;

public static class Utility
{
    /// <summary>
    /// The MD5 of the text's UTF-8 bytes as 32 lower-case hex digits.
    /// </summary>
    public static string ComputeMD5(string text)
    {
        using (MD5 md5 = MD5.Create())
        {
            byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
            return BitConverter.ToString(hash).Replace("-", string.Empty).ToLower();
        }
    }

    /// <summary>
    /// The share of the screen (as a camera viewport) that a view of the given size fills when it
    /// is fitted to the screen and centred: bars at the sides on a wider screen, above and below
    /// on a taller one.
    /// </summary>
    public static UnityEngine.Rect GetRealViewPortRect(float viewWidth, float viewHeight)
    {
        float screenAspect = (float)UnityEngine.Screen.width / UnityEngine.Screen.height;
        float viewAspect = viewWidth / viewHeight;
        if (screenAspect > viewAspect)
        {
            float w = viewAspect / screenAspect;
            return new UnityEngine.Rect((1f - w) / 2f, 0f, w, 1f);
        }
        float h = screenAspect / viewAspect;
        return new UnityEngine.Rect(0f, (1f - h) / 2f, 1f, h);
    }
}
