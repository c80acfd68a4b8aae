using ParentsApp.Models.Account;

namespace ParentsApp.Services.Account;

/// <summary>
/// Create and Delete return a result string. Update returns a bool and needs a session. The
/// main-registration call, which attaches the family join key, takes no session.
/// </summary>
public interface IAccountService
{
    /// <summary>
    /// アカウント登録
    /// </summary>
    Task<string> CreateAccountAsync(AccountRequestModel request);

    /// <summary>
    /// アカウント更新
    /// </summary>
    Task<bool> UpdateAccountAsync(AccountUpdateRequestModel request, string session);

    /// <summary>
    /// アカウント削除
    /// </summary>
    Task<string> DeleteAccountAsync(string session);

    /// <summary>
    /// アカウント登録用メイン会員情報登録（家族joinキー付与）
    /// </summary>
    ///<returns>ResultCode</returns>
    Task<AccountMainRegisterResponseModel> CreateAccountMainRegistrationAsync(AccountMainRegistrationRequestModel request);
}
