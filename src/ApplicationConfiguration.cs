namespace CifApiClient;

/// <summary>
/// On net48 the SDK does not generate this class; Initialize does what the generated one does.
/// </summary>
internal static class ApplicationConfiguration
{
    public static void Initialize()
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
    }
}
