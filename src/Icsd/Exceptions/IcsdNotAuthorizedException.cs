namespace CifApiClient.Icsd.Exceptions
{
    /// <summary>
    /// It is generated when receiving 401 unauthorized from server
    /// </summary>
    internal class IcsdNotAuthorizedException : HttpRequestException
    {
        /// <summary>
        /// It generates exception (default)
        /// </summary>
        public IcsdNotAuthorizedException() 
            : base() { }

        /// <summary>
        /// It generates exception with a message
        /// </summary>
        /// <param name="message">Exception message</param>
        public IcsdNotAuthorizedException(string message) 
            : base(message) { }
    }
}
