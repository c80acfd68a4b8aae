using ParentsApp.Helpers;
using ParentsApp.Models.Base;
using ParentsApp.Models.Phone;
using ParentsApp.Services.RequestProvider;

namespace ParentsApp.Services.Phone
{
    /// <summary>
    /// Wraps the phone-number endpoints on the common server. Only the change sends a session.
    /// </summary>
    public class PhoneService : IPhoneService
    {
        private readonly IRequestProvider requestProvider;

        private readonly string server = App.AppConfigs.CommonServerUrl;

        private readonly string apiUrlBase = "telephonenumber";

        public PhoneService(IRequestProvider requestProvider)
        {
            this.requestProvider = requestProvider;
        }

        public virtual async Task<PhoneCreatedResponseDataModel> CreatePhoneNumberAsync(PhoneRequestModel request)
        {
            var uri = UriHelper.CombineUri(server, $"{apiUrlBase}/registInfo");

            var result = await requestProvider.GetAsyncByPost<PhoneCreatedResponseModel>(uri, request);

            await requestProvider.HandleApiResponse(result.ResponseHeader);

            return result.ResponseData;
        }

        public virtual async Task<PhoneUpdatedResponseDataModel> UpdatePhoneNumberAsync(PhoneUpdateRequestModel request, string session)
        {
            var uri = UriHelper.CombineUri(server, $"{apiUrlBase}/updateInfo");

            var result = await requestProvider.GetAsyncByPost<PhoneUpdatedResponseModel>(uri, request, session);

            await requestProvider.HandleApiResponse(result.ResponseHeader);

            return result.ResponseData;
        }

        /// <summary>
        /// The deleted member's information comes back in the same envelope as a change.
        /// </summary>
        public virtual async Task<PhoneResultResponseModel> DeletePhoneNumberAsync(RequestBaseModel request)
        {
            var uri = UriHelper.CombineUri(server, $"{apiUrlBase}/deleteInfo");

            var result = await requestProvider.GetAsyncByPost<PhoneUpdatedResponseModel>(uri, request);

            await requestProvider.HandleApiResponse(result.ResponseHeader);

            return result.ResponseData?.Result;
        }
    }
}
