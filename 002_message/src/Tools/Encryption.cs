using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace Tools
{
    public class Encryption
    {
        public static byte[] EncryptKey;

        static Dictionary<byte, byte> mRotStrMap = new Dictionary<byte, byte>();
        public static void InitEncryption()
        {
            string source = @"!""#$%&'()*+,-./0123456789:;<=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[\]^_`abcdefghijklmnopqrstuvwxyz{|}~";
            string destination = @"PQRSTUVWXYZ[\]^_`abcdefghijklmnopqrstuvwxyz{|}~!""#$%&'()*+,-./0123456789:;<=>?@ABCDEFGHIJKLMNO";
            // Both strings are ASCII and equal in length, so each character is one byte and the
            // pairs line up index by index.
            byte[] sourceBytes = Encoding.UTF8.GetBytes(source);
            byte[] destBytes = Encoding.UTF8.GetBytes(destination);
            for (int i = 0; i < sourceBytes.Length; i++)
            {
                // Dictionary.Add throws on a duplicate key, so a second InitEncryption call fails
                // here.
                mRotStrMap.Add(sourceBytes[i], destBytes[i]);
            }

            TextAsset keyAsset = UnityEngine.Resources.Load("DATA/key") as TextAsset;
            EncryptKey = keyAsset.bytes;

        }






        /// =============== 协议tcp通讯简单加密解密 =============
        public static void DecryptData(byte[] data)
        {
            if(data==null)
            {
                return;
            }
            //XOR加密
            for (int i = 0; i < data.Length; ++i)
            {
                // The key repeats: byte i uses key byte i modulo the key length.
                data[i] ^= EncryptKey[i % EncryptKey.Length];
            }
            RotBytes(data, false);
        }

        public static byte[] EncryptData(string pstr)
        {
            byte[] data = Encoding.UTF8.GetBytes(pstr);
            RotBytes(data, true);
            //XOR加密
            for (int i = 0; i < data.Length; ++i)
            {
                data[i] ^= EncryptKey[i % EncryptKey.Length];
            }
            return data;
        }
        /// <summary>
        /// Changes the caller's array and returns that same array.
        /// </summary>
        public static byte[] EncryptData(byte[] data)
        {
            RotBytes(data, true);
            //XOR加密
            for (int i = 0; i < data.Length; ++i)
            {
                data[i] ^= EncryptKey[i % EncryptKey.Length];
            }
            return data;
        }

        static void RotBytes(byte[] sbytes, bool rotback)
        {
            //4.映射
            for (int pos = 0; pos < sbytes.Length; ++pos)
            {
                // Bytes outside the table, such as spaces, control bytes and non-ASCII UTF-8
                // bytes, pass through unchanged.
                if (mRotStrMap.ContainsKey(sbytes[pos]))
                {
                    sbytes[pos] = mRotStrMap[sbytes[pos]];
                }
            }
        }
    }
}
