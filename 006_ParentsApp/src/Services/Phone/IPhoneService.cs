using System.Threading.Tasks;
using ParentsApp.Models.Base;
using ParentsApp.Models.Phone;

namespace ParentsApp.Services.Phone;

/// <summary>
/// 携帯電話番号を登録・変更・削除するサービス。セッションを受け取るのは変更だけ。
/// </summary>
public interface IPhoneService
{
    /// <summary>
    /// 携帯電話登録API
    /// </summary>
    /// <param name="request">携帯電話登録リクエストモデル</param>
    /// <returns>携帯電話登録レスポンスモデル</returns>
    Task<PhoneCreatedResponseDataModel> CreatePhoneNumberAsync(PhoneRequestModel request);

    /// <summary>
    /// 携帯電話変更API
    /// </summary>
    /// <param name="request">携帯電話更新リクエストモデル</param>
    /// <returns>携帯電話更新レスポンスモデル</returns>
    Task<PhoneUpdatedResponseDataModel> UpdatePhoneNumberAsync(PhoneUpdateRequestModel request, string session);

    /// <summary>
    /// 携帯電話削除API
    /// </summary>
    /// <param name="request">リクエストモデル</param>
    /// <returns>レスポンスモデル</returns>
    Task<PhoneResultResponseModel> DeletePhoneNumberAsync(RequestBaseModel request);
}
