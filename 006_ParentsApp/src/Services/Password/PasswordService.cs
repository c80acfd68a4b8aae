using ParentsApp.Helpers;
using ParentsApp.Models.Password;
using ParentsApp.Models.Types;
using ParentsApp.Services.RequestProvider;

namespace ParentsApp.Services.Password
{
    /// <summary>
    /// Wraps the password endpoints on the common server.
    /// </summary>
    public class PasswordService : IPasswordService
    {
        private readonly IRequestProvider requestProvider;

        private readonly string server = App.AppConfigs.CommonServerUrl;

        private readonly string apiUrlBase = "password";

        public PasswordService(IRequestProvider requestProvider)
        {
            this.requestProvider = requestProvider;
        }

        /// <summary>
        /// Sets a new password with the authentication code; no session is sent. The whole
        /// response is handed back unchecked, because the caller tells an abnormal return code
        /// (wrong input) apart from the others.
        /// </summary>
        public virtual async Task<PasswordResponseModel> CreatePasswordAsync(PasswordCreateRequestModel request)
        {
            var uri = UriHelper.CombineUri(server, $"{apiUrlBase}/registInfo");

            return await requestProvider.GetAsyncByPost<PasswordResponseModel>(uri, request);
        }

        /// <summary>
        /// Changes the signed-in parent's password; true when the return code is Success.
        /// </summary>
        public virtual async Task<bool> UpdatePasswordAsync(PasswordUpdateRequestModel request, string session)
        {
            var uri = UriHelper.CombineUri(server, $"{apiUrlBase}/updateInfo");

            var result = await requestProvider.GetAsyncByPost<PasswordResponseModel>(uri, request, session);

            await requestProvider.HandleApiResponse(result.ResponseHeader);

            return result.ResponseHeader.ReturnCode == ResponseType.Success.Value;
        }
    }
}
