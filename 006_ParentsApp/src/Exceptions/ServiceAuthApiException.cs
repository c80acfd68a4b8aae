/*
 * Exception that carries an AuthCodeType result in Content and an optional error code string; each
 * constructor sets only the values it receives and leaves the rest at their defaults.
 */
using ParentsApp.Models.Types;
using System;

namespace ParentsApp.Exceptions
{
    public class ServiceAuthApiException : Exception
    {
        public ServiceAuthApiException()
        {
        }

        public ServiceAuthApiException(AuthCodeType responseCode)
        {
            Content = responseCode;
        }

        public ServiceAuthApiException(AuthCodeType responseCode, string errorCode)
        {
            Content = responseCode;
            ErrorCode = errorCode;
        }

        public AuthCodeType Content { get; }
        public string ErrorCode { get; }
    }
}
