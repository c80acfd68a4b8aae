namespace ParentsApp.Tests;

public static partial class Flows
{
    /// <summary>
    /// Makes the signed-in parent's child はな a linked member child (member number 1000000001,
    /// password member01), for setups of StartSignedIn or SearchArticles.
    /// </summary>
    public static void MemberChild(ApiServer.Store store)
    {
        var child = store.AccountByPhone(Phone).Children[0];
        child.CustomerNumber = "1000000001";
        child.RegistrationKubun = "3";
    }

    /// <summary>
    /// A signed-in parent (nickname はなママ, in Tokyo) who searched the articles for the keyword
    /// from the home tab's search icon; the device is left on the search results.
    /// </summary>
    public static Device SearchArticles(string keyword, Action<ApiServer.Store> setup = null)
    {
        var device = StartSignedIn(store =>
        {
            var account = store.AccountByPhone(Phone);
            account.ProfileName = "はなママ";
            account.PrefectureCode = "13";
            setup?.Invoke(store);
        });
        device.Tap("icon_search.png");
        device.Type("Search_KeywordInput", keyword);
        return device;
    }

    /// <summary>
    /// The seed article on multiplication (three comments) opened from the search, with its
    /// comment list open.
    /// </summary>
    public static Device OpenArticleComments(Action<ApiServer.Store> setup = null)
    {
        var device = SearchArticles("九九", setup);
        device.Tap("かけ算のつまずき");
        device.Tap("コメント（");
        return device;
    }
}
