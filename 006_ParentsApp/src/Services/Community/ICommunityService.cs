using ParentsApp.Models.Community;
using System.Threading.Tasks;

namespace ParentsApp.Services.Community;

/// <summary>
/// NoAuth only. Results are paged by listCountOnPage and pageOnList and can be limited to
/// targetDateTimeFrom–targetDateTimeTo.
/// </summary>
public interface ICommunityService
{
        /// <summary>
        /// コミュニティ情報取得
        /// </summary>
        /// <param name="request">
        /// category, subject, lectureTextbookGradeId,<br/>
        /// lectureTextbookId, Gender, targetDateTimeFrom,<br/>
        /// targetDateTimeTo, sortType, challengeCategoryTextbookId,<br/>
        /// activityCategoryId, childrenSerial, loginCampaign,<br/>
        /// listCountOnPage, pageOnList
        /// </param>
        /// <returns>記事情報</returns>
        Task<CommunityListResponseModel> GetCommunityListNoAuthAsync(CommunityListRequestModel request);
}
