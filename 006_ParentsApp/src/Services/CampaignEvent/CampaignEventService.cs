/*
 * Lists campaign and event entries for children through one "getInfo" endpoint, reached two ways.
 * Signed-in calls send the caller's session with an empty token to "campaignevent/getInfo". Guest
 * calls insert "noauth" into the path and send an empty session with the configured no-auth token.
 * Every method passes the response header to the request provider's shared error handling before
 * reading data, so failures surface as exceptions there. Each method turns the returned children
 * into an observable collection, falling back to an empty one.
 */
using System.Collections.ObjectModel;
using ParentsApp.Extensions;
using ParentsApp.Models.CampaignEvent;
using ParentsApp.Services.RequestProvider;
using ParentsApp.Helpers;
namespace ParentsApp.Services.CampaignEvent
{
    public class CampaignEventService : ICampaignEventService
    {
        private readonly IRequestProvider requestProvider;

        readonly string server = App.AppConfigs.AppServerUrl;
        /// <summary>
        /// Shared by both paths; only the optional noAuth segment below distinguishes the
        /// authenticated URL from the guest one.
        /// </summary>
        readonly string apiUrlBase = "campaignevent";

        readonly string noAuth = "noauth";

        readonly string noAuthToken = App.AppConfigs.NoAuthToken;

        /// <summary>
        /// キャンペーン・イベントサービス作成
        /// </summary>
        public CampaignEventService(IRequestProvider requestProvider)
        {
            this.requestProvider = requestProvider;
        }

        /// <summary>
        /// キャンペーン・イベント一覧取得
        /// </summary>
        public virtual async Task<ObservableCollection<ChildrenCampaignModel>> GetCampaignEventsAsync(CampaignEventRequestModel request, string session)
        {
            var uri = UriHelper.CombineUri(server, apiUrlBase + "/getInfo");
            // Session goes in the session slot and the token is left empty, the reverse of the
            // no-auth calls below.
            CampaignEventResponseModel result = await requestProvider.GetAsyncByPost<CampaignEventResponseModel>(uri, request, session, "");
            await requestProvider.HandleApiResponse(result.ResponseHeader);
            // If either ResponseData or Children is null, the caller gets a new empty collection
            // rather than null, so bindings never see a missing list.
            return result.ResponseData?.Children?.ToObservableCollection() ?? new ObservableCollection<ChildrenCampaignModel>();
        }

        /// <summary>
        /// キャンペーン・イベント情報一覧取得
        /// </summary>
        public virtual async Task<ObservableCollection<ChildrenCampaignModel>> GetCampaignEventsNoAuthAsync(CampaignEventRequestModel request)
        {
            // 認証チェックを行わないAPI（API-CampaignEvent）
            var uri = UriHelper.CombineUri(server, noAuth, apiUrlBase + "/getInfo");

            // No session is available for guests, so the no-auth token authorises the call
            // instead.
            CampaignEventResponseModel result = await requestProvider.GetAsyncByPost<CampaignEventResponseModel>(uri, request, "", noAuthToken);
            await requestProvider.HandleApiResponse(result.ResponseHeader);
            return result.ResponseData?.Children?.ToObservableCollection() ?? new ObservableCollection<ChildrenCampaignModel>();
        }

        /// <summary>
        /// キャンペーン・イベント情報取得
        /// </summary>
        public virtual async Task<ObservableCollection<ChildrenCampaignModel>> GetCampaignEventAsync(CampaignEventDetailRequestModel request, string session)
        {
            // Same endpoint as the list call; only the request model differs, and the result is
            // still a collection.
            var uri = UriHelper.CombineUri(server, apiUrlBase + "/getInfo");
            CampaignEventResponseModel result = await requestProvider.GetAsyncByPost<CampaignEventResponseModel>(uri, request, session, "");
            await requestProvider.HandleApiResponse(result.ResponseHeader);
            return result.ResponseData?.Children?.ToObservableCollection() ?? new ObservableCollection<ChildrenCampaignModel>();
        }

        /// <summary>
        /// キャンペーン・イベント情報取得
        /// </summary>
        public virtual async Task<ObservableCollection<ChildrenCampaignModel>> GetCampaignEventNoAuthAsync(CampaignEventDetailRequestModel request)
        {
            // 認証チェックを行わないAPI（API-CampaignEvent）
            var uri = UriHelper.CombineUri(server, noAuth, apiUrlBase + "/getInfo");

            // Guest version of the detail lookup, again using the noauth path and token.
            CampaignEventResponseModel result = await requestProvider.GetAsyncByPost<CampaignEventResponseModel>(uri, request, "", noAuthToken);
            await requestProvider.HandleApiResponse(result.ResponseHeader);
            return result.ResponseData?.Children?.ToObservableCollection() ?? new ObservableCollection<ChildrenCampaignModel>();
        }
    }
}
