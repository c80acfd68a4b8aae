/*
 * Sends family-link requests to the common server. Each method builds a URI under the
 * guardianchildrenrelation base path and posts the request with the caller's session through the
 * injected request provider. It then passes the response header to HandleApiResponse before
 * reading the payload. The two update methods return the response data unchanged, while the delete
 * method reduces the result to whether the header's return code equals the success value.
 */
using ParentsApp.Helpers;
using ParentsApp.Models;
using ParentsApp.Models.FamilyLink;
using ParentsApp.Models.Types;
using ParentsApp.Services.RequestProvider;

namespace ParentsApp.Services.FamilyLink;

/// <summary>
/// 家族保護者連携情報設定処理
/// </summary>
public class FamilyLinkService : IFamilyLinkService
{
    private readonly IRequestProvider requestProvider;
    /// <summary>
    /// Field initializers run when the service is constructed, so the server URL is read from
    /// App.AppConfigs once per instance and later configuration changes do not reach an existing
    /// instance.
    /// </summary>
    private readonly string server = App.AppConfigs.CommonServerUrl;
    private readonly string apiUrlBase = "guardianchildrenrelation";

    public FamilyLinkService(IRequestProvider requestProvider)
    {
        this.requestProvider = requestProvider;
    }

    /// <summary>
    /// 未会員向け連携設定
    /// </summary>
    public virtual async Task<FamilyLinkResponseDataModel> UpdateFamilyLinkForNoneMemberAsync(
        FamilyLinkNonMemberRequestModel request, string session)
    {
        var uri = UriHelper.CombineUri(server, $"{apiUrlBase}/updateNoneMember");

        FamilyLinkResponseModel result =
            await requestProvider.GetAsyncByPost<FamilyLinkResponseModel>(uri, request, session);
        // HandleApiResponse is awaited before ResponseData is returned, so a caller only receives
        // the data after the header has been processed.
        await requestProvider.HandleApiResponse(result.ResponseHeader);
        return result.ResponseData;
    }

    /// <summary>
    /// 会員向け連携設定
    /// </summary>
    public virtual async Task<FamilyLinkResponseDataModel> UpdateFamilyLinkForMemberAsync(
        FamilyLinkMemberRequestModel request, string session)
    {
        var uri = UriHelper.CombineUri(server, $"{apiUrlBase}/updateMember");

        FamilyLinkResponseModel result =
            await requestProvider.GetAsyncByPost<FamilyLinkResponseModel>(uri, request, session);
        await requestProvider.HandleApiResponse(result.ResponseHeader);
        return result.ResponseData;
    }

    /// <summary>
    /// 家族保護者連携情報 削除
    /// </summary>
    public virtual async Task<bool> DeleteFamilyLinkAsync(FamilyLinkMemberRequestModel request,
        string session)
    {
        var uri = UriHelper.CombineUri(server, $"{apiUrlBase}/deleteInfo");

        FamilyLinkResponseModel result =
            await requestProvider.GetAsyncByPost<FamilyLinkResponseModel>(uri, request, session);
        await requestProvider.HandleApiResponse(result.ResponseHeader);
        // Any return code other than ResponseType.Success.Value yields false rather than an
        // exception, provided HandleApiResponse let the call continue.
        if (result.ResponseHeader.ReturnCode == ResponseType.Success.Value)
        {
            return true;
        }

        return false;
    }
}
