/*
 * Asks the ICSD expert search which of a list of collection codes exist and returns them as
 * numbers. getIdnums sends the token header and a query built from the codes and the chosen
 * ContentType, then maps each non-success status to one of the ICSD exception types. A 200 reply
 * is XML with a hits root, which the shared static serializer turns into IdnumSearchResult; its
 * space-separated idnums text is then parsed into a list of uint. The instance holds one reused
 * HttpClient whose default headers each call replaces.
 */
namespace CifApiClient.Icsd
{
    using System.Text;
    using System.Web;
    using System.Xml.Serialization;
    using CifApiClient.Icsd.Exceptions;

    /// <summary>
    /// ICSD search cif file (contains acquisition number or icsd code)
    /// http://icsd.fiz-karlsruhe.de
    /// </summary>
    public class IcsdCifFileSearcher
    {
        /// <summary>
        /// Each member has a matching upper-case name in ToContentTypeName; a new member needs a
        /// branch there or searches with it throw ArgumentOutOfRangeException.
        /// </summary>
        public enum ContentTypes
        {
            ExperimentalInorganic,
            ExperimentalMetalorganic,
            TheoreticalStructures
        }

        // Built once: a serializer with its own root is not cached by XmlSerializer, so building
        // one per reply would load a new assembly each time.
        private static XmlSerializer s_idnumSearchResultSerializer = new XmlSerializer(
            typeof(IdnumSearchResult),
            new XmlRootAttribute("hits"));
        private HttpClient _httpClient;
        private ContentTypes _contentType;

        public IcsdCifFileSearcher()
        {
            _httpClient = new HttpClient();
            _contentType = ContentTypes.ExperimentalInorganic;
        }

        /// <summary>
        /// Get or Set the content type of data (experimental inorganic, experimental metalorganic , theoretical structures)
        /// </summary>
        public ContentTypes ContentType
        {
            get { return _contentType; }
            set { _contentType = value; }
        }

        /// <summary>
        /// Get ICSD collection codes by using ICSD expert search without connecting a SQL middleware
        /// </summary>
        /// <param name="authToken">ICSD authenticator acquired authentication token</param>
        /// <param name="collectionCodes">ICSD collection codes</param>
        /// <returns>Collection codes found</returns>
        public async Task<List<uint>> getIdnums(string authToken, uint[] collectionCodes)
        {
            // Headers are cleared before the token is added because the client is reused;
            // otherwise each call would stack another token value.
            _httpClient.DefaultRequestHeaders.Clear();
            _httpClient.DefaultRequestHeaders.Add("ICSD-Auth-Token", authToken);
            // The returned list holds only the codes the server reports, which can be fewer than
            // requested; nothing here compares it with the input.
            HttpResponseMessage message = await _httpClient.GetAsync(GetSearchUri(authToken, collectionCodes).Uri);
            if (message.StatusCode == System.Net.HttpStatusCode.OK)
            {
                string contentLocal = await message.Content.ReadAsStringAsync();
                return ToIdnums(contentLocal);
            }
            else if (message.StatusCode == System.Net.HttpStatusCode.BadRequest)
            {
                // An empty collectionCodes array produces an empty query value, the case this
                // branch's message describes.
                throw new IcsdBadRequestException("Bad request (query parameter missing or empty).");
            }
            else if (message.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                throw new IcsdNotAuthorizedException("Not authorized! Authentication token expired or invalid.");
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
                throw new HttpRequestException("Could not get idnums.");
            }
        }

        private UriBuilder GetSearchUri(string authToken, uint[] collectionCodes)
        {
            // Example: codes {1001, 2002} with ExperimentalInorganic give
            // query=collectioncode:1001,2002 and content type=EXPERIMENTAL_INORGANIC, URL-encoded
            // by the collection's ToString, so the space in the key becomes a plus and the colon
            // and comma are percent-escaped.
            var uri = new UriBuilder(IcsdClient.IcsdApiUrl + "/search/expert");

            var collection = HttpUtility.ParseQueryString("");
            collection.Add("query", ToCollectionCodeQueryText(collectionCodes));
            collection.Add("content type", ToContentTypeName(_contentType));
            uri.Query = collection.ToString();
            return uri;
        }

        private List<uint> ToIdnums(string idnumContent)
        {
            List<uint> idnums = new List<uint>();
            // Deserialize itself throws InvalidOperationException on malformed XML or on a root
            // other than hits; the pattern check turns a null result into the same exception type.
            if (s_idnumSearchResultSerializer.Deserialize(new StringReader(idnumContent)) is not IdnumSearchResult searchResult)
            {
                throw new InvalidOperationException("Could not deserialize the content of the result of cif search.");
            }

            // A hits element without idnums text means no matches and yields an empty list rather
            // than an error.
            if (string.IsNullOrEmpty(searchResult.idnums))
            {
                return idnums;
            }
            // Splits on single spaces: "1001 2002" gives 1001 and 2002, but doubled, leading or
            // trailing spaces create empty items, which fail TryParse and throw like any other
            // non-number.
            string[] idnumsLocal = searchResult.idnums.Split(' ');
            foreach (string item in idnumsLocal)
            {
                uint number = 0;
                // Any item that is not a plain uint aborts the whole result; no partial list is
                // returned.
                if (uint.TryParse(item, out number))
                {
                    idnums.Add(number);
                }
                else
                {
                    StringBuilder errMessage = new StringBuilder();
                    errMessage.Append(item);
                    errMessage.Append(" is not a number.");
                    throw new InvalidOperationException(errMessage.ToString());
                }
            }
            return idnums;
        }
        string ToContentTypeName(ContentTypes contentType)
        {
            if (contentType == ContentTypes.ExperimentalInorganic)
            {
                return "EXPERIMENTAL_INORGANIC";
            }
            else if (contentType == ContentTypes.ExperimentalMetalorganic)
            {
                return "EXPERIMENTAL_METALORGANIC";
            }
            else if (contentType == ContentTypes.TheoreticalStructures)
            {
                return "THEORETICAL_STRUCTURES";
            }
            else
            {
                throw new ArgumentOutOfRangeException("Argument content type is out of definitions.");
            }
        }

        /// <summary>
        /// Comma-joins the codes after a collectioncode: prefix; {5} gives collectioncode:5, and an
        /// empty array gives an empty string rather than a bare prefix. Testing builder.Length
        /// finds the first item correctly because a uint always prints at least one digit.
        /// </summary>
        string ToCollectionCodeQueryText(uint[] collectionCodes)
        {
            string queryText = "";
            StringBuilder builder = new StringBuilder();
            foreach (var item in collectionCodes)
            {
                if (builder.Length == 0)
                {
                    builder.Append(item);
                }
                else
                {
                    builder.Append(',');
                    builder.Append(item);
                }
            }
            if (builder.Length != 0)
            {
                queryText = "collectioncode:";
                queryText += builder.ToString();
            }
            return queryText;
        }

        /// <summary>
        /// You can define the field of search result idnums is as same as 
        /// xml tag name "idnums". Normally, the member variables of class is
        /// started from minuscule. However, this class definition is special
        /// case.
        /// </summary>
        public class IdnumSearchResult
        {
            /// <summary>
            /// Property names must match the reply's child element names exactly, since the
            /// serializer maps by name; the empty defaults remain when an element is absent, which
            /// ToIdnums treats as no hits.
            /// </summary>
            public string idnums { get; set; } = "";
            public string releaseTag { get; set; } = "";
        }

    }
}
