using ParentsApp.Helpers;
using ParentsApp.Models.ShortMessage;
using ParentsApp.Services.RequestProvider;

namespace ParentsApp.Services.ShortMessage
{
    /// <summary>
    /// Wraps the authentication-code endpoints on the common server. Both calls are made before
    /// or outside a session, so no session is sent.
    /// </summary>
    public class ShortMessageService : IShortMessageService
    {
        private readonly IRequestProvider requestProvider;

        private readonly string server = App.AppConfigs.CommonServerUrl;

        private readonly string apiUrlBase = "shortmessage";

        public ShortMessageService(IRequestProvider requestProvider)
        {
            this.requestProvider = requestProvider;
        }

        /// <summary>
        /// Returns the result status (ResultType value) after the header check.
        /// </summary>
        public virtual async Task<string> GetAuthCodeAsync(ShortMessageRequestModel request)
        {
            var uri = UriHelper.CombineUri(server, $"{apiUrlBase}/registInfo");

            var result = await requestProvider.GetAsyncByPost<ShortMessageResponseModel>(uri, request);

            await requestProvider.HandleApiResponse(result.ResponseHeader);

            return result.ResponseData?.Status;
        }

        /// <summary>
        /// Returns the result status (ResultType value) after the header check.
        /// </summary>
        public virtual async Task<string> ValidateAuthCodeAsync(ShortMessageRequestModel request)
        {
            var uri = UriHelper.CombineUri(server, $"{apiUrlBase}/checkInfo");

            var result = await requestProvider.GetAsyncByPost<ShortMessageResponseModel>(uri, request);

            await requestProvider.HandleApiResponse(result.ResponseHeader);

            return result.ResponseData?.Status;
        }
    }
}
