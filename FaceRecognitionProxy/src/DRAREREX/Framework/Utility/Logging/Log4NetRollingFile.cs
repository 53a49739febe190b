/*
 * Wraps one log4net logger and a size-based rolling file appender, both named after the logger, so
 * "DRAREREX" writes to DRAREREX.LOG. The constructor gets or creates a repository of that name and
 * prepares the appender, but the appender is attached only by ReConfigure on the first write, and
 * only if the repository is not yet configured. Each write method, under one lock, switches the
 * shared PatternLayout to that level's pattern, makes sure the repository is configured, then logs
 * the entry with a line break added. WriteInfo logs a banner of environment details under the same
 * lock, using a bare "%m" pattern.
 */
using System;
using System.Reflection;
using System.IO;
using System.Runtime.CompilerServices;

using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Layout;
using log4net.Config;
using log4net.Repository;

namespace DRAREREX.Framework.Utility.Logging
{
    class Log4NetRollingFile : ILogger
    {
        /// <summary>
        /// Every write method and ReConfigure lock on this object. C# locks are reentrant, so the
        /// Info call nested inside WriteInfo's lock does not deadlock.
        /// </summary>
        private object lockLogging = new object();
        /// <summary>
        /// CreateLogging gives Debug, Warning, Error and Fatal a pattern that includes %p. Info
        /// keeps this default, so info lines carry no level name.
        /// </summary>
        public ConversionLogPattern conversion = new ConversionLogPattern("[%t %d] %m");
        private RollingFileAppender m_appender = new RollingFileAppender();
        private string m_NameLogger;
        private string m_ConfigFile = "itvlog.xml";
        private ILog _logger;

        public string ConfigureFile { get { return m_ConfigFile; } }
        public string NameLogger { get { return m_NameLogger; } }
        public string LogFileName
        {
            get
            {
                return ((log4net.Appender.FileAppender)this.m_appender).File;
            }
            set
            {
                // The ".LOG" suffix is added here, so callers pass a base name: "Audit" becomes
                // "Audit.LOG". ActivateOptions applies the new name to the appender.
                if (String.IsNullOrEmpty(value))
                {
                    throw new System.ArgumentException();
                }
                ((log4net.Appender.FileAppender)this.m_appender).File = value + ".LOG";
                this.m_appender.ActivateOptions();
            }
        }

        public long MaxFileSize
        {
            get { return this.m_appender.MaxFileSize; }
            set
            {
                // Zero is accepted and only negative sizes throw. The size is in bytes.
                if (value < 0) throw new System.ArgumentException();
                this.m_appender.MaxFileSize = value;
                this.m_appender.ActivateOptions();
            }
        }
        public string ConversionPattern
        {
            get
            {
                // The type check is exact, so a layout derived from PatternLayout reads as empty
                // here, and the setter rejects it.
                if (this.m_appender.Layout.GetType() == typeof(log4net.Layout.PatternLayout))
                {
                    return (this.m_appender.Layout as PatternLayout).ConversionPattern;
                }
                return String.Empty;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    throw new System.ArgumentException();
                }
                if (this.m_appender.Layout.GetType() == typeof(log4net.Layout.PatternLayout))
                {
                    (this.m_appender.Layout as PatternLayout).ConversionPattern = value;
                    (this.m_appender.Layout as PatternLayout).ActivateOptions();
                }
                else
                {
                    throw new System.ArgumentException();
                }
            }
        }

        public Log4NetRollingFile(string nameLogger)
        {
            this.m_NameLogger = nameLogger;
            this.CreateLogging();
        }

        public void WriteInfo()
        {
            Assembly thisExe = Assembly.GetExecutingAssembly();
            System.Reflection.Module MyModule = thisExe.GetModules()[0];
            // Element {0} is the line break, so the format string below starts each new line with
            // {0}.
            object[] loggerInfo = {	System.Environment.NewLine,
                                    System.Environment.OSVersion.VersionString,
                                    System.Environment.OSVersion.Version,
                                    System.Environment.ProcessorCount,
                                    System.Environment.WorkingSet,
                                    System.Environment.MachineName,
                                    System.Environment.UserName,
                                    MyModule.FullyQualifiedName,
                                    thisExe.FullName };

            // Produces four lines: platform and memory, then computer and user, then the module
            // path, then the assembly's full name.
            string info = String.Format("Platform: [ {1} ({2}) ] Process Count: {3} WorkingSet: {4}{0}Computer: {5} User: {6}{0}Module: {7}{0}Info: {8}", loggerInfo);

            string Divide = "";
            // Builds a rule of '=' as wide as the longest banner line: lines of 40 and 55 characters
            // give a rule of 55.
            int lineWidth = 0;
            int curWidth = 0;
            for (int i = 0; i < info.Length; i++)
            {
                curWidth++;
                if (lineWidth < curWidth)
                {
                    Divide += "=";
                    lineWidth = curWidth;
                }
                // Before each line break the count is set back by the break's length, so the break is
                // not counted; a break at the very end of the text is not checked.
                if (info.Length > i + System.Environment.NewLine.Length && info.IndexOf(System.Environment.NewLine, i + 1, System.Environment.NewLine.Length) == i + 1)
                {
                    // With "\r\n", the count becomes -2 and the two break characters bring it back
                    // to 0, so the next line's first character counts as 1.
                    curWidth = -System.Environment.NewLine.Length;
                }
            }
            // The Info pattern is briefly set to "%m" so that the banner and its rules print
            // without a thread and time prefix, then it is restored; the lock keeps other threads'
            // Info calls from meeting the bare pattern.
            lock (this.lockLogging)
            {
                string tmpLayoutPattern = this.conversion.Info;
                this.conversion.Info = "%m";
                // The banner is the rule, a break, the info lines, a break and the rule. Info then
                // adds one more break at the end.
                this.Info(String.Format("{0}{1}{2}{1}{0}", Divide, System.Environment.NewLine, info));
                this.conversion.Info = tmpLayoutPattern;
            }
        }

        private void CreateLogging()
        {
            ILoggerRepository repository;

            try
            {
                // log4net throws LogException when no repository of this name exists yet; the
                // catch creates one. A second instance with the same name reuses the existing
                // repository.
                repository = LogManager.GetRepository(this.NameLogger);
            }
            catch (LogException)
            {
                repository = LogManager.CreateRepository(this.NameLogger);
            }

            // The logger is named the same as its repository.
            this._logger = LogManager.GetLogger(repository.Name, this.NameLogger);

            ((FileAppender)this.m_appender).AppendToFile = true;
            ((FileAppender)this.m_appender).File = String.Format("{0}.LOG", this.NameLogger);
            // The active file keeps its name, and rolled content moves to numbered backups.
            this.m_appender.StaticLogFileName = true;

            // Rolls at 5MB and keeps one backup, so roughly two 5MB files at most are on disk for
            // this logger.
            this.m_appender.MaximumFileSize = "5MB";
            this.m_appender.MaxSizeRollBackups = 1;
            this.m_appender.CountDirection = -1;
            this.m_appender.RollingStyle = RollingFileAppender.RollingMode.Size;
            this.m_appender.Name = "RollingAppender";
            // The layout starts with the Default pattern. Each write method then replaces it with
            // that level's pattern before logging.
            this.m_appender.Layout = new PatternLayout(this.conversion.Default);

            // The chained assignment gives all four levels the same pattern. INFO is left unset,
            // so it falls back to Default.
            this.conversion.Debug = this.conversion.Warning = this.conversion.Error = this.conversion.Fatal = "[%t %d] %p %m";
        }

        public void ReConfigure()
        {
            lock (this.lockLogging)
            {
                // After the first successful call the repository reports Configured, so later
                // writes return here at once. If Configure loaded an XML file first, this method
                // does not attach the rolling appender.
                if (this._logger.Logger.Repository.Configured)
                {
                    return;
                }
                // The appender's options must be activated before BasicConfigurator attaches it as
                // the repository's root appender.
                this.m_appender.ActivateOptions();
                BasicConfigurator.Configure(this._logger.Logger.Repository, (IAppender)this.m_appender);
            }
        }

        public void Configure(string configFile)
        {
            // An empty argument keeps the earlier file name, "itvlog.xml" at first, which is a
            // relative path. If the file is missing nothing happens, and the rolling appender is
            // attached on the first write.
            if (!String.IsNullOrEmpty(configFile))
            {
                this.m_ConfigFile = configFile;
            }
            if (!String.IsNullOrEmpty(this.m_ConfigFile))
            {
                if (File.Exists(this.m_ConfigFile))
                {
                    // ConfigureAndWatch also reloads the configuration when the file changes.
                    XmlConfigurator.ConfigureAndWatch(this._logger.Logger.Repository, new FileInfo(this.m_ConfigFile));
                }
            }
        }

        public void Debug(object logEntry)
        {
            lock (this.lockLogging)
            {
                // The pattern is set before ReConfigure. Setting it re-parses the layout on every
                // message, even when the level stays the same.
                this.ConversionPattern = this.conversion.Debug;
                this.ReConfigure();
                this._logger.Debug(logEntry + System.Environment.NewLine);
            }
        }

        /// <summary>
        /// The exception goes to log4net as a separate argument, so it is rendered after the
        /// message rather than folded into it.
        /// </summary>
        public void Debug(Exception t, object logEntry)
        {
            lock (this.lockLogging)
            {
                this.ConversionPattern = this.conversion.Debug;
                this.ReConfigure();
                this._logger.Debug(logEntry + System.Environment.NewLine, t);
            }
        }

        public void Info(object logEntry)
        {
            lock (this.lockLogging)
            {
                this.ConversionPattern = this.conversion.Info;
                this.ReConfigure();
                // A line break is appended here and in the other levels.
                this._logger.Info(logEntry + System.Environment.NewLine);
            }
        }

        public void Info(Exception t, object logEntry)
        {
            lock (this.lockLogging)
            {
                this.ConversionPattern = this.conversion.Info;
                this.ReConfigure();
                this._logger.Info(logEntry + System.Environment.NewLine, t);
            }
        }

        public void Warn(object logEntry)
        {
            lock (this.lockLogging)
            {
                this.ConversionPattern = this.conversion.Warning;
                this.ReConfigure();
                this._logger.Warn(logEntry + System.Environment.NewLine);
            }
        }

        public void Warn(Exception t, object logEntry)
        {
            lock (this.lockLogging)
            {
                this.ConversionPattern = this.conversion.Warning;
                this.ReConfigure();
                this._logger.Warn(logEntry + System.Environment.NewLine, t);
            }
        }

        public void Error(object logEntry)
        {
            lock (this.lockLogging)
            {
                this.ConversionPattern = this.conversion.Error;
                this.ReConfigure();
                this._logger.Error(logEntry + System.Environment.NewLine);
            }
        }

        public void Error(Exception t, object logEntry)
        {
            lock (this.lockLogging)
            {
                this.ConversionPattern = this.conversion.Error;
                this.ReConfigure();
                this._logger.Error(logEntry + System.Environment.NewLine, t);
            }
        }

        public void Fatal(object logEntry)
        {
            lock (this.lockLogging)
            {
                this.ConversionPattern = this.conversion.Fatal;
                this.ReConfigure();
                this._logger.Fatal(logEntry + System.Environment.NewLine);

            }
        }

        public void Fatal(Exception t, object logEntry)
        {
            lock (this.lockLogging)
            {
                this.ConversionPattern = this.conversion.Fatal;
                this.ReConfigure();
                this._logger.Fatal(logEntry + System.Environment.NewLine, t);
            }
        }
    }
}
