using ParentsApp.Models.ModalInfo;

namespace ParentsApp.Services.ModalInfo;

/// <summary>
/// 情報モーダル情報取得サービスインターフェース
/// </summary>
public interface IModalInfoService
{
    /// <summary>
    /// 情報モーダル情報取得処理を行う
    /// </summary>
    Task<ModalInfoResponseModel> GetModalInfoAsync(ModalInfoRequestModel request, string session);
}
