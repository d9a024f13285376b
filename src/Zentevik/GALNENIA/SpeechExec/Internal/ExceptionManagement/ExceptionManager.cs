using System;

using Zentevik.GALNENIA.SpeechExec.Internal.Logging;

namespace Zentevik.GALNENIA.SpeechExec.Internal.ExceptionManagement
{
    /// <summary>
    /// Turns exceptions into text and publishes them to the shared logger.
    /// </summary>
    internal static class ExceptionManager
    {
        /// <summary>
        /// The exception's type, message and stack trace, with its inner exceptions.
        /// </summary>
        public static String ExceptionString(Exception exception)
        {
            return exception.ToString();
        }

        public static void Publish(Exception exception)
        {
            Logger.LogError(exception);
        }
    }
}
