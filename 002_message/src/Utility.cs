using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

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
    /// The camera viewport (0..1 of the screen) of a view of the given size in UI units, centred on
    /// the screen.
    /// </summary>
    public static Rect GetRealViewPortRect(float view_width, float view_height)
    {
        UIRoot root = UnityEngine.Object.FindObjectOfType<UIRoot>();
        float adjustment = root != null ? root.pixelSizeAdjustment : 1f;
        float w = Mathf.Clamp01(view_width / (Screen.width * adjustment));
        float h = Mathf.Clamp01(view_height / (Screen.height * adjustment));
        return new Rect((1f - w) / 2f, (1f - h) / 2f, w, h);
    }
}
