/*
 * Contract for loading notices with and without authentication, replacing individual notice items,
 * and tracking read state both per child and for the community top. The IsNew checks take serial
 * lists, and matching Save methods record read information for those lists.
 */
using System.Collections.ObjectModel;
using ParentsApp.Models.News;

namespace ParentsApp.Services.News;

/// <summary>
/// おしらせサービスインターフェース
/// </summary>
public interface INewsService
{
    /// <summary>
    /// おしらせ取得（おすすめ関係一式込）
    /// </summary>
    Task<NewsResponseDataModel> GetNewsAsync(NewsRequestModel familyKeyInfo, string session);

    /// <summary>
    /// Same response type as GetNewsAsync but takes no session, for callers without authentication.
    /// </summary>
    Task<NewsResponseDataModel> GetNewsNoAuthAsync(NewsRequestModel familyKeyInfo);

    /// <summary>
    /// おしらせ取得（置き換え用）
    /// </summary>
    /// <returns>おしらせ詳細情報</returns>
    Task<ObservableCollection<ChildNewsModel>> GetNewsItemAsync(NewsDetailRequestModel request, string session);

    Task<ObservableCollection<ChildNewsModel>> GetNewsItemNoAuthAsync(NewsDetailRequestModel request);

    /// <summary>
    /// Unlike the community check, this one also takes the child serial the serial list is tested
    /// against.
    /// </summary>
    bool IsNewSerial(string childSerial, IEnumerable<string> newsSerialList);

    /// <summary>
    /// おしらせの既読情報を保存する
    /// </summary>
    void SaveReadNewsInfo(string targetChildSerial, List<string> childSerialList, List<string> newsModelList);

    /// <summary>
    /// コミュニティートップの通知の取得
    /// </summary>
    Task<CommunityNoticeResponseDataModel> GetCommunityNewsAsync(CommunityNoticeRequestModel request, string session);

    /// <summary>
    /// コミュニティートップのおしらせが新しいものか判定する
    /// </summary>
    bool IsNewCommunityNotice(IEnumerable<string> newsSerialList);

    /// <summary>
    /// コミュニティートップのおしらせの既読情報を保存する
    /// </summary>
    void SaveReadCommunityNewsInfo(IEnumerable<string> newsSerialList);
}
