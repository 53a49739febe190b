/*
 * Writes log lines to a size-rolled file through a named log4net repository, switching the layout
 * pattern for each level before each message. The constructor runs CreateLogging, which gets or
 * creates the repository and prepares a RollingFileAppender without attaching it. The first write
 * calls ReConfigure, which activates and attaches the appender unless the repository already
 * reports itself configured, for example after Configure loaded an XML file. Each level method
 * sets ConversionPattern from the conversion table and logs the entry under lockLogging.
 */
using System;
using log4net;
using log4net.Appender;
using log4net.Repository;
using log4net.Layout;
using log4net.Core;
using System.IO;
using DRAREREX.Misc;
using System.Reflection;

namespace DRAREREX.Framework.Utility.Logging
{
    class Log4NetRollingFile : ILogger
    {
        /// <summary>
        /// Monitor locks are reentrant, so WriteInfo can hold this lock and still call Info, which
        /// takes it again on the same thread.
        /// </summary>
        object lockLogging = new object();

        private log4net.ILog _logger;
        RollingFileAppender m_appender = new RollingFileAppender();

        /// <summary>
        /// Info keeps this default; CreateLogging gives Debug, Warn, Error and Fatal a pattern that
        /// adds the level name (%p).
        /// </summary>
        public ConversionLogPattern conversion = new ConversionLogPattern("[%t %d] %m");

        /// <summary>
        /// Relative to the current directory, and read only when Configure is called.
        /// </summary>
        String m_ConfigFile = "itvlog.xml";
        public string ConfigureFile { get { return m_ConfigFile; } }
        String m_NameLogger;
        public string NameLogger { get { return m_NameLogger; } }

        public Log4NetRollingFile(string nameLogger)
        {
            m_NameLogger = nameLogger;
            CreateLogging();
        }

        public string LogFileName
        {
            get { return m_appender.File; }
            set
            {
                if (String.IsNullOrEmpty(value))
                    throw new ArgumentException();

                // The suffix is always added: setting "trace" gives the file "trace.LOG";
                // ActivateOptions applies the new name.
                m_appender.File = value + ".LOG";
                m_appender.ActivateOptions();
            }
        }

        public long MaxFileSize
        {
            get { return m_appender.MaxFileSize; }
            set
            {
                // Zero is accepted; only negative sizes are rejected. The value is in bytes.
                if (value < 0)
                    throw new ArgumentException();

                m_appender.MaxFileSize = value;
                m_appender.ActivateOptions();
            }
        }

        public string ConversionPattern
        {
            get {
                // Only an exact PatternLayout counts; a subclass of it gives an empty string here
                // and an ArgumentException from the setter.
                if (m_appender.Layout != null && m_appender.Layout.GetType() == typeof(log4net.Layout.PatternLayout))
                    return (m_appender.Layout as log4net.Layout.PatternLayout).ConversionPattern;
                return String.Empty;
            }
            set {

                if (String.IsNullOrEmpty(value))
                    throw new ArgumentException();

                // ActivateOptions makes the layout parse the new pattern; without it the old one
                // stays in use.
                if (m_appender.Layout.GetType() == typeof(log4net.Layout.PatternLayout))
                {
                    (m_appender.Layout as log4net.Layout.PatternLayout).ConversionPattern = value;
                    (m_appender.Layout as log4net.Layout.PatternLayout).ActivateOptions();
                }
                else
                    throw new ArgumentException();
            }
        }


        public void WriteInfo()
        {
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.Module module = assembly.GetModules()[0];
            object[] args = new object[9] {
                Environment.NewLine, 
                Environment.OSVersion.VersionString, Environment.OSVersion.Version,
                Environment.ProcessorCount,
                Environment.WorkingSet,
                Environment.MachineName, 
                Environment.UserName,
                module.FullyQualifiedName,
                assembly.FullName
            };

            // Index 0 is the line break, so data has four lines: platform and process, computer
            // and user, module path, assembly full name.
            string data = String.Format("Platform: [ {1} ({2}) ] Process Count: {3} WorkingSet: {4}{0}Computer: {5} User: {6}{0}Module: {7}{0}Info: {8}", args);
            string onLine = "";
            // onLine grows to one '=' per character of the longest line: an '=' is added only when
            // count passes the highest value so far, so lines of 40 and 60 characters give 60.
            int lastCount = 0;
            int count = 0;
            for (int i = 0; i < data.Length; i++)
            {
                count++;
                if (lastCount < count)
                {
                    onLine += "=";
                    lastCount = count;
                }
                // Before a line break the counter is set back by the break's length, so the break is
                // not counted and the next line starts again at one; the length check keeps IndexOf
                // inside the string at the end.
                if (data.Length > i + Environment.NewLine.Length && data.IndexOf(Environment.NewLine, i + 1, Environment.NewLine.Length) == i + 1)
                {
                    count = -Environment.NewLine.Length;
                }
            }

            // The Info pattern is switched to the bare message for the banner and then restored,
            // under the logging lock, so no other thread's Info call meets the bare pattern.
            lock (lockLogging)
            {
                string infoPattern = conversion.Info;
                conversion.Info = "%m";
                // The banner is the rule line, data, and the rule line again, each on its own
                // line.
                Info(String.Format("{0}{1}{2}{1}{0}", onLine, Environment.NewLine, data));
                conversion.Info = infoPattern;
            }
        }

        void CreateLogging()
        {
            ILoggerRepository repository;
            try
            {
                // GetRepository throws LogException for an unknown name, so the first instance
                // creates the repository and later instances with the same name reuse it.
                repository = LogManager.GetRepository(NameLogger);
            }
            catch (log4net.Core.LogException)
            {
                repository = LogManager.CreateRepository(NameLogger);
            }
            _logger = LogManager.GetLogger(repository.Name, NameLogger);

            m_appender.AppendToFile = true;
            m_appender.File = String.Format("{0}.LOG", NameLogger);
            // With a static file name and size rolling, writing continues in <name>.LOG and at
            // most one backup file is kept once it passes the size limit.
            m_appender.StaticLogFileName = true;
            m_appender.MaximumFileSize = "5MB";
            m_appender.MaxSizeRollBackups = 1;
            m_appender.CountDirection = -1;
            m_appender.RollingStyle = RollingFileAppender.RollingMode.Size;
            m_appender.Name = "RollingAppender";
            // The starting layout uses the default pattern; every write replaces it with the
            // pattern for its level anyway.
            m_appender.Layout = new log4net.Layout.PatternLayout(conversion.Default);

            // Info is not set here, so it keeps returning Default.
            conversion.Debug = conversion.Warning = conversion.Error = conversion.Fatal = "[%t %d] %p %m";
        }

        #region Implementation ILogger
        public void ReConfigure()
        {
            lock (lockLogging)
            {
                // Returns at once after the first successful attach, so the per-write call costs
                // only this check.
                if (_logger.Logger.Repository.Configured)
                    return;

                m_appender.ActivateOptions();
                // Attaches the appender to this repository's root logger.
                log4net.Config.BasicConfigurator.Configure(_logger.Logger.Repository, m_appender);
            }
        }

        /// <summary>
        /// Следует вызвать после конструктора
        /// </summary>
        /// <param name="configFile">файл конфигурации</param>
        public void Configure(String configFile)
        {
            // A null or empty argument keeps the current file name; if that file does not exist
            // nothing happens and the first write falls back to the appender set up in
            // CreateLogging.
            if (!String.IsNullOrEmpty(configFile))
                m_ConfigFile = configFile;

            if (!String.IsNullOrEmpty(m_ConfigFile)
                && File.Exists(m_ConfigFile))
            {
                // ConfigureAndWatch also reloads the settings whenever the XML file changes.
                log4net.Config.XmlConfigurator.ConfigureAndWatch(_logger.Logger.Repository, new FileInfo(m_ConfigFile));
            }
        }

        #region Уровни сообщения
        /// <summary>
        /// Debug
        /// </summary>
        public void Debug(Object logEntry)
        {
            // Setting the pattern, configuring and writing share one lock, so another thread
            // cannot swap in its level's pattern between them.
            lock (lockLogging)
            {
                ConversionPattern = conversion.Debug;
                ReConfigure();
                // The patterns have no %n, so the line break is added to the entry; a null entry
                // still writes an empty line.
                _logger.Debug(logEntry + Environment.NewLine);
            }
        }

        /// <summary>
        /// Debug
        /// </summary>
        public void Debug(Exception t, Object logEntry)
        {
            lock (lockLogging)
            {
                ConversionPattern = conversion.Debug;
                ReConfigure();
                _logger.Debug(logEntry + Environment.NewLine, t);
            }
        }

        /// <summary>
        /// Info
        /// </summary>
        public void Info(Object logEntry)
        {
            lock (lockLogging)
            {
                ConversionPattern = conversion.Info;
                ReConfigure();
                // Info uses the default pattern, so its lines carry no level name.
                _logger.Info(logEntry + Environment.NewLine);
            }
        }

        /// <summary>
        /// Info
        /// </summary>
        public void Info(Exception t, Object logEntry)
        {
            lock (lockLogging)
            {
                ConversionPattern = conversion.Info;
                ReConfigure();
                _logger.Info(logEntry + Environment.NewLine, t);
            }
        }

        /// <summary>
        /// Warn
        /// </summary>
        public void Warn(Object logEntry)
        {
            lock (lockLogging)
            {
                // The Warning property reads the "WARN" entry of the pattern table.
                ConversionPattern = conversion.Warning;
                ReConfigure();
                _logger.Warn(logEntry + Environment.NewLine);
            }
        }

        /// <summary>
        /// Warn
        /// </summary>
        public void Warn(Exception t, Object logEntry)
        {
            lock (lockLogging)
            {
                ConversionPattern = conversion.Warning;
                ReConfigure();
                _logger.Warn(logEntry + Environment.NewLine, t);
            }
        }

        /// <summary>
        /// Error
        /// </summary>
        public void Error(Object logEntry)
        {
            lock (lockLogging)
            {
                ConversionPattern = conversion.Error;
                ReConfigure();
                _logger.Error(logEntry + Environment.NewLine);
            }
        }

        /// <summary>
        /// Error
        /// </summary>
        public void Error(Exception t, Object logEntry)
        {
            lock (lockLogging)
            {
                ConversionPattern = conversion.Error;
                ReConfigure();
                // The exception is passed separately, so log4net writes it after the formatted
                // message.
                _logger.Error(logEntry + Environment.NewLine, t);
            }
        }

        /// <summary>
        /// Fatal
        /// </summary>
        public void Fatal(Object logEntry)
        {
            lock (lockLogging)
            {
                ConversionPattern = conversion.Fatal;
                ReConfigure();
                _logger.Fatal(logEntry + Environment.NewLine);
            }
        }

        /// <summary>
        /// Fatal
        /// </summary>
        public void Fatal(Exception t, Object logEntry)
        {
            lock (lockLogging)
            {
                ConversionPattern = conversion.Fatal;
                ReConfigure();
                _logger.Fatal(logEntry + Environment.NewLine, t);
            }
        }
        #endregion

        #endregion
    }
}
