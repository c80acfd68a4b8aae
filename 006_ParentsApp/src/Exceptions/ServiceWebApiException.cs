/*
 * Exception holding a message built from a ResponseType in Content, plus an optional error code
 * string.
 */
using System;

using ParentsApp.Models.Types;

namespace ParentsApp.Exceptions
{
    public class ServiceWebApiException : Exception
    {
        public ServiceWebApiException()
        {
        }

        public ServiceWebApiException(ResponseType responseCode)
        {
            // Content joins Value and Name, so Value 9 with Name X gives "WebAPI response error:
            // errorcode: 9 - X".
            Content = "WebAPI response error: errorcode: " + (responseCode.Value + " - " + responseCode.Name);
        }

        public ServiceWebApiException(ResponseType responseCode, string errorCode)
        {
            Content = "WebAPI response error: errorcode: " + (responseCode.Value + " - " + responseCode.Name);
            ErrorCode = errorCode;
        }

        public string Content { get; }
        public string ErrorCode { get; }
    }
}
