using ParentsApp.Helpers;
using ParentsApp.Models.OpinionsAndRequests;
using ParentsApp.Services.RequestProvider;

namespace ParentsApp.Services.OpinionsAndRequests;

/// <summary>
/// ご意見・ご要望登録サービス
/// </summary>
public class OpinionsAndRequestsService : IOpinionsAndRequestsService
{
    private readonly IRequestProvider requestProvider;

    private readonly string server = App.AppConfigs.AppServerUrl;

    private readonly string apiUrlBase = "feedback";

    private readonly string noAuth = "noauth";

    private readonly string noAuthToken = App.AppConfigs.NoAuthToken;

    /// <summary>
    /// ご意見・ご要望登録サービス作成
    /// </summary>
    public OpinionsAndRequestsService(IRequestProvider requestProvider)
    {
        this.requestProvider = requestProvider;
    }

    /// <summary>
    /// ご意見・ご要望登録
    /// </summary>
    public virtual async Task<OpinionsAndRequestsResponseModel> RegistOpinionsAndRequestsAsync(OpinionsAndRequestsRequestModel request, string session)
    {
        var uri = UriHelper.CombineUri(server, apiUrlBase + "/registInfo");

        OpinionsAndRequestsResponseModel result = await requestProvider.GetAsyncByPost<OpinionsAndRequestsResponseModel>(uri, request, session);
        await requestProvider.HandleApiResponse(result.ResponseHeader);
        return result;
    }

    /// <summary>
    /// ご意見・ご要望登録(非認証)
    /// </summary>
    public virtual async Task<OpinionsAndRequestsResponseModel> RegistOpinionsAndRequestsNoAuthAsync(OpinionsAndRequestsNoAuthRequestModel request)
    {
        // 認証チェックを行わないAPI
        var uri = UriHelper.CombineUri(server, noAuth, apiUrlBase + "/registInfo");

        OpinionsAndRequestsResponseModel result = await requestProvider.GetAsyncByPost<OpinionsAndRequestsResponseModel>(uri, request, "", noAuthToken);
        await requestProvider.HandleApiResponse(result.ResponseHeader);
        return result;
    }
}
