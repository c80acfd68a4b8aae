/*
 * Wraps two mail-address endpoints on the common server: ValidateEmailAsync posts the request to
 * checkInfo and UpdateEmailAsync posts it to updateInfoV2, each with the caller's session. Both
 * pass the response header to HandleApiResponse before they read the data.
 */
using ParentsApp.Helpers;
using ParentsApp.Models.Email;
using ParentsApp.Services.RequestProvider;
using System.Threading.Tasks;

namespace ParentsApp.Services.Email
{
    public class EmailService : IEmailService
    {
        private readonly IRequestProvider requestProvider;

        private readonly string server = App.AppConfigs.CommonServerUrl;

        private readonly string apiUrlBase = "mailaddress";

        public EmailService(IRequestProvider requestProvider)
        {
            this.requestProvider = requestProvider;
        }

        public virtual async Task<bool> ValidateEmailAsync(EmailRequestModel request, string session)
        {
            var uri = UriHelper.CombineUri(server, $"{apiUrlBase}/checkInfo");

            var result = await requestProvider.GetAsyncByPost<EmailValidateResponseModel>(uri, request, session);

            await requestProvider.HandleApiResponse(result.ResponseHeader);

            // True only when the status is exactly the string "0"; any other status, null
            // included, gives false.
            return result.ResponseData.Status == "0";
        }

        public virtual async Task<string> UpdateEmailAsync(EmailRequestModel request, string session)
        {
            var uri = UriHelper.CombineUri(server, $"{apiUrlBase}/updateInfoV2");

            var result = await requestProvider.GetAsyncByPost<EmailUpdateResponseModel>(uri, request, session);

            await requestProvider.HandleApiResponse(result.ResponseHeader);

            // Returns the address that the server reports after the update, not the one sent in
            // the request.
            return result.ResponseData.Email;
        }
    }
}
