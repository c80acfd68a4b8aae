/*
 * Fetches information about a non-member child by posting the request and session to the getInfo
 * endpoint under nonememberinfo on the common server. The response header goes to the request
 * provider's handler before the response data is returned to the caller.
 */
using ParentsApp.Helpers;
using ParentsApp.Models.NonMember;
using ParentsApp.Services.RequestProvider;
using System.Threading.Tasks;

namespace ParentsApp.Services.NonMember
{
    public class NonMemberService : INonMemberService
    {
        private readonly IRequestProvider requestProvider;
        /// <summary>
        /// A field initializer, so it is read from the app configuration each time an instance is
        /// constructed.
        /// </summary>
        private readonly string server = App.AppConfigs.CommonServerUrl;
        private readonly string apiUrlBase = "nonememberinfo";

        public NonMemberService(IRequestProvider requestProvider)
        {
            this.requestProvider = requestProvider;
        }

        public virtual async Task<NonMemberChildResponseDataModel> GetNonMemberAsync(NonMemberRequestModel request, string session)
        {
            string uri = UriHelper.CombineUri(server, apiUrlBase + "/getInfo");
            NonMemberChildResponseModel result = await requestProvider.GetAsyncByPost<NonMemberChildResponseModel>(uri, request, session);
            await requestProvider.HandleApiResponse(result.ResponseHeader);

            return result.ResponseData;
        }
    }
}
