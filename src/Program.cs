namespace CifApiClient;

using CifApiClient.Forms;
using CifApiClient.Icsd;

internal static class Program
{
    /// <summary>
    ///  The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main()
    {
        // To customize application configuration such as set high DPI settings or default font,
        // see https://aka.ms/applicationconfiguration.
        ApplicationConfiguration.Initialize();
        IcsdClient.ReadConfigFile();
        Application.Run(new WelcomeForm());
        // Each Run blocks until its form closes; the next form opens only if the previous one left
        // IsActivated true.
        if (IcsdClient.IsActivated)
        {
            Application.Run(new IcsdLoginForm());
            if (IcsdClient.IsActivated)
            {
                Application.Run(new IcsdDownloadForm());
            }
        }
    }
}
