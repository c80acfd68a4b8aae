/*
 * Fetches a guardian sequence number from the common server by posting the request to
 * guardianseqnumber/getInfo. The call uses an empty session and the configured no-auth token, so
 * no caller session is needed. The response data is returned after its header has passed through
 * HandleApiResponse.
 */
using ParentsApp.Helpers;
using ParentsApp.Models.GuardianSeqNumber;
using ParentsApp.Services.RequestProvider;

namespace ParentsApp.Services.GuardianSeqNumber;

/// <summary>
/// 保護者SEqNo取得処理
/// </summary>
public class GuardianSeqNumberService : IGuardianSeqNumberService
{
    private readonly IRequestProvider requestProvider;
    private readonly string server = App.AppConfigs.CommonServerUrl;
    private readonly string apiUrlBase = "guardianseqnumber";
    private readonly string noAuthToken = App.AppConfigs.NoAuthToken;

    public GuardianSeqNumberService(IRequestProvider requestProvider)
    {
        this.requestProvider = requestProvider;
    }

    public virtual async Task<GuardianSeqNumberResponseDataModel> GetParentNumber(
        GuardianSeqNumberRequestModel request)
    {
        var uri = UriHelper.CombineUri(server, $"{apiUrlBase}/getInfo");

        GuardianSeqNumberResponseModel result =
            await requestProvider.GetAsyncByPost<GuardianSeqNumberResponseModel>(uri, request, "", noAuthToken);
        await requestProvider.HandleApiResponse(result.ResponseHeader);
        return result.ResponseData;
    }
}
