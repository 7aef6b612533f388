namespace CifApiClient.Icsd.Exceptions
{
    /// <summary>
    /// It is generated when receiving 400 bad request from server
    /// </summary>
    internal class IcsdBadRequestException : HttpRequestException
    {
        /// <summary>
        /// It generates exception (default)
        /// </summary>
        public IcsdBadRequestException()
            : base() { }

        /// <summary>
        /// It generates exception with a message
        /// </summary>
        /// <param name="message">Exception message</param>
        public IcsdBadRequestException(string message)
            : base(message) { }
    }
}
