/*
 * Contract for checking an email address and updating it; each call takes a request model and a
 * session string.
 */
using ParentsApp.Models.Email;

namespace ParentsApp.Services.Email;

public interface IEmailService
{
    /// <summary>
    /// Eメールアドレスのメール疎通確認を行う
    /// </summary>
    Task<bool> ValidateEmailAsync(EmailRequestModel request, string session);

    Task<string> UpdateEmailAsync(EmailRequestModel request, string session);
}
