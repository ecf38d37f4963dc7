/*
 * Converts between byte arrays and hexadecimal text: ToHexString writes two uppercase digits per
 * byte, and ToBytes reads the text back two digits at a time.
 */
using System.Text;

namespace NETCore.Encrypt.Extensions.Internal
{
    /// <summary>
    /// 字节数组和字符串扩展
    /// </summary>
    static class BytesAndStringExtensions
    {
        /// <summary>
        /// 16进制
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        internal static string ToHexString(this byte[] bytes)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
            {
                // X2 gives exactly two uppercase digits, so 0x0A becomes "0A" and the text is
                // always twice as long as the array.
                sb.Append(bytes[i].ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 转换为字节数组
        /// </summary>
        /// <param name="hex"></param>
        /// <returns></returns>
        internal static byte[] ToBytes(this string hex)
        {
            //为0时特殊处理
            if (hex.Length == 0)
            {
                // Empty text yields a one-byte zero array, not an empty one.
                return new byte[1] { 0 };
            }
            //奇数则前面加0
            if (hex.Length % 2 == 1)
            {
                // Left-padding keeps the value: "ABC" becomes "0ABC", giving bytes 0x0A, 0xBC.
                hex = "0" + hex;
            }
            var bytes = new byte[hex.Length / 2];
            for (int i = 0; i < hex.Length / 2; i++)
            {
                bytes[i] = byte.Parse(hex.Substring(2 * i, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
            }
            return bytes;
        }
    }
}
