using System;

namespace 第三代915发卡器V2.Util
{
    class Utils
    {
        /// <summary>
        /// Turns each pair of hex digits into one byte: "1A2B" gives {0x1A, 0x2B}.
        /// </summary>
        public static byte[] HexStringToByteArray(string hexString)
        {
            byte[] bytes = new byte[hexString.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            }
            return bytes;
        }
    }
}
