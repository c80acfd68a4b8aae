using ParentsApp.Models.Education;
using System.Collections.Generic;
using System.Threading.Tasks;
namespace ParentsApp.Services.Education
{
    /// <summary>
    /// Most calls come in pairs: a session form and a NoAuth form taking the same request. Search
    /// history is saved and read synchronously as a list of strings. GetFavoriteListAsync and
    /// UpdateFavoriteListAsync need a session. The NoAuth favourite call is instead given an
    /// articleSerialList by the caller.
    /// </summary>
    public interface IEducationService
    {
        /// <summary>
        /// 学習情報取得
        /// </summary>
        /// <param name="request">
        /// pageType, sortType, childrenSerial,<br/>
        /// subjectCode, lectureTextbookGradeId, lectureTextbookId,<br/>
        /// challengeCategoryTextbookId, activityCategoryId
        /// </param>
        /// <param name="session">セッションキー</param>
        /// <returns>学習情報</returns>
        Task<EducationInfoResponseDataModel> GetEducationInfoAsync(EducationInfoRequestModel request, string session);

        /// <summary>
        /// 学習情報取得(非認証)
        /// </summary>
        /// <param name="request">
        /// pageType, sortType, childrenSerial,<br/>
        /// subjectCode, lectureTextbookGradeId, lectureTextbookId,<br/>
        /// challengeCategoryTextbookId, activityCategoryId
        /// </param>
        /// <returns>学習情報</returns>
        Task<EducationInfoResponseDataModel> GetEducationInfoNoAuthAsync(EducationInfoRequestModel request);

        /// <summary>
        /// 学習情報詳細取得
        /// </summary>
        /// <param name="request">記事ID</param>
        /// <param name="session">セッションキー</param>
        /// <returns>学習詳細情報</returns>
        Task<EducationInfoModel> GetEducationInfoDetailAsync(EducationInfoDetailRequestModel request, string session);

        /// <summary>
        /// 学習情報詳細取得(非認証)
        /// </summary>
        /// <param name="request">記事ID</param>
        /// <returns>学習詳細情報</returns>
        Task<EducationInfoModel> GetEducationInfoDetailNoAuthAsync(EducationInfoDetailRequestModel request);

        /// <summary>
        /// 学習情報検索
        /// </summary>
        /// <param name="request">検索文字列</param>
        /// <param name="session">セッションキー</param>
        /// <returns>学習詳細情報</returns>
        Task<EducationInfoSearchResponseDataModel> SearchEducationInfoAsync(EducationInfoSearchRequestModel request, string session);
		
		/// <summary>
        /// 学習情報検索
        /// </summary>
        /// <param name="request">検索文字列</param>
        /// <returns>学習詳細情報</returns>
        Task<EducationInfoSearchResponseDataModel> SearchEducationInfoNoAuthAsync(EducationInfoSearchRequestModel request);

        /// <summary>
        /// 学習情報検索履歴を保存
        /// </summary>
        /// <param name="searchHistories">検索履歴情報リスト</param>
        void SaveSearchEducationHistories(List<string> searchHistories);

        /// <summary>
        /// 学習情報検索履歴を取得
        /// </summary>
        /// <returns>検索履歴情報リスト</returns>
        List<string> GetSearchEducationHistories();

        /// <summary>
        /// こっそりコメントお気に入り情報取得
        /// </summary>
        /// <returns>学習詳細情報</returns>
        Task<FavoriteArticleListResponseModel> GetFavoriteListAsync(string session);

        /// <summary>
        /// こっそりコメント記事のお気に入りの更新リクエスト
        /// </summary>
        /// <param name="request">
        /// articleSerial, addFavorite
        /// </param>
        Task<FavoriteUpdateResponseModel> UpdateFavoriteListAsync(FavoriteUpdateRequestModel request, string session);

        /// <summary>
        /// こっそりコメントお気に入り記事リスト取得
        /// </summary>
        /// <param name="request">
        /// articleSerialList
        /// </param>
        Task<FavoriteArticleNoAuthListResponseModel> GetFavoriteNoAuthListAsync(FavoriteArticleNoAuthListRequestModel request);
    }
}
