/*
 * Defines an exception that carries an optional HTTP status code, which stays 0 unless it is set
 * through the integer constructor.
 */
using System;

namespace ParentsApp.Exceptions
{
    public class SessionNullException : Exception
    {
        public int HttpStatusCode { get; }

        public SessionNullException() { }

        public SessionNullException(int httpStatusCode)
        {
            HttpStatusCode = httpStatusCode;
        }

        /// <summary>
        /// HttpStatusCode remains 0 with this constructor.
        /// </summary>
        public SessionNullException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }
}
