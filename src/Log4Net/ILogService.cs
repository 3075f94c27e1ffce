namespace UnInstallService.Log4Net
{
    /// <summary>
    /// Logging Interface
    /// </summary>
    public interface ILogService
    {
        /// <summary>
        /// Logs the Fatal Errors
        /// </summary>

        void Fatal(string errorMessage);

        /// <summary>
        /// Logs the Fatal Errors
        /// </summary>
        /// <param name="errorMessage">
        /// This parameter specifies the Error Master for the Logging
        /// </param>
        void Fatal(string projectName, string methodName, string errorMessage);

        /// <summary>
        /// Logs the Error
        /// </summary>
        /// <param name="errorMessage">
        /// This parameter specifies the Error Master for the Logging
        /// </param>
        void Error(string errorMessage);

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
        void Error(string projectName, string methodName, string errorMessage);

        /// <summary>
        /// Logs the Warn Messages
        /// </summary>
        /// <param name="message">
        /// This parameter specifies the General Message
        /// </param>
        void Warn(string message);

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
        void Warn(string projectName, string methodName, string message);

        /// <summary>
        /// Logs the Info Messages
        /// </summary>
        /// <param name="message">
        /// This parameter specifies the General Message
        /// </param>
        void Info(string message);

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
        void Info(string projectName, string methodName, string message);

        /// <summary>
        /// Logs the Debug Messages
        /// </summary>
        /// <param name="message">
        /// This parameter specifies the General Message
        /// </param>
        void Debug(string message);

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
        void Debug(string projectName, string methodName, string message);

    }
}
