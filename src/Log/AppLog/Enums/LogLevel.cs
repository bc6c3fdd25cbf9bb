/*
 * Byte-backed severity levels, numbered upward from DEBUG at 0 to DISABLE at 6.
 */
namespace SwissArmyKnife.Log.AppLog.Enums
{
    public enum LogLevel : byte
    {
        DEBUG = 0,
        INFO = 1,
        NOTICE = 2,
        WARNING = 3,
        ERROR = 4,
        FATAL = 5,
        DISABLE = 6,
    }
}
