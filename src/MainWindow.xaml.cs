/*
 * Lists Windows services that were installed from folders under a configured root and uninstalls
 * the one the user picks. searchServiceName scans the root recursively for files that match the
 * WSParameterName setting and treats the name of each match's folder as a service name. It lists
 * in the combo box only the names that belong to registered services. The uninstall button checks
 * that the user is an administrator, then starts bcLoad with the selected service name and path.
 * DoWork calls UnInstallService and, if that returns 0, deleteServiceInstallerFolder, leaving 0,
 * -1, -3 or -2 in e.Result. bcLoad_RunWorkerCompleted turns that code into a message on the UI
 * thread and, on 0, searches again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.ServiceProcess;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Configuration.Install;
using System.Windows.Forms;

namespace UnInstallService
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Progress value shared by DoWork and UnInstallService, which raise it step by step on the
        /// worker thread: 10, then 20 (reported), then 30 (not reported), then 90 after the folder
        /// is deleted.
        /// </summary>
        private int progressPercent;
        
        private readonly BackgroundWorker bcLoad = new BackgroundWorker();
        /// <summary>
        /// Pause in milliseconds inserted between steps, so each progress value stays on screen for
        /// a moment.
        /// </summary>
        private int milliseconds = 1000;
        /// <summary>
        /// GetObject keeps the first instance it creates, so every later caller shares that logger,
        /// whatever type it passes.
        /// </summary>
        Log4Net.Singleton logservice = Log4Net.Singleton.GetObject(typeof(MainWindow));
        /// <summary>
        /// Used as the file search pattern in searchServiceName; when the setting is absent,
        /// GetFiles throws and the search shows its error message.
        /// </summary>
        string WSParameterName = ConfigurationManager.AppSettings["WSParameterName"];
        /// <summary>
        /// WorkerReportsProgress must be true before ReportProgress is called, or that call throws
        /// InvalidOperationException.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            InitializeControls();
            bcLoad.DoWork += bcLoad_DoWork;
            bcLoad.RunWorkerCompleted += bcLoad_RunWorkerCompleted;
            bcLoad.WorkerReportsProgress = true;
            bcLoad.ProgressChanged += new ProgressChangedEventHandler(bcLoad_ProgressChanged);
            bcLoad.WorkerSupportsCancellation = true;
        }

        /// <summary>
        /// The uninstall button stays disabled until a search finds at least one service.
        /// </summary>
        private void InitializeControls()
        {
            txtServiceInstallerpath.Text = ConfigurationManager.AppSettings["ServiceInstallerpath"];
            btnUnInstallServices.IsEnabled = false;

            lblProgessMsg.Visibility = Visibility.Hidden;
            progressBar.Visibility = Visibility.Hidden;
            btnSearchServices.Foreground = new SolidColorBrush(Colors.White);
            clearErrorMsg();
        }
        private void btnSearchServices_Click(object sender, RoutedEventArgs e)
        {
            clearErrorMsg();
            try
            {
                searchServiceName();
            }
            catch (Exception ex)
            {
                lblErrorMsg.Content = "Sorry! Error occured while searching services, please refer log file";
                logservice.Fatal("MainWindow", "btnSearchServices_Click", "Sorry! Error occured while searching services, please refer log file" + ex.ToString());
            }
        }
        private void btnbrowServiceInspath_Click(object sender, RoutedEventArgs e)
        {
            clearErrorMsg();
            using (var folderbrowser = new FolderBrowserDialog())
            {
                folderbrowser.ShowNewFolderButton = true;
                DialogResult result = folderbrowser.ShowDialog();
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    // The trailing backslash matches the form of a path that ends in a folder
                    // separator.
                    txtServiceInstallerpath.Text = folderbrowser.SelectedPath + "\\";
                }
            }
        }
        private void clearErrorMsg()
        {
            lblErrorMsg.Content = "";
        }



        public static bool IsAdministrator()
        {
            // With User Account Control, a process that is not elevated gets false here even if
            // the account is an administrator.
            return (new WindowsPrincipal(WindowsIdentity.GetCurrent()))
                      .IsInRole(WindowsBuiltInRole.Administrator);
        }
        private void btnUnInstallServices_Click(object sender, RoutedEventArgs e)
        {
            clearErrorMsg();
            try
            {
                if (IsAdministrator() == true)
                {
                    lblProgessMsg.Visibility = Visibility.Visible;
                    progressBar.Visibility = Visibility.Visible;
                    // If nothing is selected, this cast throws, and the outer catch shows the
                    // error; RunWorkerAsync also throws if a previous run is still busy.
                    KeyValuePair<string, string> kp = (KeyValuePair<string, string>)cmbServices.SelectedItem;
                    // The name comes from the pair's Value, which holds the folder name, and the
                    // path comes from the combo's SelectedValue.
                    bcLoad.RunWorkerAsync(new Dictionary<string, string>() { { "ServiceName", kp.Value }, { "ServicePath", cmbServices.SelectedValue.ToString() } });
                }
                else
                {
                    lblErrorMsg.Content = "Sorry! User is not an administrator.Does not have right to delete services.";
                    logservice.Fatal("MainWindow", "btnUninstallServices_Click", "User is not an administrator.");
                   
                }
            }
            catch (Exception ex)
            {
                lblErrorMsg.Content = "Sorry! Error occured while uninstall, please contact admin";
                logservice.Fatal("MainWindow", "btnUninstallServices_Click", ex.ToString());
            }
        }

        private void bcLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                this.progressPercent = 10;
                bcLoad.ReportProgress(this.progressPercent);
                Thread.Sleep(milliseconds);
                // The argument is the dictionary built in btnUnInstallServices_Click, so both keys
                // are present.
                Dictionary<string, string> svcDetails = e.Argument as Dictionary<string, string>;
                var svcName = svcDetails["ServiceName"];
                var svcPath = svcDetails["ServicePath"];
                e.Result = UnInstallService(svcName, svcPath);
                // Folders are deleted only after a result of 0; on -1 the folder is kept, so the
                // uninstall can be tried again.
                if (e.Result != null && System.Convert.ToInt32(e.Result) == 0)
                {
                    e.Result = deleteServiceInstallerFolder(svcPath);
                    this.progressPercent = 90;
                    bcLoad.ReportProgress(this.progressPercent);
                    Thread.Sleep(milliseconds);
                }             
            }
            catch (Exception ex)
            {
                // The label belongs to the UI thread, so it is set through the Dispatcher. The
                // completed handler maps no message to -2, so this one stays.
                e.Result = -2;
                Dispatcher.Invoke(() => { lblErrorMsg.Content = "Sorry! Error occured while uninstall, please contact admin"; });
                logservice.Fatal("MainWindow", "UninstallSoftware", ex.ToString());
            }
        }
        /// <summary>
        /// Returns 0 when the service was uninstalled and also when svcName is empty or no such
        /// service is registered, so the folder is still deleted in those cases; returns -1 when
        /// any step throws.
        /// </summary>
        public int UnInstallService(string svcName, string svcPath)
        {
            try
            {

                this.progressPercent = this.progressPercent + 10;
                bcLoad.ReportProgress(this.progressPercent);
                this.progressPercent = this.progressPercent + 10;
                

              
                
                try
                {      
                    // The service is looked up again here because it may have been removed since
                    // the list was built.
                    var service = ServiceController.GetServices().FirstOrDefault(s => s.ServiceName == svcName);
                
                    if (!string.IsNullOrEmpty(svcName) && service != null)
                    {          
                       ServiceInstaller ins = new ServiceInstaller();
                       // Uninstall writes its messages through Context, so one is assigned first;
                       // the empty string and null give it no command line and no log file.
                       ins.Context = new InstallContext("", null);

                       ins.ServiceName = svcName;
                       ins.Uninstall(null);
                       return 0;
                    }
                    return 0;
                }
                catch (Exception ex)
                {
                    logservice.Fatal("MainWindow", "Service Stop", ex.ToString());
                    return -1;
                }


            }
            catch (Exception ex)
            {
                logservice.Fatal("MainWindow", "Uninstall", ex.ToString());
                return -1;
            }
        }
        // This code is called in the main thread when the background thread work is completed
        private void bcLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                lblProgessMsg.Visibility = Visibility.Hidden;
                progressBar.Visibility = Visibility.Hidden;
                // The foreground is set on each branch because the same label shows both success
                // and error messages.
                if (System.Convert.ToInt32(e.Result) == 0)
                {
                    // Searching again removes the uninstalled service from the combo box and
                    // disables the button if none remain.
                    searchServiceName();
                    lblErrorMsg.Foreground = new SolidColorBrush(Colors.Blue);
                    lblErrorMsg.Content = "Uninstallation done successfully.";
                }
                else if(System.Convert.ToInt32(e.Result) == -1)
                {
                    lblErrorMsg.Foreground = new SolidColorBrush(Colors.Red);
                    lblErrorMsg.Content = "Uninstallation error during deleting Services.Please try again.";
                }
                else if (System.Convert.ToInt32(e.Result) == -3)
                {
                    lblErrorMsg.Foreground = new SolidColorBrush(Colors.Red);
                    lblErrorMsg.Content = "Uninstallation Error during deleteing Services folders.Please try again.";
                }
            }
            catch (Exception ex)
            {
                lblProgessMsg.Visibility = Visibility.Hidden;
                progressBar.Visibility = Visibility.Hidden;
                lblErrorMsg.Content = "Error during Uninstall of service.Please refer the error log files.";
                logservice.Fatal("MainWindow", "bcLoad_RunWorkerCompleted", ex.ToString());
            }
        }

        private void bcLoad_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar.Value = e.ProgressPercentage;
        }




        private void cmbServices_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Returns 0 when the folder is gone or was never there, and -3 if deleting throws.
        /// </summary>
        private int deleteServiceInstallerFolder(string path)
        {
            try
            {
                Thread.Sleep(milliseconds);
                if (Directory.Exists(path))
                {
                    DirectoryInfo dir = new DirectoryInfo(path);
                    // Only *.scc files directly in the folder get their attributes reset; a
                    // read-only file anywhere else makes the recursive delete throw.
                    FileInfo[] toDeletefiles = dir.GetFiles("*.scc");
                    if (toDeletefiles.Count() > 0)
                    {
                        foreach (FileInfo fileInfo in toDeletefiles)
                        {
                            fileInfo.Attributes = FileAttributes.Normal;
                            fileInfo.Delete();
                        }
                    }

                    // Recursive delete removes the folder with all its files and subfolders.
                    Directory.Delete(path, true);
                }
                return 0;
            }
            catch (Exception ex)
            {
                logservice.Fatal("MainWindow", "UninstallSoftware==>DeleteServiceInstallerFolder", "Uninstallation Error during deleteing Services Folders." + ex.ToString());
               return -3;
            }

        }
        /// <summary>
        /// Builds pairs of (folder path, folder name) for every matching file whose folder name
        /// equals a registered service name.
        /// </summary>
        private void searchServiceName()
        {
            try
            {
            // An empty path makes the DirectoryInfo constructor throw, which the catch below
            // reports.
            var baseDir = new DirectoryInfo(txtServiceInstallerpath.Text ?? "");
            var files = baseDir.GetFiles(WSParameterName, SearchOption.AllDirectories);

            var uninstallableService = new List<KeyValuePair<string, string>>();

            foreach (var f in files)
            {
                var instDir = f.DirectoryName;

               
                // The parent of a folder path ending in a backslash is that folder itself, so
                // installerFolder is the installer folder and installerFolder.Parent is the folder
                // one level up.
                var installerFolder = Directory.GetParent(instDir.EndsWith("\\") ? instDir : instDir + "\\");
                // Example: for a match in C:\Svc\Foo, installerFolder is C:\Svc\Foo and parentPath
                // is C:\Svc\, so the name taken in the next line is Foo.
                var parentPath = installerFolder.Parent.FullName.EndsWith("\\") ?
                        installerFolder.Parent.FullName : installerFolder.Parent.FullName + "\\";





                // The registered service list is read again for each matching file.
                var service = ServiceController.GetServices().FirstOrDefault(svc => svc.ServiceName == f.DirectoryName.Replace(parentPath, ""));
                if (service != null)
                {
                    // Key is the full installer folder, Value is the service name shown and
                    // uninstalled.
                    uninstallableService.Add(new KeyValuePair<string, string>(f.DirectoryName, f.DirectoryName.Replace(parentPath, "")));
                }
            }

            if (uninstallableService.Count > 0)
            {
                cmbServices.ItemsSource = uninstallableService;
                // Selecting the first entry lets the uninstall button work without a further
                // choice by the user.
                cmbServices.SelectedIndex = 0;
                btnUnInstallServices.IsEnabled = true;
              
                btnUnInstallServices.Foreground = new SolidColorBrush(Colors.White);
                clearErrorMsg();
            }
            else
            {
                // The old list is cleared so that no stale service can be chosen.
                cmbServices.ItemsSource = null;
                cmbServices.SelectedIndex = -1;
                btnUnInstallServices.IsEnabled = false;

                lblErrorMsg.Visibility = Visibility.Visible;
                btnUnInstallServices.Foreground = new SolidColorBrush(Colors.Gray);
                lblErrorMsg.Content = "No services available for uninstallation.";
            }
            }
            catch (Exception ex)
            {
                lblErrorMsg.Content = "Error during Uninstall of service.Please refer the error log files.";
                logservice.Fatal("MainWindow", "searchServiceName", ex.ToString());
            }
        }
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Ends the process at once, including any uninstall that bcLoad is still running.
            Environment.Exit(0);
        }
    }
}
