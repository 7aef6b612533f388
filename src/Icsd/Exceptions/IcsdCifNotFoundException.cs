namespace CifApiClient.Icsd.Exceptions
{
    /// <summary>
    /// It is generated when receiving 404 not found from server
    /// </summary>
    internal class IcsdCifNotFoundException : HttpRequestException
    {
        /// <summary>
        /// It generates exception (default)
        /// </summary>
        public IcsdCifNotFoundException() 
            : base() { }

        /// <summary>
        /// It generates exception with a message
        /// </summary>
        /// <param name="message">Exception message</param>
        public IcsdCifNotFoundException(string message) 
            : base(message) { }
    }
}
