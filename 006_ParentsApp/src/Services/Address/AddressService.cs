/*
 * Fetches address information from the common server's "address/getAddressInfo" endpoint, either
 * with a user session or through the no-auth route. Both methods await HandleApiResponse on the
 * header first. When the response carries no address list, they return an empty list rather than
 * null.
 */
using ParentsApp.Helpers;
using ParentsApp.Models.Address;
using ParentsApp.Models.Types;
using ParentsApp.Services.RequestProvider;

namespace ParentsApp.Services.Address;

public class AddressService : IAddressService
{
    private readonly IRequestProvider requestProvider;
    private readonly string server = App.AppConfigs.CommonServerUrl;
    private readonly string apiUrlBase = "address";
    private readonly string noAuthToken = App.AppConfigs.NoAuthToken;

    public AddressService(IRequestProvider requestProvider)
    {
        this.requestProvider = requestProvider;
    }

    public virtual async Task<IEnumerable<AddressModel>> GetAddressInfoAsync(AddressRequestModel request, string session)
    {
        var url = UriHelper.CombineUri(server, apiUrlBase + "/getAddressInfo");
        var result = await requestProvider.GetAsyncByPost<AddressResponseModel>(url, request, session);
        await requestProvider.HandleApiResponse(result.ResponseHeader);
        // A missing ResponseData and a missing Address list both lead to the empty list below.
        if (result.ResponseData?.Address != null)
        {
            return result.ResponseData.Address;
        }
        else
        {
            return new List<AddressModel>();
        }
    }

    public virtual async Task<IEnumerable<AddressModel>> GetAddressInfoNoAuthAsync(AddressRequestModel request)
    {
        // The no-auth route inserts "/noauth" after the server URL, sends an empty session and
        // passes NoAuthToken instead.
        var url = UriHelper.CombineUri(server + "/noauth", apiUrlBase + "/getAddressInfo");
        var result = await requestProvider.GetAsyncByPost<AddressResponseModel>(url, request, "", noAuthToken);
        await requestProvider.HandleApiResponse(result.ResponseHeader);
        if (result.ResponseData?.Address != null)
        {
            return result.ResponseData.Address;
        }
        else
        {
            return new List<AddressModel>();
        }
    }
}
