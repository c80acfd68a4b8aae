/*
 * Exception whose only payload is the error code given to its constructor.
 */
using System;
namespace ParentsApp.Exceptions
{
    public class UpdateFavoriteApiException : Exception
    {
        public UpdateFavoriteApiException(String errorCode)
        {
            ErrorCode = errorCode;
        }

        public String ErrorCode { get; }
    }
}
