namespace CifApiClient.Icsd;

using System.Configuration;

/// <summary>
/// Static state shared by every form for the whole process: one authenticator, searcher and
/// downloader, so the token and settings set in one form reach the next.
/// </summary>
internal class IcsdClient
{
    private static string s_icsdApiUrl = "https://icsd.fiz-karlsruhe.de/api/ws";
    private static uint s_maxCifDownloadingPerToken = 450; // 450 times downloadings
    private static uint s_maxRequesting = 10; // 10 requests per a second
    private static bool s_isActivated = false;
    /// <summary>
    /// Defaults span 0 to 1000000; they change only through TrySetCollectionCodeRange.
    /// </summary>
    private static uint s_minCollectionCode = 0;
    private static uint s_maxCollectionCode = 1000000;
    private static IcsdAuthenticator s_icsdAuthenticator = new IcsdAuthenticator();
    private static IcsdCifFileSearcher s_icsdCifFileSearcher = new IcsdCifFileSearcher();
    private static IcsdCifFileDownloader s_icsdCifFileDownloader = new IcsdCifFileDownloader();

    /// <summary>
    /// The ICSD API's address, without a trailing slash; each request appends its own path.
    /// </summary>
    public static string IcsdApiUrl
    {
        get { return s_icsdApiUrl; }
    }

    public static uint MaxCifDownloadingPerToken
    {
        get { return s_maxCifDownloadingPerToken; }
    }

    /// <summary>
    /// To set the maximum retries of cif file downloading per second
    /// </summary>
    /// <exception cref="ArgumentOutOfRangeException">
    /// Thrown when a value specified is zero
    /// </exception>
    public static uint MaxRequesting
    {
        get { return s_maxRequesting; }
        set
        {
            if (value == 0)
            {
                throw new ArgumentOutOfRangeException("Argument max requesting is zero.");
            }
            s_maxRequesting = value;
        }
    }

    /// <summary>
    /// Program reads this after each form closes to decide whether to open the next one.
    /// </summary>
    public static bool IsActivated
    {
        get { return s_isActivated; }
        set { s_isActivated = value; }
    }

    public static uint MinimumCollectionCode
    {
        get { return s_minCollectionCode; }
    }

    public static uint MaximumCollectionCode
    {
        get { return s_maxCollectionCode; }
    }

    public static IcsdAuthenticator IcsdAuthenticator
    {
        get { return s_icsdAuthenticator; }
    }

    public static IcsdCifFileSearcher IcsdCifFileSearcher
    {
        get { return s_icsdCifFileSearcher; }
    }

    public static IcsdCifFileDownloader IcsdCifFileDownloader
    {
        get { return s_icsdCifFileDownloader; }
    }

    /// <summary>
    /// To set the range for collection codes to get cif contents
    /// </summary>
    /// <param name="minCode">Minimum collection code</param>
    /// <param name="maxCode">Maximum collection code</param>
    /// <returns>Success is true</returns>
    public static bool TrySetCollectionCodeRange(uint minCode, uint maxCode)
    {
        // Equal bounds are accepted; on rejection both stored bounds stay unchanged.
        if (maxCode < minCode)
        {
            return false;
        }
        s_minCollectionCode = minCode;
        s_maxCollectionCode = maxCode;
        return true;
    }

    /// <summary>
    /// Reads the appSettings IcsdApiUrl, MaxCifDownloadingPerToken and MaxRequesting of the
    /// program's config file; a key left out keeps its default.
    /// </summary>
    public static void ReadConfigFile()
    {
        string icsdApiUrl = ConfigurationManager.AppSettings["IcsdApiUrl"];
        if (icsdApiUrl != null)
        {
            s_icsdApiUrl = icsdApiUrl;
        }
        string maxCifDownloadingPerToken = ConfigurationManager.AppSettings["MaxCifDownloadingPerToken"];
        if (maxCifDownloadingPerToken != null)
        {
            s_maxCifDownloadingPerToken = uint.Parse(maxCifDownloadingPerToken);
        }
        string maxRequesting = ConfigurationManager.AppSettings["MaxRequesting"];
        if (maxRequesting != null)
        {
            MaxRequesting = uint.Parse(maxRequesting);
        }
    }
}
