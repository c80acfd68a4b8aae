/*
 * Deletes a child through the app server's "children/deleteInfo" endpoint using the caller's
 * session. The response header goes through the request provider's shared error handling before
 * the deleted child's serial is read from the response data.
 */
using ParentsApp.Models.Child;
using ParentsApp.Services.Settings;
using ParentsApp.Models.Base;
using ParentsApp.Services.RequestProvider;
using ParentsApp.Helpers;
using ParentsApp.ViewModels.Base;
namespace ParentsApp.Services.Children
{
    public class ChildrenService : IChildrenService
    {
        private readonly IRequestProvider requestProvider;
        private readonly ISettingsService _settingsService;

        readonly string server = App.AppConfigs.AppServerUrl;
        readonly string apiUrlBase = "children";

        public ChildrenService(IRequestProvider requestProvider)
        {
            this.requestProvider = requestProvider;
            // This dependency is taken from the view-model locator rather than the constructor.
            _settingsService = ViewModelLocator.Resolve<ISettingsService>();
        }

        /// <summary>
        /// こども削除処理
        /// </summary>
        /// <param name="request">こども削除処理</param>
        /// <param name="session">セッション</param>
        public virtual async Task<string> DeleteChildAsync(ChildDeleteRequestModel request, string session)
        {
            var uri = UriHelper.CombineUri(server, apiUrlBase + "/deleteInfo");
            ChildDeleteResponseModel response = await requestProvider.GetAsyncByPost<ChildDeleteResponseModel>(uri, request, session, "");
            await requestProvider.HandleApiResponse(response.ResponseHeader);
            // The serial comes from the server's response, not from the request.
            return response.ResponseData.ChildSerial;
        }
    }
}
