namespace EVVANOR
{
    public static class GetServerData
    {
        /// <summary>
        /// Whether a server time was fetched; nothing fetches one, so it stays false.
        /// </summary>
        public static bool IsGetServerTime;
    }
}
