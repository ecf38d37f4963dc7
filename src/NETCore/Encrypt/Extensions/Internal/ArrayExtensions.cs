namespace NETCore.Encrypt.Extensions.Internal
{
    /// <summary>
    /// 数组扩展
    /// </summary>
    static class ArrayExtensions
    {
        /// <summary>
        /// 数组截取
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="arr"></param>
        /// <param name="start">起始索引</param>
        /// <param name="count">截取数量</param>
        /// <returns></returns>
        internal static T[] Sub<T>(this T[] arr, int start, int count)
        {
            // Copies count elements starting at start. If start + count passes the end of the
            // array, it throws IndexOutOfRangeException. A count of 0 returns an empty array.
            T[] result = new T[count];
            for (int i = 0; i < count; i++)
            {
                result[i] = arr[start + i];
            }
            return result;
        }
    }
}
