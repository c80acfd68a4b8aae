/*
 * Posts an icon's modal-info request to the app server's modalsearch/getInfo endpoint and returns
 * the response after the request provider handles its header. Unlike MemberService, it returns the
 * whole response model, so callers such as GetModalInfoAsync check ResponseData and IsNoMasterInfo
 * themselves.
 */
using ParentsApp.Helpers;
using ParentsApp.Models.ModalInfo;
using ParentsApp.Services.RequestProvider;
using System;
using System.Threading.Tasks;

namespace ParentsApp.Services.ModalInfo
{
    /// <summary>
    /// サービス - アイコンモーダル情報
    /// </summary>
    public class ModalInfoService : IModalInfoService
    {
        /// <summary>通信プロバイダ</summary>
        private readonly IRequestProvider requestProvider;
        /// <summary>サーバURL(共通)</summary>
        private readonly string server = App.AppConfigs.AppServerUrl;
        /// <summary>APIのベースURL部分</summary>
        private readonly string apiUrlBase = "modalsearch";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="requestProvider"></param>
        public ModalInfoService(IRequestProvider requestProvider)
        {
            this.requestProvider = requestProvider;
        }

        /// <summary>
        /// アイコンモーダル情報の取得
        /// </summary>
        /// <param name="request"></param>
        /// <param name="session"></param>
        /// <returns></returns>
        public virtual async Task<ModalInfoResponseModel> GetModalInfoAsync(ModalInfoRequestModel request, string session)
        {
            // Uses AppServerUrl, not the common server URL that member lookups use.
            string uri = UriHelper.CombineUri(server, apiUrlBase + "/getInfo");
            ModalInfoResponseModel result = await requestProvider.GetAsyncByPost<ModalInfoResponseModel>(uri, request, session, "");

            // The header is handled before the full response is returned, header included.
            await requestProvider.HandleApiResponse(result.ResponseHeader);
            return result;
        }
    }
}
