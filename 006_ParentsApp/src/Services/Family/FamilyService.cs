/*
 * Calls the guardianchildren endpoints on the common server: GetFamilyAsync posts to getInfo and
 * CreateFamilyAsync posts to registInfo, both with the caller's session. Each passes the response
 * header to HandleApiResponse first and then returns only the ResponseData part, so callers never
 * see the header.
 */
using System.Threading.Tasks;
using ParentsApp.Helpers;
using ParentsApp.Models.Family;
using ParentsApp.Services.RequestProvider;

namespace ParentsApp.Services.Family
{
    public class FamilyService : IFamilyService
    {
        private readonly IRequestProvider requestProvider;

        private readonly string server = App.AppConfigs.CommonServerUrl;

        /// <summary>
        /// Path segment shared by both endpoints; it is combined with the server URL through
        /// CombineUri.
        /// </summary>
        private readonly string apiUrlBase = "guardianchildren";

        public FamilyService(IRequestProvider requestProvider)
        {
            this.requestProvider = requestProvider;
        }

        public virtual async Task<FamilyResponseDataModel> GetFamilyAsync(FamilyRequestModel request, string session)
        {
            var uri = UriHelper.CombineUri(server, $"{apiUrlBase}/getInfo");

            var result = await requestProvider.GetAsyncByPost<FamilyResponseModel>(uri, request, session);

            await requestProvider.HandleApiResponse(result.ResponseHeader);

            return result.ResponseData;
        }

        /// <summary>
        /// Same request flow as GetFamilyAsync; only the endpoint and the request and response
        /// model types differ.
        /// </summary>
        public virtual async Task<FamilyCreateResponseDataModel> CreateFamilyAsync(FamilyCreateRequestModel request, string session)
        {
            var uri = UriHelper.CombineUri(server, $"{apiUrlBase}/registInfo");

            var result = await requestProvider.GetAsyncByPost<FamilyCreateResponseModel>(uri, request, session);

            await requestProvider.HandleApiResponse(result.ResponseHeader);

            return result.ResponseData;
        }
    }

}
