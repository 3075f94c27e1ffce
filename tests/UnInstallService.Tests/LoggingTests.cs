/*
 * Checks that the logger from Singleton writes a fatal and an info entry, each given a project
 * name, method name and message, into UnInstallService.log in the application's base directory.
 */
using System;
using System.IO;
using UnInstallService.Log4Net;
using Xunit;

namespace UnInstallService.Tests
{
    public class LoggingTests
    {
        [Fact]
        public void ThreePartMessagesAreWrittenToTheLogFileBesideTheProgram()
        {
            ILogService logservice = Singleton.GetObject(typeof(LoggingTests));
            // A fresh id per run makes the assertions match only this run's entries, even if the
            // log file keeps entries from earlier runs.
            string id = Guid.NewGuid().ToString("N");

            logservice.Fatal("MainWindow", "btnSearchServices_Click", "search failed " + id);
            logservice.Info("MainWindow", "searchServiceName", "listed " + id);

            string log;
            // Sharing ReadWrite and Delete lets the file open while the logger may still hold it
            // open for writing.
            using (var stream = new FileStream(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UnInstallService.log"),
                FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            using (var reader = new StreamReader(stream))
            {
                log = reader.ReadToEnd();
            }
            // The fatal entry labels its text ErrorMessage, while the info entry below uses
            // Message.
            Assert.Contains(" - ProjectName: MainWindow - MethodName: btnSearchServices_Click - ErrorMessage: search failed " + id, log);
            Assert.Contains(" - ProjectName: MainWindow - MethodName: searchServiceName - Message: listed " + id, log);
        }
    }
}
