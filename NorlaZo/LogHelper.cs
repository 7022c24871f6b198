/*
 * Provides a static logging entry point whose empty body discards each message.
 */
namespace NorlaZo
{
    class LogHelper
    {
        public static void Log(string szContent)
        {
        }
    }
}
