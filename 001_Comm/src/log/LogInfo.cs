/*
 * Keeps one lazily created logger that sets up log4net in code, with no config file. The first
 * GetInstance call builds a rolling file appender under the app's Log folder, attaches it to the
 * root with level All, and gets a named logger. Info, Error, Debug and WARNING forward a message
 * only when its level is enabled. Close shuts down log4net as a whole.
 */
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;
using log4net.Repository.Hierarchy;
using System;
using System.IO;

namespace Comm.log
{
    public class LogInfo
    {
        protected ILog _logger;
        private static LogInfo Singleton { get; set; }

        /// <summary>
        /// Created on first use, so the log file setup happens at the first call, not at startup.
        /// </summary>
        public static LogInfo GetInstance()
        {
            if (Singleton == null)
            {
                Singleton = new LogInfo();
            }
            return Singleton;
        }
        public void Close()
        {
            log4net.LogManager.Shutdown();
        }
        private LogInfo()
        {
            string _strFilePath = AppDomain.CurrentDomain.BaseDirectory + "\\Log\\logInfo.log";
            Hierarchy hierarchy = (Hierarchy)LogManager.GetRepository();
            // Marking the repository configured lets log4net write without any XML configuration.
            hierarchy.Configured = true;

            RollingFileAppender appender = new RollingFileAppender();
            appender.Name = "logger";
            appender.File = _strFilePath;
            appender.AppendToFile = true;
            // The active file keeps the name logInfo.log; rolled files get the date pattern,
            // yyyyMMdd followed by .log, appended.
            appender.StaticLogFileName = true;
            appender.CountDirection = 1;
            appender.RollingStyle = RollingFileAppender.RollingMode.Date;
            // MinimalLock opens and closes the file around each write, so other processes can open
            // it between writes.
            appender.LockingModel = new FileAppender.MinimalLock();
            appender.DatePattern = "_yyyyMMdd\".log\"";

            PatternLayout layout = new PatternLayout("%date [%-5level] %message%newline");
            appender.Layout = layout;

            hierarchy.Root.AddAppender(appender);
            // log4net applies appender settings only after ActivateOptions, so this must follow
            // all the property assignments above.
            appender.ActivateOptions();
            hierarchy.Root.Level = log4net.Core.Level.All;

            // The appender hangs off the root, so this named logger inherits it and the All level.
            this._logger = LogManager.GetLogger("logger");
        }
        public void Info(string msg)
        {
            if (this._logger.IsInfoEnabled)
            {
                this._logger.Info(msg);
            }
        }
        public void Error(string msg)
        {
            if (this._logger.IsErrorEnabled)
            {
                this._logger.Error(msg);
            }
        }
        public void Debug(string msg)
        {
            if (this._logger.IsDebugEnabled)
            {
                this._logger.Debug(msg);
            }
        }
        public void WARNING(string msg)
        {
            if (this._logger.IsWarnEnabled)
            {
                this._logger.Warn(msg);
            }
        }

    }
}
