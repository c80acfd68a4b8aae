/*
 * Asynchronously fetches campaign information without a session, mapping a request model to a
 * response model.
 */
using ParentsApp.Models.CampaignCode;

namespace ParentsApp.Services.CampaignCode;

public interface ICampaignCodeService
{
    /// <summary>
    /// キャンペーン情報取得
    /// </summary>
    /// <param name="request">categoryCode</param>
    /// <returns>キャンペーン情報</returns>
    Task<CampaignCodeResponseModel> GetCampaignCodeInfoNoAuthAsync(CampaignCodeRequestModel request);
}
