/*
 * Wraps the education list, detail, search and favorite endpoints on the app server. It also keeps
 * the user's search history as JSON in settings. Authenticated calls pass the session. The no-auth
 * variants insert a "noauth" path segment and send an empty session with the configured no-auth
 * token. Favorite updates check two error codes and throw UpdateFavoriteApiException before the
 * generic response handling runs.
 */
#nullable disable

using ParentsApp.Common;
using ParentsApp.Exceptions;
using ParentsApp.Helpers;
using ParentsApp.Models.Base;
using ParentsApp.Models.Education;
using ParentsApp.Models.Types;
using ParentsApp.Services.RequestProvider;
using ParentsApp.Services.Settings;

namespace ParentsApp.Services.Education
{
    public class EducationService : IEducationService
    {
        private readonly IRequestProvider requestProvider;
        private readonly ISettingsService settingsService;

        /// <summary>
        /// The list calls use "educationtablist", while detail calls use "education". Both end in
        /// "getInfo".
        /// </summary>
        private readonly string apiUrlBase = "education";
        private readonly string apiUrlBase2016 = "educationtablist";
        private readonly string apiUrlSearch = "educationsearch";
        private readonly string apiUrlBaseFavorite = "favorite";
        private readonly string noAuth = "noauth";
        /// <summary>
        /// The no-auth token is read once, when the service is constructed.
        /// </summary>
        private readonly string noAuthToken = App.AppConfigs.NoAuthToken;

        public EducationService(IRequestProvider requestProvider, ISettingsService settingsService)
        {
            this.requestProvider = requestProvider;
            this.settingsService = settingsService;
        }

        public virtual async Task<EducationInfoResponseDataModel> GetEducationInfoAsync(EducationInfoRequestModel request, string session)
        {
            var uri = UriHelper.CombineUri(App.AppConfigs.AppServerUrl, $"{apiUrlBase2016}/getInfo");

            var result = await requestProvider.GetAsyncByPost<EducationInfoResponseModel>(uri, request, session);

            await requestProvider.HandleApiResponse(result.ResponseHeader);

            return result.ResponseData;
        }

        public virtual async Task<EducationInfoResponseDataModel> GetEducationInfoNoAuthAsync(EducationInfoRequestModel request)
        {
            // The "noauth" segment sits between the server URL and the list endpoint path.
            var uri = UriHelper.CombineUri(App.AppConfigs.AppServerUrl, noAuth, $"{apiUrlBase2016}/getInfo");
            var result = await requestProvider.GetAsyncByPost<EducationInfoResponseModel>(uri, request, string.Empty, noAuthToken);
            await requestProvider.HandleApiResponse(result.ResponseHeader);
            return result.ResponseData;
        }

        public virtual async Task<EducationInfoModel> GetEducationInfoDetailAsync(EducationInfoDetailRequestModel request, string session)
        {
            var uri = UriHelper.CombineUri(App.AppConfigs.AppServerUrl, $"{apiUrlBase}/getInfo");

            var result = await requestProvider.GetAsyncByPost<EducationInfoResponseModel>(uri, request, session);

            await requestProvider.HandleApiResponse(result.ResponseHeader);

            // Returns the first element of Educations, which is null if the list is empty. A
            // missing response body or a missing list gives a new empty model instead.
            if (result.ResponseData?.Educations is not null)
            {
                return result.ResponseData.Educations.FirstOrDefault();
            }

            return new EducationInfoModel();
        }

        public virtual async Task<EducationInfoModel> GetEducationInfoDetailNoAuthAsync(EducationInfoDetailRequestModel request)
        {
            var uri = UriHelper.CombineUri(App.AppConfigs.AppServerUrl, noAuth, $"{apiUrlBase}/getInfo");
            var result = await requestProvider.GetAsyncByPost<EducationInfoResponseModel>(uri, request, string.Empty, noAuthToken);
            await requestProvider.HandleApiResponse(result.ResponseHeader);
            // Same first-element rule as the authenticated detail call, reached through the
            // "noauth" path.
            if (result.ResponseData?.Educations is not null)
            {
                return result.ResponseData.Educations.FirstOrDefault();
            }

            return new EducationInfoModel();
        }

        public virtual async Task<EducationInfoSearchResponseDataModel> SearchEducationInfoAsync(EducationInfoSearchRequestModel request, string session)
        {
            var uri = UriHelper.CombineUri(App.AppConfigs.AppServerUrl, $"{apiUrlSearch}/getInfo");

            var result = await requestProvider.GetAsyncByPost<EducationInfoSearchResponseModel>(uri, request, session);

            await requestProvider.HandleApiResponse(result.ResponseHeader);

            return result.ResponseData;
        }

        public virtual async Task<EducationInfoSearchResponseDataModel> SearchEducationInfoNoAuthAsync(EducationInfoSearchRequestModel request)
        {
            // Same search endpoint, reached through the "noauth" path with the no-auth token.
            var uri = UriHelper.CombineUri(App.AppConfigs.AppServerUrl, noAuth, $"{apiUrlSearch}/getInfo");
            var result = await requestProvider.GetAsyncByPost<EducationInfoSearchResponseModel>(uri, request, string.Empty, noAuthToken);
            await requestProvider.HandleApiResponse(result.ResponseHeader);
            return result.ResponseData;
        }

        /// <summary>
        /// A missing or empty setting gives a new empty list, never null.
        /// </summary>
        public virtual List<string> GetSearchEducationHistories()
        {
            var educationListSearchHistories = settingsService.EducationListSearchHistories;
            if (string.IsNullOrEmpty(educationListSearchHistories))
            {
                return new List<string>();
            }

            return JsonHelper.DeserializeFromJson<List<string>>(educationListSearchHistories);
        }

        /// <summary>
        /// The whole stored history is overwritten with the serialized list.
        /// </summary>
        public virtual void SaveSearchEducationHistories(List<string> searchHistories)
        {
            var searchHistoriesJson = JsonHelper.SerializeToJson(searchHistories);
            settingsService.EducationListSearchHistories = searchHistoriesJson;
        }

        /// <summary>
        /// Returns the full response model, not just its data, with an empty string as the request
        /// body.
        /// </summary>
        public virtual async Task<FavoriteArticleListResponseModel> GetFavoriteListAsync(string session)
        {
            var uri = UriHelper.CombineUri(App.AppConfigs.AppServerUrl, $"{apiUrlBaseFavorite}/getList");

            var result = await requestProvider.GetAsyncByPost<FavoriteArticleListResponseModel>(uri, string.Empty, session);

            await requestProvider.HandleApiResponse(result.ResponseHeader);

            return result;
        }

        public virtual async Task<FavoriteUpdateResponseModel> UpdateFavoriteListAsync(FavoriteUpdateRequestModel request, string session)
        {
            var uri = UriHelper.CombineUri(App.AppConfigs.AppServerUrl, $"{apiUrlBaseFavorite}/updateInfo");

            var result = await requestProvider.GetAsyncByPost<FavoriteUpdateResponseModel>(uri, request, session);

            // Uses the favorite-specific handler so its two error codes become
            // UpdateFavoriteApiException.
            await HandleUpdateFavoriteApiResponse(result.ResponseHeader);

            return result;
        }

        public virtual async Task<FavoriteArticleNoAuthListResponseModel> GetFavoriteNoAuthListAsync(FavoriteArticleNoAuthListRequestModel request)
        {
            // This no-auth call has no "noauth" path segment, but it still sends the no-auth token
            // with an empty session.
            var uri = UriHelper.CombineUri(App.AppConfigs.AppServerUrl, $"{apiUrlBaseFavorite}/getContentList");
            var result = await requestProvider.GetAsyncByPost<FavoriteArticleNoAuthListResponseModel>(uri, request, string.Empty, noAuthToken);
            await requestProvider.HandleApiResponse(result.ResponseHeader);

            return result;
        }

        private async Task HandleUpdateFavoriteApiResponse(ResponseHeaderModel responseHeader)
        {
            // An abnormal termination whose error code matches one of the two favorite constants
            // throws with that code. Those two cases never reach HandleApiResponse. All other
            // headers, successes included, fall through to the generic handler.
            if (responseHeader.ReturnCode == ResponseType.AbnormalTermination.Value && responseHeader.ErrorCode == Const.UPDATE_FAVORITE_ERROR_CODE)
            {
                throw new UpdateFavoriteApiException(Const.UPDATE_FAVORITE_ERROR_CODE);
            }
            else if (responseHeader.ReturnCode == ResponseType.AbnormalTermination.Value && responseHeader.ErrorCode == Const.UPDATE_FAVORITE_OVER_LIMIT_ERROR_CODE)
            {
                throw new UpdateFavoriteApiException(Const.UPDATE_FAVORITE_OVER_LIMIT_ERROR_CODE);
            }

            await requestProvider.HandleApiResponse(responseHeader);
        }
    }
}
