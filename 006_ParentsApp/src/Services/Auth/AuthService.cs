/*
 * Talks to an authentication server and keeps the resulting session in settings as JSON. Login,
 * Logout, Update and GetOnetimeKeyAsync each URL-encode a dictionary into a form body, post it
 * under the "appapi" path on the configured auth server, and pass the reply's result code through
 * HandleErrorResultCode, which throws for known failure codes. The session is stored by
 * PushSession and read back by PopSession, which does not remove it. PopSessionKey,
 * PopSessionAuthId and ClearSessionKey all work on that stored JSON, so the class holds no session
 * state of its own. Two sign-in checks combine the stored key, the auto-login settings and a
 * delivery-info call to decide whether the user must sign in by hand.
 */
using ParentsApp.Models.Auth;
using ParentsApp.Exceptions;
using ParentsApp.Common;
using ParentsApp.Models.Types;
using ParentsApp.Helpers;
using ParentsApp.Services.RequestProvider;
using ParentsApp.Services.Settings;
using ParentsApp.Services.DeliveryInfo;

namespace ParentsApp.Services.Auth
{
    public class AuthService : IAuthService
    {
        /// <summary>
        /// Path prefixes joined to the configured auth server URL: the first for the four posted
        /// API calls, the second only for the SSO link built by SsoLink.
        /// </summary>
        private readonly string apiUrlBase = "appapi";
        private readonly string apiUrlSso = "appsso";
        private readonly IDeliveryInfoService deliveryInfoService;
        private readonly IRequestProvider requestProvider;
        private readonly ISettingsService settingsService;

        public AuthService(IDeliveryInfoService deliveryInfoService, IRequestProvider requestProvider, ISettingsService settingsService)
        {
            this.deliveryInfoService = deliveryInfoService;
            this.requestProvider = requestProvider;
            this.settingsService = settingsService;
        }

        /// <summary>
        /// Posts the given fields to the login endpoint and returns the parsed session; it does not
        /// store it, so callers must call PushSession to keep it.
        /// </summary>
        public virtual async Task<SessionResponseModel> Login(IDictionary<string, string> request)
        {
            var post = CreatePost(request);
            // UriHelper.CombineUri joins the auth server URL with "appapi/authapi"; the other
            // calls differ only in the last segment.
            var endpointURL = UriHelper.CombineUri(App.AppConfigs.AuthServerUrl, this.apiUrlBase + "/authapi");
            SessionResponseModel responseJson = await requestProvider.PostAsync<SessionResponseModel>(endpointURL, post);
            // Known failure codes throw ServiceAuthApiException; any other code, success included,
            // lets the response come back unchanged.
            HandleErrorResultCode(responseJson.ResultCode);
            return responseJson;
        }

        public virtual async Task<LogoutResponseModel> Logout(IDictionary<string, string> request)
        {
            var post = CreatePost(request);
            var endpointURL = UriHelper.CombineUri(App.AppConfigs.AuthServerUrl, this.apiUrlBase + "/logout");
            LogoutResponseModel responseJson = await requestProvider.PostAsync<LogoutResponseModel>(endpointURL, post);
            HandleErrorResultCode(responseJson.ResultCode);
            return responseJson;
        }

        public virtual async Task<SessionResponseModel> Update(IDictionary<string, string> request)
        {
            var post = CreatePost(request);
            var endpointURL = UriHelper.CombineUri(App.AppConfigs.AuthServerUrl,this.apiUrlBase + "/update");
            SessionResponseModel responseJson = await requestProvider.PostAsync<SessionResponseModel>(endpointURL, post);
            HandleErrorResultCode(responseJson.ResultCode);
            return responseJson;
        }

        public virtual async Task<SsoKeyResponseModel> GetOnetimeKeyAsync(IDictionary<string, string> request)
        {
            var post = CreatePost(request);
            var endpointURL = UriHelper.CombineUri(App.AppConfigs.AuthServerUrl,this.apiUrlBase + "/onetimekey");
            SsoKeyResponseModel responseJson = await requestProvider.PostAsync<SsoKeyResponseModel>(endpointURL, post);
            HandleErrorResultCode(responseJson.ResultCode);
            return responseJson;
        }

        /// <summary>
        /// Builds a URL and sends nothing: the fields become a query string with the same encoding
        /// as the POST bodies, so {"a":"1","b":"x y"} gives the SSO endpoint followed by
        /// "?a=1&amp;b=x+y".
        /// </summary>
        public string SsoLink(IDictionary<string, string> request)
        {
            var endpointURL = UriHelper.CombineUri(App.AppConfigs.AuthServerUrl,this.apiUrlSso + "/sso");
            var post = CreatePost(request);
            return endpointURL + "?" + post;
        }

        public void PushSession(SessionResponseModel session)
        {
            // Overwrites any earlier stored session with the whole serialized response.
            settingsService.Session = JsonHelper.SerializeToJson(session);
        }

        public SessionResponseModel PopSession()
        {
            SessionResponseModel session = null;
            string json = settingsService.Session;
            // A null or empty stored string means nothing was saved, so the method returns null
            // instead of deserializing.
            if (!string.IsNullOrEmpty(json))
            {
                session = JsonHelper.DeserializeFromJson<SessionResponseModel>(json);
            }
            return session;
        }

        public SessionModel PopSessionKey(bool https = true)
        {
            SessionResponseModel session = this.PopSession();
            if (session == null)
            {
                return null;
            }
            if (session.Sessions == null)
            {
                return null;
            }

            // Picks the key whose Secure flag matches https, so the default true selects the
            // secure one; SingleOrDefault returns null when none match and throws
            // InvalidOperationException when more than one does.
            return session.Sessions.Where(s => s.Secure == https).SingleOrDefault();
        }

        public string PopSessionAuthId()
        {
            // Null when no session is stored.
            return this.PopSession()?.AuthId;
        }

        public void ClearSessionKey()
        {
            // Removes only the key list and writes the rest back, so AuthId survives while
            // PopSessionKey returns null afterwards; with nothing stored it does nothing.
            var session = this.PopSession();
            if (session != null)
            {
                session.Sessions = null;
                this.PushSession(session);
            }
        }

        /// <summary>
        /// Returns true when sign-in by hand is needed. With no stored key it is needed unless
        /// auto-login is on and an access token is saved; with a key, the delivery-info call
        /// without retry must succeed. For example, no key, IsAutoLogin true and a non-empty token
        /// gives false.
        /// </summary>
        public async Task<bool> requiredManualSignedIn()
        {
            SessionModel session = PopSessionKey();
            if (session == null)
            {
                if (!this.settingsService.IsAutoLogin || string.IsNullOrEmpty(this.settingsService.AuthAccessToken))
                {
                    return true;
                }
            }
            else
            {
                // The stored key's Id is passed to the delivery-info call; a false result is
                // treated as an unusable session.
                var deliveryInfoRes = await this.deliveryInfoService.GetDeliveryInfoAsyncNoRetry(session.Id);
                if (!deliveryInfoRes)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same decision as requiredManualSignedIn, except that a stored key is checked with
        /// GetDeliveryInfoAsyncRetry instead of the no-retry call.
        /// </summary>
        public async Task<bool> RequiredManualSignedInAndUpdateSession()
        {
            SessionModel session = PopSessionKey();
            if (session == null)
            {
                if (!this.settingsService.IsAutoLogin || string.IsNullOrEmpty(this.settingsService.AuthAccessToken))
                {
                    return true;
                }
            }
            else
            {
                var deliveryInfoRes = await this.deliveryInfoService.GetDeliveryInfoAsyncRetry(session.Id);
                if (!deliveryInfoRes)
                {
                    return true;
                }
            }
            return false;
        }

        private string CreatePost(IDictionary<string, string> values)
        {
            // Each key and value is URL-encoded and the pairs are joined with "&" in the
            // dictionary's enumeration order; an empty dictionary gives an empty string.
            return string.Join("&", values.Select(kvp =>
                string.Format("{0}={1}", System.Net.WebUtility.UrlEncode(kvp.Key), System.Net.WebUtility.UrlEncode(kvp.Value))).ToArray());
        }

        /// <summary>
        /// Maps each known result code to its failure message constant and throws; unknown codes
        /// return without effect.
        /// </summary>
        protected void HandleErrorResultCode(string resultCode)
        {
            // Login, logout and update codes are all tested on every call, so a LOGOUT code
            // returned by the login endpoint still throws.
            if (resultCode == AuthCodeType.AUTH1011.Value)
            {
                throw new ServiceAuthApiException(AuthCodeType.AUTH1011, Const.FAILURE_AUTH_1000);
            }
            else if (resultCode == AuthCodeType.AUTH1012.Value)
            {
                throw new ServiceAuthApiException(AuthCodeType.AUTH1012, Const.FAILURE_AUTH_1001);
            }
            else if (resultCode == AuthCodeType.AUTH1013.Value)
            {
                throw new ServiceAuthApiException(AuthCodeType.AUTH1013, Const.FAILURE_AUTH_1002);
            }
            else if (resultCode == AuthCodeType.AUTH1021.Value)
            {
                throw new ServiceAuthApiException(AuthCodeType.AUTH1021, Const.FAILURE_AUTH_1003);
            }
            else if (resultCode == AuthCodeType.AUTH1100.Value)
            {
                throw new ServiceAuthApiException(AuthCodeType.AUTH1100, Const.FAILURE_AUTH_1004);
            }
            else if (resultCode == AuthCodeType.LOGOUT1011.Value)
            {
                throw new ServiceAuthApiException(AuthCodeType.LOGOUT1011, Const.FAILURE_LOGOUT_2000);
            }
            else if (resultCode == AuthCodeType.LOGOUT1012.Value)
            {
                throw new ServiceAuthApiException(AuthCodeType.LOGOUT1012, Const.FAILURE_LOGOUT_2001);
            }
            else if (resultCode == AuthCodeType.LOGOUT1013.Value)
            {
                throw new ServiceAuthApiException(AuthCodeType.LOGOUT1013, Const.FAILURE_LOGOUT_2002);
            }
            else if (resultCode == AuthCodeType.LOGOUT1021.Value)
            {
                throw new ServiceAuthApiException(AuthCodeType.LOGOUT1021, Const.FAILURE_LOGOUT_2003);
            }
            else if (resultCode == AuthCodeType.LOGOUT1100.Value)
            {
                throw new ServiceAuthApiException(AuthCodeType.LOGOUT1100, Const.FAILURE_LOGOUT_2004);
            }
            else if (resultCode == AuthCodeType.UPDATE0001.Value)
            {
                throw new ServiceAuthApiException(AuthCodeType.UPDATE0001, Const.FAILURE_UPDATE_3000);
            }
            else if (resultCode == AuthCodeType.UPDATE0002.Value)
            {
                throw new ServiceAuthApiException(AuthCodeType.UPDATE0002, Const.FAILURE_UPDATE_3001);
            }
            else if (resultCode == AuthCodeType.UPDATE0003.Value)
            {
                throw new ServiceAuthApiException(AuthCodeType.UPDATE0003, Const.FAILURE_UPDATE_3002);
            }
            else if (resultCode == AuthCodeType.UPDATE1011.Value)
            {
                throw new ServiceAuthApiException(AuthCodeType.UPDATE1011, Const.FAILURE_UPDATE_3003);
            }
            else if (resultCode == AuthCodeType.UPDATE1012.Value)
            {
                throw new ServiceAuthApiException(AuthCodeType.UPDATE1012, Const.FAILURE_UPDATE_3004);
            }
            else if (resultCode == AuthCodeType.UPDATE1013.Value)
            {
                throw new ServiceAuthApiException(AuthCodeType.UPDATE1013, Const.FAILURE_UPDATE_3005);
            }
            else if (resultCode == AuthCodeType.UPDATE1021.Value)
            {
                throw new ServiceAuthApiException(AuthCodeType.UPDATE1021, Const.FAILURE_UPDATE_3006);
            }
            else if (resultCode == AuthCodeType.UPDATE1100.Value)
            {
                throw new ServiceAuthApiException(AuthCodeType.UPDATE1100, Const.FAILURE_UPDATE_3007);
            }
        }
    }
}
