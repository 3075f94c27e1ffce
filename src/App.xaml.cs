using System.Windows;

namespace UnInstallService
{
    /// <summary>
    /// App
    /// </summary>
    public partial class App : Application
    {
    }
}
