namespace UnInstallService.Log4Net
{
    using System;
    using log4net;
    using System.IO;
    

    /// <summary>
    /// Logging Singleton
    /// </summary>
    public class Singleton : ILogService
    {
        /// <summary>
        /// Variable To Hold Logger Object
        /// </summary>
        private readonly ILog _logger;
        /// <summary>
        /// The logger is named after the type passed by the first caller. log4net.config is read
        /// from the private bin path when one is set, otherwise from the base directory, and the
        /// file is watched for changes.
        /// </summary>
        private Singleton(Type _clsObj)
        {
          
            _logger = LogManager.GetLogger(_clsObj);

                log4net.Config.XmlConfigurator.ConfigureAndWatch(new FileInfo(
                    Path.Combine(
                        AppDomain.CurrentDomain.RelativeSearchPath ?? AppDomain.CurrentDomain.BaseDirectory,
                        @"log4net.config")));

        }
        /// <summary>
        /// Holds the one shared instance. Once it is set, every later caller gets it back.
        /// </summary>
        protected static Singleton instance;
        /// <summary>
        /// TO Get Logging Object
        /// </summary>
        /// <param name="_clsObj"></param>
        /// <returns></returns>
        public static Singleton GetObject(Type _clsObj)
        {
            // Only the first call creates the instance. Later calls ignore their type argument and
            // return the logger built for the first type.
            if (instance == null)
            {
                instance = new Singleton(_clsObj);
            }
            return instance;
        }

        /// <summary>
        /// Each level has a check before logging, so nothing is built or written when that level is
        /// turned off in log4net.config.
        /// </summary>
        public void Fatal(string errorMessage)
        {
            if (_logger.IsFatalEnabled)
            {
                _logger.Fatal(errorMessage);
            }
        }
        /// <summary>
        /// Logs the Fatal Errors
        /// </summary>
        /// <param name="errorMessage">
        /// This parameter specifies the Error Master for the Logging
        /// </param>
        public void Fatal(string projectName, string methodName, string errorMessage)
        {
            if (_logger.IsFatalEnabled)
            {
                // The three-part overloads write one line in the form " - ProjectName: x -
                // MethodName: y - ErrorMessage: z". Fatal and Error use the ErrorMessage label,
                // while the other levels use Message.
                _logger.Fatal(" - ProjectName: " + projectName + " - MethodName: " + methodName + " - ErrorMessage: " + errorMessage);
            }
        }
        public void Error(string errorMessage)
        {
            if (_logger.IsErrorEnabled)
            {
                _logger.Error(errorMessage);
            }
        }
        /// <summary>
        /// Logs the Error
        /// </summary>
        /// <param name="projectName">
        /// This parameter specifies the Project Name in the Solution
        /// </param>
        /// <param name="methodName">
        /// This parameter specifies the Name of the Method
        /// Make Sure to Pass the Name of the method using
        /// </param>
        /// <param name="errorMessage">
        /// This parameter specifies the Error Master for the Logging
        /// </param>
        public void Error(string projectName, string methodName, string errorMessage)
        {
            if (_logger.IsErrorEnabled)
            {
                _logger.Error(" - ProjectName: " + projectName + " - MethodName: " + methodName + " - ErrorMessage: " + errorMessage);
            }
        }
        public void Warn(string message)
        {
            if (_logger.IsWarnEnabled)
            {
                _logger.Warn(message);
            }
        }
        /// <summary>
        /// Logs the Warn Messages
        /// </summary>
        /// <param name="projectName">
        /// This parameter specifies the Project Name in the Solution
        /// </param>
        /// <param name="methodName">
        /// This parameter specifies the Name of the Method
        /// Make Sure to Pass the Name of the method using
        /// </param>
        /// <param name="message">
        /// This parameter specifies the General Message
        /// </param>
        public void Warn(string projectName, string methodName, string message)
        {
            if (_logger.IsWarnEnabled)
            {
                _logger.Warn(" - ProjectName: " + projectName + " - MethodName: " + methodName + " - Message: " + message);
            }
        }
        public void Info(string message)
        {
            if (_logger.IsInfoEnabled)
            {
                _logger.Info(message);
            }
        }
        /// <summary>
        /// Logs the Info Messages
        /// </summary>
        /// <param name="projectName">
        /// This parameter specifies the Project Name in the Solution
        /// </param>
        /// <param name="methodName">
        /// This parameter specifies the Name of the Method
        /// Make Sure to Pass the Name of the method using
        /// </param>
        /// <param name="message">
        /// This parameter specifies the General Message
        /// </param>
        public void Info(string projectName, string methodName, string message)
        {
            if (_logger.IsInfoEnabled)
            {
                _logger.Info(" - ProjectName: " + projectName + " - MethodName: " + methodName + " - Message: " + message);
            }
        }
        public void Debug(string message)
        {
            if (_logger.IsDebugEnabled)
            {
                _logger.Debug(message);
            }
        }
        /// <summary>
        /// Logs the Debug Messages
        /// </summary>
        /// <param name="projectName">
        /// This parameter specifies the Project Name in the Solution
        /// </param>
        /// <param name="methodName">
        /// This parameter specifies the Name of the Method
        /// Make Sure to Pass the Name of the method using
        /// </param>
        /// <param name="message">
        /// This parameter specifies the General Message
        /// </param>
        public void Debug(string projectName, string methodName, string message)
        {
            if (_logger.IsDebugEnabled)
            {
                _logger.Debug(" - ProjectName: " + projectName + " - MethodName: " + methodName + " - Message: " + message);
            }
        }
    }
}
