/*
 * Contract for loading the home screen's child info lists through get and pop variants, some
 * without authentication, and for reading user info.
 */
using ParentsApp.Models.Home;

namespace ParentsApp.Services.Home;

public interface IHomeService
{
    Task<IReadOnlyList<HomeInfoChildrenResponseModel>> GetHomeInfoNoAuthAsync(HomeRequestModel request);

    Task<IReadOnlyList<HomeInfoChildrenResponseModel>> PopHomeInfoNoAuthAsync(HomeRequestModel request);

    Task<IReadOnlyList<HomeInfoChildrenResponseModel>> PopHomeInfoAsync(HomeRequestModel request);

    Task<UserInfo> GetUserInfo();
}
