/*
 * Fetches campaign code details from the app server's unauthenticated endpoint and turns error
 * headers into exceptions. The POST goes through the request provider with an empty session and
 * the configured no-auth token. The response header is then checked by this class's own handler,
 * not by the provider's HandleApiResponse used by the other services here. As a result, two
 * abnormal-termination error codes come back to the caller as an ordinary result instead of an
 * exception.
 */
using ParentsApp.Models.CampaignCode;
using ParentsApp.Models.Base;
using ParentsApp.Models.Types;
using ParentsApp.Exceptions;
using ParentsApp.Common;
using ParentsApp.Services.RequestProvider;
using ParentsApp.Helpers;
namespace ParentsApp.Services.CampaignCode
{
    /// <summary>
    /// キャンペーンコードサービス
    /// </summary>
    public class CampaignCodeService : ICampaignCodeService
    {
        private readonly IRequestProvider requestProvider;

        readonly string server = App.AppConfigs.AppServerUrl;

        /// <summary>
        /// The path already contains the "noauth" segment, so the single endpoint built from it is
        /// always the unauthenticated one.
        /// </summary>
        readonly string apiUrlBase = "noauth/mcampaigncode";

        readonly string noAuthToken = App.AppConfigs.NoAuthToken;

        /// <summary>
        /// キャンペーンコードサービス作成
        /// </summary>
        public CampaignCodeService(IRequestProvider requestProvider)
        {
            this.requestProvider = requestProvider;
        }

        /// <summary>
        /// キャンペーンコード情報取得
        /// </summary>
        public virtual async Task<CampaignCodeResponseModel> GetCampaignCodeInfoNoAuthAsync(CampaignCodeRequestModel request)
        {
            // 認証チェックを行わないAPI（API-CampaignCode）
            var uri = UriHelper.CombineUri(server, apiUrlBase + "/getInfo");
            // The empty string stands in for the session because this endpoint is authorised by
            // the no-auth token alone.
            CampaignCodeResponseModel result = await requestProvider.GetAsyncByPost<CampaignCodeResponseModel>(uri, request, "", noAuthToken);

            // 共通エラーハンドリング    
            await CampaignCodeHandleApiResponse(result.ResponseHeader);
            return result;
        }

        /// <summary>
        /// API共通エラーハンドリング
        /// </summary>
        private async Task CampaignCodeHandleApiResponse(ResponseHeaderModel responseHeader)
        {
            // Any other return code falls through every branch below without throwing, so the
            // result is handed back unchanged.
            if (responseHeader.ReturnCode != ResponseType.Success.Value)
            {
                await Task.Delay(10);
                // This error code is checked before the return code, so it raises the account
                // exception whatever the return code is.
                if (responseHeader.ErrorCode == Const.REGIST_CHECK_INVALID_ERROR_CODE)
                {
                    throw new CreateAccountInvalidException(responseHeader.ErrorCode);
                }
                else if (responseHeader.ReturnCode == ResponseType.AbnormalTermination.Value)
                {
                    // An abnormal termination with either of these two error codes is not thrown;
                    // the caller receives the result and must inspect ResponseHeader itself.
                    if (responseHeader.ErrorCode != Const.INVALID_ERRORCODE && responseHeader.ErrorCode != Const.OUT_OF_TERM_ERRORCODE)
                    {
                        throw new ServiceWebApiException(ResponseType.AbnormalTermination, responseHeader.ErrorCode);
                    }
                }
                else if (responseHeader.ReturnCode == ResponseType.CriticalTermination.Value)
                {
                    throw new ServiceWebApiException(ResponseType.CriticalTermination, responseHeader.ErrorCode);
                }
            }
        }
    }
}
