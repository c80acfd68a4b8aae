using System;
using System.Net;
using System.Net.Http;

namespace ParentsApp.Exceptions
{
    /// <summary>
    /// HTTP error other than an authentication or session failure; carries the status code and the
    /// response body as the message.
    /// </summary>
    public class HttpRequestExceptionEx : HttpRequestException
    {
        public HttpRequestExceptionEx(HttpStatusCode httpCode, string content)
            : base(content, null, httpCode)
        {
        }
    }
}
