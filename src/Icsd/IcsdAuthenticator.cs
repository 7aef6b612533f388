namespace CifApiClient.Icsd
{
    using CifApiClient.Icsd.Exceptions;
    /// <summary>
    /// ICSD login authenticator
    /// </summary>
    public class IcsdAuthenticator
    {
        private HttpClient _httpClient;
        private string _loginId;
        private string _password;
        private string _authenticationToken;

        /// <summary>
        /// Each instance owns its own HttpClient, kept for its lifetime and reused across login and
        /// logout.
        /// </summary>
        public IcsdAuthenticator()
        {
            _httpClient = new HttpClient();
            _loginId = string.Empty;
            _password = string.Empty;
            _authenticationToken = string.Empty;
        }

        /// <summary>
        /// ICSD login id (set default empty)
        /// </summary>
        public string LoginId
        {
            get { return _loginId; }
            set { _loginId = value; }
        }

        /// <summary>
        /// ICSD password (set default empty)
        /// </summary>
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        /// <summary>
        /// ICSD authentication token (get only)
        /// </summary>
        public string AuthenticationToken
        {
            get { return _authenticationToken; }
        }

        /// <summary>
        /// To login ICSD API server and receive authentication token
        /// </summary>
        /// <returns>Success is true</returns>
        /// <exception cref="HttpRequestException">Login failed on server side</exception>
        public async Task<bool> Login()
        {
            // Posts LoginId and Password as a form-encoded body, so both must be set first; empty
            // values are still sent as empty fields.
            HttpResponseMessage message = await _httpClient.PostAsync(getLoginUrl(), getLoginFormUrlEncodedContent());
            // Login never returns false: every status other than OK throws, with its own message
            // for 401, 500 and 503.
            if (message.StatusCode == System.Net.HttpStatusCode.OK)
            {
                // GetValues throws if the response lacks the token header. A token left from an
                // earlier login is replaced; the first value is stored and any further value
                // throws instead of one being chosen.
                var authToken = message.Headers.GetValues("icsd-auth-token");
                _authenticationToken = string.Empty;
                foreach (var item in authToken)
                {
                    if (string.IsNullOrEmpty(_authenticationToken))
                    {
                        _authenticationToken = item;
                    }
                    else
                    {
                        throw new HttpRequestException("Could not read ICSD-auth-token due to more than one value.");
                    }
                }
                return true;
            }
            else if (message.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                throw new IcsdNotAuthorizedException("Not authorized! Invalid login.");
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
                throw new HttpRequestException("Could not login ICSD API.");
            }
        }

        /// <summary>
        /// To logout ICSD API server
        /// </summary>
        /// <returns>Success is true</returns>
        /// <exception cref="HttpRequestException">Logut failed on server side</exception>
        public async Task<bool> Logout()
        {
            // Cleared first because Add appends, so repeated logouts would otherwise send several
            // token headers.
            _httpClient.DefaultRequestHeaders.Clear();
            _httpClient.DefaultRequestHeaders.Add("ICSD-Auth-Token", _authenticationToken);
            HttpResponseMessage message = await _httpClient.GetAsync(getLogoutUrl());
            if (message.StatusCode == System.Net.HttpStatusCode.OK)
            {
                _authenticationToken = "";
                return true;
            }
            else if (message.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                // A 401 means the server no longer accepts the token, so the session counts as
                // ended and the local token is dropped as on success.
                _authenticationToken = "";
                return true;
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
                throw new HttpRequestException("Could not logout from ICSD API.");
            }
        }

        private string getLoginUrl()
        {
            return IcsdClient.IcsdApiUrl + "/auth/login";
        }

        private string getLogoutUrl()
        {
            return IcsdClient.IcsdApiUrl + "/auth/logout";
        }

        /// <summary>
        /// Field names loginid and password are the keys of the form body; the values are read from
        /// the properties at call time.
        /// </summary>
        FormUrlEncodedContent getLoginFormUrlEncodedContent()
        {
            var formContent = new Dictionary<string, string>
            {
                { "loginid", _loginId },
                { "password", _password }
            };
            return new FormUrlEncodedContent(formContent);
        }

    }
}
