/*
 * Fetches member information for either a child or a parent from the common server. Both methods
 * post the same request to the same getInfo endpoint and differ only in the response type the
 * reply is deserialized into. Each call lets the request provider process the response header
 * before returning just the data part.
 */
using ParentsApp.Helpers;
using ParentsApp.Models.Auth;
using ParentsApp.Models.Member;
using ParentsApp.Services.RequestProvider;
using System;
using System.Threading.Tasks;

namespace ParentsApp.Services.Member
{
    /// <summary>
    /// サービス - 会員情報の取得
    /// </summary>
    public class MemberService : IMemberService
    {
        /// <summary>通信プロバイダ</summary>
        private readonly IRequestProvider requestProvider;
        /// <summary>サーバURL</summary>
        private readonly string server = App.AppConfigs.CommonServerUrl;
        /// <summary>APIのベースURL部分</summary>
        private readonly string apiUrlBase = "memberinfo";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="requestProvider"></param>
        public MemberService(IRequestProvider requestProvider)
        {
            this.requestProvider = requestProvider;
        }

        /// <summary>
        /// 会員情報の取得(お子さま)を取得する
        /// </summary>
        /// <param name="request"></param>
        /// <param name="session"></param>
        /// <returns></returns>
        public virtual async Task<MemberChildResponseDataModel> GetMemberChildAsync(MemberRequestModel request, string session)
        {
            // Combines CommonServerUrl with memberinfo/getInfo. The session goes with the post,
            // and the last argument is an empty string.
            string uri = UriHelper.CombineUri(server, apiUrlBase + "/getInfo");
            MemberChildResponseModel result = await requestProvider.GetAsyncByPost<MemberChildResponseModel>(uri, request, session, "");

            // Awaited before returning, so whatever the provider does with the header's status
            // happens before any data reaches the caller.
            await requestProvider.HandleApiResponse(result.ResponseHeader);
            // Only the data part is returned, and the header is not passed on.
            return result.ResponseData;
        }

        /// <summary>
        /// 会員情報の取得(保護者)を取得する
        /// </summary>
        /// <param name="request"></param>
        /// <param name="session"></param>
        /// <returns></returns>
        public virtual async Task<MemberParentResponseDataModel> GetMemberParentAsync(MemberRequestModel request, string session)
        {
            // Same endpoint and request as the child lookup; only the response model differs.
            string uri = UriHelper.CombineUri(server, apiUrlBase + "/getInfo");
            MemberParentResponseModel result = await requestProvider.GetAsyncByPost<MemberParentResponseModel>(uri, request, session, "");

            await requestProvider.HandleApiResponse(result.ResponseHeader);
            return result.ResponseData;
        }
    }
}
