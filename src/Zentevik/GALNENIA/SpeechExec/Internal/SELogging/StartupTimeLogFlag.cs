namespace Zentevik.GALNENIA.SpeechExec.Internal.SELogging
{
    /// <summary>
    /// Process-wide flag that keeps the startup banner to one.
    /// </summary>
    internal static class StartupTimeLogFlag
    {
        public static bool AssemblyInfoHasBeenLogged
        {
            get;
            set;
        }
    }
}
