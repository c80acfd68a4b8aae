/*
 * Contract for fetching and creating family data, each call taking a request model plus the
 * session string.
 */
using ParentsApp.Models.Family;

namespace ParentsApp.Services.Family;

/// <summary>
/// 家族情報取得サービスインターフェース
/// </summary>
public interface IFamilyService
{
    Task<FamilyResponseDataModel> GetFamilyAsync(FamilyRequestModel request, string session);

    Task<FamilyCreateResponseDataModel> CreateFamilyAsync(FamilyCreateRequestModel request, string session);
}
