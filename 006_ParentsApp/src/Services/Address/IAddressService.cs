using ParentsApp.Models.Address;

namespace ParentsApp.Services.Address;

/// <summary>
/// The two lookups differ only in the session. Use the NoAuth one before login. Both return a
/// collection because one postal code can map to several addresses.
/// </summary>
public interface IAddressService
{
    /// <summary>
    /// 郵便番号から住所情報取得
    /// </summary>
    /// <param name="request">郵便番号</param>
    /// <param name="session">セッションID</param>
    /// <returns>住所情報</returns>
    Task<IEnumerable<AddressModel>> GetAddressInfoAsync(AddressRequestModel request, string session);

    /// <summary>
    /// 郵便番号から住所情報取得
    /// </summary>
    /// <param name="request">郵便番号</param>
    /// <returns>住所情報</returns>
    Task<IEnumerable<AddressModel>> GetAddressInfoNoAuthAsync(AddressRequestModel request);
}
