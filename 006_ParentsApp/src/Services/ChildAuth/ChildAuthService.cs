/*
 * Checks child credentials against the common server and keeps per-child session data in settings.
 * Login posts to "childrenauthentication/checkInfo" and reports success from the response status.
 * Child sessions are stored as one JSON dictionary keyed by user or customer number in
 * ISettingsService.ChildMemberSession. Every read deserialises that string afresh, and every
 * change reads the dictionary, edits it, and writes the whole JSON back. The "Pop" methods only
 * read; nothing is removed except by RemoveChildSession.
 */
using ParentsApp.Models.ChildAuth;
using ParentsApp.Models.Auth;
using ParentsApp.Services.Settings;
using System.Linq;
using ParentsApp.Services.RequestProvider;
using ParentsApp.Helpers;

namespace ParentsApp.Services.ChildAuth
{
    /// <summary>
    /// こども認証サービス
    /// </summary>
    public class ChildAuthService : IChildAuthService
    {
        private readonly IRequestProvider requestProvider;
        private readonly ISettingsService settingsService;
        /// <summary>
        /// Unlike the app-server services, child authentication goes to the common server URL.
        /// </summary>
        readonly string server = App.AppConfigs.CommonServerUrl;
        readonly string apiUrlBase = "childrenauthentication";

        /// <summary>
        /// こども認証サービス作成
        /// </summary>
        public ChildAuthService(IRequestProvider requestProvider, ISettingsService settingsService)
        {
            this.requestProvider = requestProvider;
            this.settingsService = settingsService;
        }

        /// <summary>
        /// ログイン処理
        /// </summary>
        public virtual async Task<bool> Login(ChildAuthRequestModel request, string session)
        {
            var url = UriHelper.CombineUri(server, apiUrlBase + "/checkInfo");
            ChildAuthResponseModel result = await requestProvider.GetAsyncByPost<ChildAuthResponseModel>(url, request, session, "");
            await requestProvider.HandleApiResponse(result.ResponseHeader);
            // Only a status of exactly "0" counts as a successful login; any other value returns
            // false.
            return result.ResponseData.Status == "0";
        }

        /// <summary>
        /// こどもメンバー認証情報をプッシュ
        /// </summary>
        public void PushChildMemberSession(SessionResponseModel session)
        {
            // Read-modify-write of the stored dictionary: an existing entry for the same UserId is
            // replaced, not duplicated.
            var childMemberSessions = PopChildMemberSession();
            childMemberSessions[session.UserId] = session;
            settingsService.ChildMemberSession = JsonHelper.SerializeToJson(childMemberSessions);
        }

        /// <summary>
        /// こどもメンバー認証情報をポップ
        /// </summary>
        public IDictionary<string, SessionResponseModel> PopChildMemberSession()
        {
            // With nothing stored yet (null or empty string), an empty dictionary is returned so
            // callers can add to it directly.
            var childMemberSessions = new Dictionary<string, SessionResponseModel>();
            var childrenMemberSessions = settingsService.ChildMemberSession;
            if (!string.IsNullOrEmpty(childrenMemberSessions))
            {
                childMemberSessions = JsonHelper.DeserializeFromJson<Dictionary<string, SessionResponseModel>>(childrenMemberSessions);
            }
            return childMemberSessions;
        }

        /// <summary>
        /// こどもメンバー認証値のセッションキーをポップ
        /// </summary>
        public SessionModel PopChildMemberSessionKey(string customerNumber, bool https = true)
        {
            var childMemberSessions = PopChildMemberSession();
            SessionModel sessionRet = null;
            // A customer number with no stored entry yields null.
            if (childMemberSessions.ContainsKey(customerNumber))
            {
                // Picks the session whose Secure flag matches https; none gives null, and more
                // than one match makes SingleOrDefault throw.
                sessionRet = childMemberSessions[customerNumber].Sessions.Where(s => s.Secure == https).SingleOrDefault();
            }
            return sessionRet;
        }

        /// <summary>
        /// こどもメンバー認証値のセッションキーをポップ
        /// </summary>
        public string PopChildMemberSessionAuthId(string customerNumber)
        {
            var childMemberSessions = PopChildMemberSession();
            // Unknown customers get an empty string rather than null.
            if (!childMemberSessions.ContainsKey(customerNumber))
            {
                return string.Empty;
            }

            return childMemberSessions[customerNumber].AuthId;
        }

        public void RemoveChildSession(string customerNumber)
        {
            var childMemberSessions = PopChildMemberSession();
            // Removing an absent key is a no-op, but the dictionary is still reserialised and
            // written back.
            childMemberSessions.Remove(customerNumber);
            settingsService.ChildMemberSession = JsonHelper.SerializeToJson(childMemberSessions);
        }
    }
}
