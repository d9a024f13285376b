/*
 * Wraps log4net loggers behind the module's ILog. Each instance holds two log4net loggers from
 * this assembly's repository, one under the given name and one under "Usage." plus that name, so
 * the host's configuration can set usage entries apart through the "Usage" branch of the
 * hierarchy. The static LogError methods write to one shared logger named after this class, for
 * code with no ILog at hand.
 */
using System;

using Zentevik.GALNENIA.SpeechExec.Internal.ExceptionManagement;

namespace Zentevik.GALNENIA.SpeechExec.Internal.Logging
{
    /// <summary>
    /// An ILog backed by the log4net logger of the same name, so that the host's log4net
    /// configuration sets its levels and outputs. Usage entries go to a log4net logger of their
    /// own, named "Usage." and the name, so that their level is set apart.
    /// </summary>
    internal class Logger : ILog
    {
        #region private fields

        /// <summary>
        /// Named by the class's full name, so its level is set in the configuration under that
        /// name.
        /// </summary>
        private static readonly log4net.ILog _SharedLog = log4net.LogManager.GetLogger(typeof(Logger).Assembly, typeof(Logger).FullName);

        private readonly log4net.ILog _Log;
        private readonly log4net.ILog _UsageLog;

        #endregion


        #region construction helpers

        private Logger(String name)
        {
            // log4net returns the same logger for the same name within a repository, so many
            // Logger instances over one name share their levels and appenders.
            _Log = log4net.LogManager.GetLogger(typeof(Logger).Assembly, name);
            _UsageLog = log4net.LogManager.GetLogger(typeof(Logger).Assembly, "Usage." + name);
        }

        /// <summary>
        /// Always makes a new wrapper; nothing is cached here.
        /// </summary>
        public static ILog GetLogger(String name)
        {
            return new Logger(name);
        }

        #endregion


        #region shared logger

        public static void LogError(String message)
        {
            _SharedLog.Error(message);
        }

        public static void LogError(Exception exception)
        {
            // The exception is logged as the text ExceptionManager.ExceptionString makes of it.
            _SharedLog.Error(ExceptionManager.ExceptionString(exception));
        }

        #endregion


        #region ILog

        public bool IsDebugEnabled
        {
            get { return _Log.IsDebugEnabled; }
        }

        public bool IsInfoEnabled
        {
            get { return _Log.IsInfoEnabled; }
        }

        public bool IsWarnEnabled
        {
            get { return _Log.IsWarnEnabled; }
        }

        public bool IsErrorEnabled
        {
            get { return _Log.IsErrorEnabled; }
        }

        /// <summary>
        /// Asked at Info because UsageLog writes at Info, so this answers whether a usage entry
        /// would be written.
        /// </summary>
        public bool IsUsageLogEnabled
        {
            get { return _UsageLog.IsInfoEnabled; }
        }

        public void Debug(String message)
        {
            _Log.Debug(message);
        }

        public void Info(String message)
        {
            _Log.Info(message);
        }

        public void Warn(String message)
        {
            _Log.Warn(message);
        }

        public void Error(String message)
        {
            _Log.Error(message);
        }

        public void Fatal(String message)
        {
            _Log.Fatal(message);
        }

        public void UsageLog(String message)
        {
            _UsageLog.Info(message);
        }

        #endregion
    }
}
