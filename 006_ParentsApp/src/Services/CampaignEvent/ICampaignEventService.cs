using System.Collections.ObjectModel;
using ParentsApp.Models.CampaignEvent;

namespace ParentsApp.Services.CampaignEvent;

/// <summary>
/// Each lookup has a session variant and a NoAuth variant. The detail calls also return a
/// collection rather than a single model, so read the first element for one event.
/// </summary>
public interface ICampaignEventService
{
    /// <summary>
    /// イベント一覧取得
    /// </summary>
    /// <param name="request">eventIds,memberSegment,categoryCode,dateTime</param>
    /// <param name="session">セッションキー</param>
    /// <returns>キャンペーン情報</returns>
    Task<ObservableCollection<ChildrenCampaignModel>> GetCampaignEventsAsync(CampaignEventRequestModel request, string session);

    /// <summary>
    /// イベント一覧取得(非認証)
    /// </summary>
    /// <param name="request">eventIds,memberSegment,categoryCode,dateTime</param>
    /// <returns>キャンペーン情報</returns>
    Task<ObservableCollection<ChildrenCampaignModel>> GetCampaignEventsNoAuthAsync(CampaignEventRequestModel request);

    /// <summary>
    /// イベント詳細取得
    /// </summary>
    /// <param name="request">campaignEventId</param>
    /// <param name="session">セッションキー</param>
    /// <returns>キャンペーン詳細情報</returns>
    Task<ObservableCollection<ChildrenCampaignModel>> GetCampaignEventAsync(CampaignEventDetailRequestModel request, string session);

    /// <summary>
    /// イベント詳細取得(非認証)
    /// </summary>
    /// <param name="request">campaignEventId</param>
    /// <returns>キャンペーン詳細情報</returns>
    Task<ObservableCollection<ChildrenCampaignModel>> GetCampaignEventNoAuthAsync(CampaignEventDetailRequestModel request);
}
