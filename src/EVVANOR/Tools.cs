using System;

namespace EVVANOR
{
    public static class Tools
    {
        /// <summary>
        /// The device's UTC time in seconds since 1970.
        /// </summary>
        public static long GetNowTimeStamp()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }
    }
}
