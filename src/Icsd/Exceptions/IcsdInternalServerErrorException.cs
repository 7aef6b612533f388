namespace CifApiClient.Icsd.Exceptions
{
    /// <summary>
    /// It is generated when receiving 500 internal server error from server
    /// </summary>
    internal class IcsdInternalServerErrorException : HttpRequestException
    {
        /// <summary>
        /// It generates exception (default)
        /// </summary>
        public IcsdInternalServerErrorException() 
            : base() { }

        /// <summary>
        /// It generates exception with a message
        /// </summary>
        /// <param name="message">Exception message</param>
        public IcsdInternalServerErrorException(string message) 
            : base(message) { }
    }
}
