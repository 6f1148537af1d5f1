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
}
