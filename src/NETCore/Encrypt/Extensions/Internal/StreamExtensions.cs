using System.IO;

namespace NETCore.Encrypt.Extensions.Internal
{
    /// <summary>
    /// stream 扩展
    /// </summary>
    static class StreamExtensions
    {
        /// <summary>
        /// 写入字节数组
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="bytes"></param>
        public static void WriteAll(this Stream stream, byte[] bytes)
        {
            // Writes the whole array in one call. A null array throws before Write runs.
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
