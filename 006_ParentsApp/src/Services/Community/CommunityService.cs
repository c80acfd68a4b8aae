/*
 * Fetches the community question list from the contents server's "getAppList" endpoint without
 * authentication. It sends an empty session with the configured no-auth token, then runs the
 * response header through the request provider's shared error handling before returning the full
 * response.
 */
using ParentsApp.Models.Community;
using ParentsApp.Services.RequestProvider;
using ParentsApp.Helpers;
namespace ParentsApp.Services.Community
{
    public class CommunityService : ICommunityService
    {
        private readonly IRequestProvider requestProvider;

        /// <summary>
        /// The contents server, not the app server used by most services here.
        /// </summary>
        readonly string serverCommunityNotice = App.AppConfigs.ContentsServerUrl;
        readonly string apiUrlBase = "/api/question";

        readonly string noAuthToken = App.AppConfigs.NoAuthToken;

        /// <summary>
        /// コミュニティサービス作成
        /// </summary>
        public CommunityService(IRequestProvider requestProvider)
        {
            this.requestProvider = requestProvider;
        }

        /// <summary>
        /// コミュニティ情報取得
        /// </summary>
        public virtual async Task<CommunityListResponseModel> GetCommunityListNoAuthAsync(CommunityListRequestModel request)
        {
            // 認証チェックを行わないAPI（API-getCommunityList）
            var uri = UriHelper.CombineUri(serverCommunityNotice, apiUrlBase + "/getAppList");

            // Empty session plus no-auth token, as for the other unauthenticated calls.
            CommunityListResponseModel result = await requestProvider.GetAsyncByPost<CommunityListResponseModel>(uri, request, "", noAuthToken);
            await requestProvider.HandleApiResponse(result.ResponseHeader);
            return result;
        }
    }

}
