/*
 * Downloads one CIF per call from the ICSD API and writes it into a chosen folder. Callers set
 * CifFolderPath, and CellType if needed, then call Download with a token from a login. Download
 * checks the folder, builds the request address from the shared API root, the id and the cell
 * type, and on success saves the body as icsd_<id>.cif. Each non-success status maps to its own
 * exception type, so callers can tell an expired token from a missing entry or a server fault.
 */
namespace CifApiClient.Icsd
{
    using System.Text;
    using CifApiClient.Icsd.Exceptions;
    using System.Web;

    /// <summary>
    /// ICSD get cif file from ICSD API server
    /// https://icsd.fiz-karlsruhe.de
    /// </summary>
    internal class IcsdCifFileDownloader
    {
        /// <summary>
        /// Each member needs its own branch in ToCellTypeName; a new member without one makes every
        /// Download with that cell type throw ArgumentOutOfRangeException before any request is
        /// sent.
        /// </summary>
        public enum CellTypes
        {
            experimental,
            standardized,
            jmolexperimental,
            jmolstandardized
        }
        private HttpClient _httpClient;
        private CellTypes _cellType;
        /// <summary>
        /// Must name an existing directory before Download is called; the empty default makes
        /// validate throw until it is set.
        /// </summary>
        private string _cifFolderPath;

        public IcsdCifFileDownloader()
        {
            _httpClient = new HttpClient();
            _cellType = CellTypes.experimental;
            _cifFolderPath = string.Empty;
        }

        public CellTypes CellType
        {
            get { return _cellType; }
            set { _cellType = value; }
        }

        public string CifFolderPath
        {
            get { return _cifFolderPath; }
            set { _cifFolderPath = value; }
        }

        /// <summary>
        /// Download a cif file for specifying idnum
        /// </summary>
        /// <param name="authToken">ICSD authenticator acquired authentication token</param>
        /// <param name="idnum">ICSD collection code</param>
        /// <returns>Successfully updated if true. Otherwise, an exception generated</returns>
        /// <exception cref="HttpRequestException">Thrown when not authorized, not found or server errors</exception>
        public async Task<bool> Download(string authToken, uint idnum)
        {
            // Runs before any network call, so a bad folder fails without spending a request
            // against the token.
            validate();
            // The client is reused across calls, so its default headers are cleared first; adding
            // the token again without clearing would send the old and new values together.
            _httpClient.DefaultRequestHeaders.Clear();
            _httpClient.DefaultRequestHeaders.Add("ICSD-Auth-Token", authToken);
            HttpResponseMessage message = await _httpClient.GetAsync(GetDownloadUri(authToken, idnum).Uri);
            if (message.StatusCode == System.Net.HttpStatusCode.OK)
            {
                // The body is read as text and written unchanged; a 200 reply with an empty body
                // still yields an empty file and true.
                string contentLocal = await message.Content.ReadAsStringAsync();
                OutputCifFile(idnum, contentLocal);
                return true;
            }
            else if (message.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                throw new IcsdNotAuthorizedException("Not authorized! Authentication token expired or invalid.");
            }
            else if (message.StatusCode == System.Net.HttpStatusCode.NotFound)
            {
                throw new IcsdCifNotFoundException("No CIF content found.");
            }
            else if (message.StatusCode == System.Net.HttpStatusCode.InternalServerError)
            {
                throw new IcsdInternalServerErrorException("Internal server error!");
            }
            else if (message.StatusCode == System.Net.HttpStatusCode.ServiceUnavailable)
            {
                throw new IcsdServiceUnavailableException("Service unavailable!");
            }
            else
            {
                throw new HttpRequestException("Could not download a cif file.");
            }
        }

        private void validate()
        {
            if (string.IsNullOrEmpty(_cifFolderPath))
            {
                throw new InvalidOperationException("Folder path for downloading cif files is empty");
            }
            if (!Directory.Exists(_cifFolderPath))
            {
                throw new DirectoryNotFoundException("Could not find the folder for downloading cif files.");
            }
        }

        /// <summary>
        /// Example: idnum 1234 with CellType standardized gives the API root plus
        /// /cif/1234?celltype=standardized&amp;windowsclient=true&amp;filetype=cif;
        /// ParseQueryString("") yields an empty collection whose ToString URL-encodes the pairs and
        /// joins them with ampersands.
        /// </summary>
        private UriBuilder GetDownloadUri(string authToken, uint idnum)
        {
            var uri = new UriBuilder(IcsdClient.IcsdApiUrl + "/cif/" + idnum.ToString());

            var collection = HttpUtility.ParseQueryString("");
            collection.Add("celltype", ToCellTypeName(_cellType));
            collection.Add("windowsclient", "true");
            collection.Add("filetype", "cif");
            uri.Query = collection.ToString();
            return uri;
        }

        /// <summary>
        /// Writes icsd_&lt;idnum&gt;.cif inside the chosen folder; FileMode.Create overwrites an
        /// earlier download of the same id instead of failing, and StreamWriter writes the text as
        /// UTF-8.
        /// </summary>
        void OutputCifFile(uint idnum, string cifFileContent)
        {
            StringBuilder fileName = new StringBuilder();
            fileName.Append("icsd_");
            fileName.Append(idnum);
            fileName.Append(".cif");
            StreamWriter sw = new StreamWriter(
                new FileStream(Path.Combine(_cifFolderPath, fileName.ToString()), FileMode.Create));
            sw.Write(cifFileContent);
            sw.Close();
        }

        /// <summary>
        /// Only a value cast from an integer outside the four members reaches the final branch.
        /// </summary>
        private string ToCellTypeName(CellTypes cellType)
        {
            if (cellType == CellTypes.experimental)
            {
                return "experimental";
            }
            else if (cellType == CellTypes.standardized)
            {
                return "standardized";
            }
            else if (cellType == CellTypes.jmolexperimental)
            {
                return "jmolexperimental";
            }
            else if (cellType == CellTypes.jmolstandardized)
            {
                return "jmolstandardized";
            }
            else
            {
                throw new ArgumentOutOfRangeException("Argument cell type is out of definitions.");
            }
        }

    }
}
