/*
 * Global debug switch; a public static field that starts false.
 */
namespace EVVANOR
{
    public static class Platform
    {
        public static bool IsDebug = false;
    }
}
