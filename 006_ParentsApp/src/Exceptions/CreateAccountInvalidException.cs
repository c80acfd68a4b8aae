/*
 * Exception carrying an account-creation error code; the parameterless constructor leaves
 * ErrorCode null.
 */
using System;

namespace ParentsApp.Exceptions;

public class CreateAccountInvalidException : Exception
{
    public CreateAccountInvalidException()
    {
    }

    public CreateAccountInvalidException(string errorCode)
    {
        ErrorCode = errorCode;
    }

    public string ErrorCode { get; }
}
