namespace ZALMERA.Common
{
    internal static class ProtectionLogger
    {
        internal static void LogMessage(string protectionMessage)
        {
        }
        internal static void LogMessage(string protectionMessage, params object[] args)
        {
        }

    }
}
