namespace CifApiClient.Icsd.Exceptions
{
    /// <summary>
    /// It is generated when receiving 503 service unavailable from server
    /// </summary>
    internal class IcsdServiceUnavailableException : HttpRequestException
    {
        /// <summary>
        /// It generates exception (default)
        /// </summary>
        public IcsdServiceUnavailableException() 
            : base() { }

        /// <summary>
        /// It generates exception with a message
        /// </summary>
        /// <param name="message">Exception message</param>
        public IcsdServiceUnavailableException(string message) 
            : base(message) { }
    }
}
