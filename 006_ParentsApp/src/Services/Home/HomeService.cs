/*
 * Loads home news, cached per request, and assembles the current user's profile. A fetch posts to
 * the unauthenticated "noauth/home/getNewInfo" endpoint. The two Pop methods first look in the app
 * cache under the request's JSON. On a miss they fetch and store the result, all under one static
 * async lock. GetUserInfo reads guest data from settings and account helpers, or family-key data
 * for signed-in users, then picks the child to display.
 */
using ParentsApp.Common;
using ParentsApp.Models;
using ParentsApp.Models.Family;
using ParentsApp.Models.Home;
using ParentsApp.Services.AppCache;
using ParentsApp.Services.FamilyKey;
using ParentsApp.Services.Settings;
using ParentsApp.Services.RequestProvider;
using ParentsApp.Helpers;

namespace ParentsApp.Services.Home
{
    public class HomeService : IHomeService
    {
        private readonly IRequestProvider requestProvider;
        private readonly IAppCacheService appCacheService;
        private readonly IFamilyKeyService familyKeyService;
        private readonly ISettingsService settingsService;

        readonly string server = App.AppConfigs.AppServerUrl;
        readonly string apiUrlBase = "home";
        readonly string noAuth = "noauth";
        readonly string noAuthToken = App.AppConfigs.NoAuthToken;

        public HomeService(IRequestProvider requestProvider, IAppCacheService appCacheService, IFamilyKeyService familyKeyService, ISettingsService settingsService)
        {
            this.requestProvider = requestProvider;
            this.appCacheService = appCacheService;
            this.familyKeyService = familyKeyService;
            this.settingsService = settingsService;
        }

        /// <summary>
        /// ニュース表示情報取得
        /// </summary>
        public virtual async Task<IReadOnlyList<HomeInfoChildrenResponseModel>> GetHomeInfoNoAuthAsync(HomeRequestModel request)
        {
            // 認証チェックを行わないAPI（API-HomeInfo）
            var uri = UriHelper.CombineUri(server, noAuth, apiUrlBase + "/getNewInfo");

            // Unlike the other services here, the response header is not passed to
            // HandleApiResponse.
            var response = await requestProvider.GetAsyncByPost<HomeInfoResponseModel>(uri, request, "", noAuthToken);

            // A null response gives an empty list.
            return response?.ResponseData.ChildrenList ?? new List<HomeInfoChildrenResponseModel>();
        }

        public virtual async Task<IReadOnlyList<HomeInfoChildrenResponseModel>> PopHomeInfoNoAuthAsync(HomeRequestModel request)
        {
            await Task.Delay(10);
            // The lock is static, so every HomeService instance shares it. A second caller waits
            // until the first has fetched and cached, then finds the entry instead of fetching
            // again.
            using (await _asyncLock.LockAsync())
            {
                // The serialised request is the cache key; two requests with equal field values
                // share one entry.
                var requestStr = JsonHelper.SerializeToJson(request);
                var appCache = appCacheService.GetHomeDataNoAuth(requestStr);
                // A null or empty cached string counts as a miss and triggers a fetch and store.
                if (string.IsNullOrEmpty(appCache))
                {
                    var ret = await this.GetHomeInfoNoAuthAsync(request);
                    await this.PushHomeInfoNoAuthAsync(requestStr, ret);
                    return ret;
                }
                // On a hit the list is rebuilt from the cached JSON; no network call is made.
                return JsonHelper.DeserializeFromJson<IReadOnlyList<HomeInfoChildrenResponseModel>>(appCache);

            }
        }

        public virtual async Task<IReadOnlyList<HomeInfoChildrenResponseModel>> PopHomeInfoAsync(HomeRequestModel request)
        {
            await Task.Delay(10);
            using (await _asyncLock.LockAsync())
            {
                var requestStr = JsonHelper.SerializeToJson(request);
                // Reads the authenticated cache slot, separate from the guest slot above.
                var appCache = appCacheService.GetHomeData(requestStr);
                if (string.IsNullOrEmpty(appCache))
                {
                    // The fetch still uses the no-auth endpoint; only the cache slot differs from
                    // the guest method.
                    var ret = await this.GetHomeInfoNoAuthAsync(request);
                    await this.PushHomeInfoAsync(requestStr, ret);
                    return ret;
                }
                return JsonHelper.DeserializeFromJson<IReadOnlyList<HomeInfoChildrenResponseModel>>(appCache);

            }
        }

        public async Task<UserInfo> GetUserInfo()
        {
            string prefCode;
            List<InterestTypeModel> interests;
            IList<ChildKeyInfoModel> children;
            string parentSerial;
            // Guests take preference code, interests, children and parent serial from local
            // settings and helpers. Signed-in users take them from the family key info.
            if (appCacheService.IsNoAuth)
            {
                prefCode = settingsService.NoAuthPrefCode;
                interests = AccountUtil.GetNoAuthInterests();
                children = AccountUtil.GetNoAuthChildren();
                parentSerial = settingsService.NoAuthParentSerial;
            }
            else
            {
                var familyKeyInfoData = await familyKeyService.PopFamilyKeyInfoAsync();
                prefCode = familyKeyInfoData.PrefCode;
                interests = familyKeyInfoData.Interests;
                children = familyKeyInfoData.Children;
                parentSerial = familyKeyInfoData.ParentSerial;
            }
            var displayChildren = settingsService.DisplayChildren;
            // The saved index is capped at the last child. For example, an index of 3 with two
            // children becomes 1. An empty list leaves no valid index.
            if (displayChildren >= children.Count)
            {
                displayChildren = children.Count - 1;
            }

            var familyKeyChildrenData = children[displayChildren];

            return new UserInfo(prefCode, interests, familyKeyChildrenData, parentSerial);
        }

        private async Task PushHomeInfoNoAuthAsync(string requestKey, IReadOnlyList<HomeInfoChildrenResponseModel> models)
        {
            await Task.Delay(10);
            // The list is stored as JSON under the same key the Pop method looks up.
            var appCache = JsonHelper.SerializeToJson(models);
            appCacheService.SetHomeDataNoAuth(requestKey, appCache);
        }

        private async Task PushHomeInfoAsync(string requestKey, IReadOnlyList<HomeInfoChildrenResponseModel> models)
        {
            await Task.Delay(10);
            var appCache = JsonHelper.SerializeToJson(models);
            appCacheService.SetHomeData(requestKey, appCache);
        }

        /// <summary>
        /// Static so the lock guards the cache across all instances.
        /// </summary>
        private static AsyncLock _asyncLock = new AsyncLock();
    }

}
