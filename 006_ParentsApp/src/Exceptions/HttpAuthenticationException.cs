/*
 * Exception carrying a content string, which stays null when created without arguments.
 */
using System;
namespace ParentsApp.Exceptions
{
    public class HttpAuthenticationException : Exception
    {
        public HttpAuthenticationException()
        {
        }

        public HttpAuthenticationException(String content)
        {
            Content = content;
        }

        public String Content { get; }
    }
}
