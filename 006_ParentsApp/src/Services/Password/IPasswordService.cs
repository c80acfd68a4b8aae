/*
 * Contract for creating a password without a session and updating one with a session; the update
 * returns only a success flag.
 */
using ParentsApp.Models.Password;

namespace ParentsApp.Services.Password;

public interface IPasswordService
{
    /// <summary>
    /// パスワードを作成する
    /// </summary>
    Task<PasswordResponseModel> CreatePasswordAsync(PasswordCreateRequestModel request);

    /// <summary>
    /// パスワードを更新する
    /// </summary>
    Task<bool> UpdatePasswordAsync(PasswordUpdateRequestModel request, string session);
}
