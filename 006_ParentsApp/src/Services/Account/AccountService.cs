/*
 * Calls the server's account endpoints. Each method builds a URL from AppServerUrl and a path
 * under "account", or under "accountmain" for main registration, and posts it through the request
 * provider. It awaits HandleApiResponse on the response header before reading any data. The calls
 * that change an existing account send a session, while the two registration calls send none.
 */
using ParentsApp.Helpers;
using ParentsApp.Models.Account;
using ParentsApp.Services.RequestProvider;

namespace ParentsApp.Services.Account;
public class AccountService : IAccountService
{
    private readonly IRequestProvider requestProvider;
    private readonly string server = App.AppConfigs.AppServerUrl;
    private readonly string apiUrlBase = "account";
    private readonly string apiNoAuthUrlBase = "accountmain";

    public AccountService(IRequestProvider requestProvider)
    {
        this.requestProvider = requestProvider;
    }

    public virtual async Task<string> CreateAccountAsync(AccountRequestModel request)
    {
        var url = UriHelper.CombineUri(server, apiUrlBase + "/registInfo");
        var result = await requestProvider.GetAsyncByPost<AccountResponseModel>(url, request);
        await requestProvider.HandleApiResponse(result.ResponseHeader);
        // Returns null when the response carries no data.
        return result.ResponseData?.ParentNumber;
    }

    public virtual async Task<bool> UpdateAccountAsync(AccountUpdateRequestModel request, string session)
    {
        var url = UriHelper.CombineUri(server, apiUrlBase + "/updateInfoV2");
        var result = await requestProvider.GetAsyncByPost<AccountResponseModel>(url, request, session);
        await requestProvider.HandleApiResponse(result.ResponseHeader);
        // Returns true only when ReturnCode equals the Success value, and false for any other
        // code.
        return result.ResponseHeader.ReturnCode == Models.Types.ResponseType.Success.Value ? true : false;
    }

    public virtual async Task<string> DeleteAccountAsync(string session)
    {
        var url = UriHelper.CombineUri(server, apiUrlBase + "/deleteInfo");
        // Deletion posts a null body and sends only the session.
        var result = await requestProvider.GetAsyncByPost<AccountResponseModel>(url, null, session);
        await requestProvider.HandleApiResponse(result.ResponseHeader);
        return result.ResponseData?.ParentNumber;
    }

    public virtual async Task<AccountMainRegisterResponseModel> CreateAccountMainRegistrationAsync(AccountMainRegistrationRequestModel request)
    {
        var url = UriHelper.CombineUri(server, apiNoAuthUrlBase + "/registInfo");
        var result = await requestProvider.GetAsyncByPost<AccountMainRegisterResponseModel>(url, request);
        await requestProvider.HandleApiResponse(result.ResponseHeader);
        // The whole response is returned, so callers can read both the header and the data.
        return result;
    }
}
