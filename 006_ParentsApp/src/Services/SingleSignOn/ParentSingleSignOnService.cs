using ParentsApp.Helpers;
using ParentsApp.Models.Auth;
using ParentsApp.Models.Types;
using ParentsApp.Services.Auth;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.Services.SingleSignOn
{
    /// <summary>
    /// Builds the single sign-on link that opens a page as the signed-in parent: a one-time key is
    /// taken with the parent's session, and the link to the auth server carries it with the page as
    /// "next".
    /// </summary>
    public class ParentSingleSignOnService
    {
        protected readonly IAuthService authService;

        public ParentSingleSignOnService()
        {
            authService = ViewModelLocator.Resolve<IAuthService>();
        }

        /// <summary>
        /// Secure session id of the parent, or null when not signed in.
        /// </summary>
        public virtual string SessionKeyId => authService.PopSessionKey(true)?.Id;

        /// <summary>
        /// Auth id of the parent's session.
        /// </summary>
        public virtual string SessionAuthId => authService.PopSessionAuthId();

        /// <summary>
        /// Returns the single sign-on link for url, or an empty string when there is no session or
        /// the one-time key could not be had.
        /// </summary>
        public async Task<string> Execute(string url)
        {
            var sessionId = SessionKeyId;
            var authId = SessionAuthId;
            if (string.IsNullOrEmpty(sessionId) || string.IsNullOrEmpty(authId))
            {
                return string.Empty;
            }

            try
            {
                var keyRequest = new SsoKeyRequestModel
                {
                    SessionId = sessionId,
                    AuthId = authId,
                    AppId = App.AppConfigs.AppId
                };
                var keyResponse = await authService.GetOnetimeKeyAsync(ToPostValues(keyRequest));
                if (keyResponse?.Result != AuthResultType.OK.Value || string.IsNullOrEmpty(keyResponse.OnetimeId))
                {
                    return string.Empty;
                }

                var ssoRequest = new SsoRequestModel
                {
                    OnetimeId = keyResponse.OnetimeId,
                    AppId = App.AppConfigs.AppId,
                    Next = url
                };
                return authService.SsoLink(ToPostValues(ssoRequest));
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// The request's JSON names become the form keys.
        /// </summary>
        private static IDictionary<string, string> ToPostValues(object request)
        {
            return JsonHelper.DeserializeFromJson<Dictionary<string, string>>(JsonHelper.SerializeToJson(request));
        }
    }
}
