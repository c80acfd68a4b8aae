/*
 * Contract for getting family key info by session, pushing and popping such info objects, and
 * returning tag strings for a given info object.
 */
using ParentsApp.Models.Family;

namespace ParentsApp.Services.FamilyKey;

public interface IFamilyKeyService
{
    Task<FamilyKeyInfoResponseDataModel> GetFamilyKeyInfoAsync(string session);

    Task PushFamilyKeyInfoAsync(FamilyKeyInfoResponseDataModel obj);

    Task<FamilyKeyInfoResponseDataModel> PopFamilyKeyInfoAsync();

    Task<string[]> SubscribeTags(FamilyKeyInfoResponseDataModel obj);
}
