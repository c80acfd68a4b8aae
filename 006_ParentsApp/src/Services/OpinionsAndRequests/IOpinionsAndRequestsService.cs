using ParentsApp.Models.OpinionsAndRequests;

namespace ParentsApp.Services.OpinionsAndRequests;

/// <summary>
/// ご意見・ご要望登録インターフェース
/// </summary>
public interface IOpinionsAndRequestsService
{
    /// <summary>
    /// ご意見・ご要望登録
    /// </summary>
    Task<OpinionsAndRequestsResponseModel> RegistOpinionsAndRequestsAsync(OpinionsAndRequestsRequestModel request, string session);

    /// <summary>
    /// ご意見・ご要望登録(非認証)
    /// </summary>
    Task<OpinionsAndRequestsResponseModel> RegistOpinionsAndRequestsNoAuthAsync(OpinionsAndRequestsNoAuthRequestModel request);
}
