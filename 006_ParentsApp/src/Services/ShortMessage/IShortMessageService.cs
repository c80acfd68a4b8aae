/*
 * Contract for requesting a short message auth code and validating it; both calls return strings.
 */
using ParentsApp.Models.ShortMessage;

namespace ParentsApp.Services.ShortMessage;

public interface IShortMessageService
{
    Task<string> GetAuthCodeAsync(ShortMessageRequestModel request);

    Task<string> ValidateAuthCodeAsync(ShortMessageRequestModel request);
}
