using System;

namespace Zentevik.GALNENIA.SpeechExec.Internal.Logging
{
    /// <summary>
    /// A named logger: a switch for each level and a writer for each level.
    /// </summary>
    internal interface ILog
    {
        bool IsDebugEnabled { get; }
        bool IsInfoEnabled { get; }
        bool IsWarnEnabled { get; }
        bool IsErrorEnabled { get; }
        bool IsUsageLogEnabled { get; }

        void Debug(String message);
        void Info(String message);
        void Warn(String message);
        void Error(String message);
        void Fatal(String message);
        void UsageLog(String message);
    }
}
