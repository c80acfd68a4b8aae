/*
 * Loads the menu's child list from the app server through the noauth route, posting with an empty
 * session and the configured no-auth token. After HandleApiResponse has seen the header, the
 * returned list is turned into an ObservableCollection for the caller.
 */
using System.Collections.ObjectModel;
using ParentsApp.Extensions;
using ParentsApp.Helpers;
using ParentsApp.Models.HomeAllMenu;
using ParentsApp.Services.RequestProvider;

namespace ParentsApp.Services.HomeAllMenu;

/// <summary>
/// 会員向け画面TOP「もっとみる」画面
/// </summary>
public class HomeAllMenuService : IHomeAllMenuService
{
    private readonly IRequestProvider requestProvider;
    private readonly string server = App.AppConfigs.AppServerUrl;
    private readonly string apiUrlBase = "menu";
    private readonly string noAuth = "noauth";
    private readonly string noAuthToken = App.AppConfigs.NoAuthToken;

    public HomeAllMenuService(IRequestProvider requestProvider)
    {
        this.requestProvider = requestProvider;
    }

    public virtual async Task<ObservableCollection<MenuChildResponseModel>> GetMenuNoAuthAsync(
        HomeAllMenuRequestModel request)
    {
        // The noauth segment is placed between the app server URL and menu/getInfo, unlike the
        // other services here, which combine only the server and the API path.
        var uri = UriHelper.CombineUri(server, noAuth, $"{apiUrlBase}/getInfo");

        HomeAllMenuResponseModel result =
            await requestProvider.GetAsyncByPost<HomeAllMenuResponseModel>(uri, request, "", noAuthToken);
        await requestProvider.HandleApiResponse(result.ResponseHeader);
        // Both a missing ResponseData and a null childrenList fall through to a new empty
        // collection, so the caller gets an empty list instead of null in those cases.
        if (result.ResponseData?.childrenList != null)
        {
            return result.ResponseData.childrenList.ToObservableCollection();
        }
        else
        {
            return new ObservableCollection<MenuChildResponseModel>();
        }
    }
}
