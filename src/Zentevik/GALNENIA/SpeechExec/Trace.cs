/*
 * Static logging front end for this assembly: the static constructor fetches a logger named after
 * the assembly and builds a startup banner from the entry assembly's name and version and the OS
 * version. Each method checks the logger and the matching level before writing. Log and the
 * LogError, LogEnter, LogReturn and LogDebug overloads write the banner at Fatal level ahead of
 * their message, guarded by StartupTimeLogFlag; LogWarning, LogUsage and PublishException do not.
 * When error logging is off, the LogError overloads hand their input to the static Logger.LogError
 * instead.
 */
using System;
using System.Reflection;
using Zentevik.GALNENIA.SpeechExec.Internal.ExceptionManagement;
using Zentevik.GALNENIA.SpeechExec.Internal.Logging;
using Zentevik.GALNENIA.SpeechExec.Internal.SELogging;
using Zentevik.GALNENIA.SpeechExec.Core;

namespace Zentevik.GALNENIA.SpeechExec
{
    internal class Trace
    {
        /// <summary>
        /// Both are set only in the static constructor; a null logger silences every method except
        /// the LogError fallbacks and PublishException.
        /// </summary>
        private static ILog ModuleLogger = null;
        private static string m_sStartupInfo = "";

        static Trace()
        {
            ModuleLogger = Logger.GetLogger(typeof(Trace).Assembly.GetName().Name);
            try
            {
                Assembly entryAssembly = Assembly.GetEntryAssembly();
                // GetEntryAssembly can return null, and then the banner stays an empty string, as
                // it also does if anything inside the try throws.
                if (entryAssembly != null)
                {
                    AssemblyName entryName = entryAssembly.GetName();
                    m_sStartupInfo = "\n*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-\n" + "Entry assembly: " +
                                   entryName.Name + "\n" + "File version  : " +
                                   entryName.Version.ToString() +
                                   "\n" + "OS            : " +
                                   System.Environment.OSVersion.ToString() +
                                   "\n*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-*-\n";
                }
            }
            catch
            {

            }

        }

        /////////////////////////
        // General trace function
        /////////////////////////
        internal static void Log(string message)
        {
            // Info level gates this method, while the banner itself goes out through Fatal.
            if (ModuleLogger != null && ModuleLogger.IsInfoEnabled)
            {
                innerLogStartupInfo();
                innerLogInfo(message);
            }
        }

        #region startup info

        private static void innerLogStartupInfo()
        {
            if (StartupTimeLogFlag.AssemblyInfoHasBeenLogged)
            {
                return;
            }

            // The flag is set before writing, so the banner is not retried if the write throws,
            // and later calls return early.
            StartupTimeLogFlag.AssemblyInfoHasBeenLogged = true;

            if (ModuleLogger != null)
            {
                ModuleLogger.Fatal(m_sStartupInfo);        // display them also in release mode
            }
        }

        #endregion

        private static void innerLogInfo(string message)
        {
            if (ModuleLogger != null)
            {
                ModuleLogger.Info(message);
            }
        }

        internal static void LogUsage(string message)
        {
            // Usage messages have their own switch, IsUsageLogEnabled, and never emit the banner.
            if (ModuleLogger != null && ModuleLogger.IsUsageLogEnabled)
            {
                ModuleLogger.UsageLog(message);
            }
        }

        /// <summary>
        /// Tests the same condition that Log checks, so a caller can skip building a message when
        /// Info is off.
        /// </summary>
        internal static bool IsLogEnabled()
        {
            if (ModuleLogger == null || !ModuleLogger.IsInfoEnabled)
            {
                return false;
            }
            return true;
        }

        internal static void LogWarning(string message)
        {
            if (ModuleLogger != null && ModuleLogger.IsWarnEnabled)
            {
                ModuleLogger.Warn(message);
            }
        }

        internal static void LogError(string message, Exception exception)
        {
            // In the fallback only the message is passed on; the exception's text is written only
            // when this logger has Error enabled.
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Error(message);
                ModuleLogger.Error(ExceptionManager.ExceptionString(exception));
            }
            else
            {
                //log an exception anyway
                Zentevik.GALNENIA.SpeechExec.Internal.Logging.Logger.LogError(message);
            }
        }

        internal static void LogError(string message)
        {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Error(message);
            }
            else
            {
                //log an exception anyway
                Zentevik.GALNENIA.SpeechExec.Internal.Logging.Logger.LogError(message);
            }
        }

        internal static bool IsLogErrorEnabled()
        {
            if (ModuleLogger == null || !ModuleLogger.IsErrorEnabled)
            {
                return false;
            }
            return true;
        }

        internal static void LogError(Exception ex)
        {
            if (ModuleLogger != null && ModuleLogger.IsErrorEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Error(ExceptionManager.ExceptionString(ex));
            }
            else
            {
                //log an exception anyway
                Zentevik.GALNENIA.SpeechExec.Internal.Logging.Logger.LogError(ex);
            }
        }

        internal static void LogEnter(string ClassName, string functionName, string argumentFormat,
                                      params object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                try
                {
                    // Example: LogEnter("SequencedRecordingVM",
                    // "SpeechExecDictation_FileLengthChanged", "{0}", 3000) writes
                    // SequencedRecordingVM.SpeechExecDictation_FileLengthChanged(3000).
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + string.Format(argumentFormat, args) + ")");
                }
                catch
                {
                    // do not disturb program execution because of logging
                }
            }
        }

        internal static void LogEnter(string ClassName, string functionName)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                // No formatting happens here, so no format error can occur and no try is used.
                ModuleLogger.Debug(ClassName + "." + functionName + "()");
            }
        }

        internal static void LogReturn(string ClassName, string functionName, string argumentFormat,
                                       params object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                try
                {
                    // Produces the same Class.Function(args) text as LogEnter, so the message
                    // alone does not show whether it marks entry or return.
                    ModuleLogger.Debug(ClassName + "." + functionName + "(" + string.Format(argumentFormat, args) + ")");
                }
                catch
                {
                    // do not disturb execution because of logging
                }
            }
        }

        internal static void LogDebug(String format, params object[] args)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                // With no arguments the text is written verbatim, so braces in a plain message are
                // not parsed as format items.
                if (args.Length > 0)
                {
                    ModuleLogger.Debug(string.Format(format, args));
                }
                else
                {
                    ModuleLogger.Debug(format);
                }
            }
        }

        internal static void LogDebug(Exception ex)
        {
            if (ModuleLogger != null && ModuleLogger.IsDebugEnabled)
            {
                innerLogStartupInfo();
                ModuleLogger.Debug(ExceptionManager.ExceptionString(ex));
            }
        }

        internal static void PublishException(Exception exception)
        {
            // Delegates straight to ExceptionManager.Publish without checking any log level or
            // writing the banner.
            ExceptionManager.Publish(exception);
        }


    }
}
