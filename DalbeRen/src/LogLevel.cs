/*
 * Log severity levels, from DEBUG at 0 to ERROR at 2.
 */
namespace DalbeRen
{
    public enum LogLevel
    {
        DEBUG = 0,
        INFO,
        ERROR
    }
}
