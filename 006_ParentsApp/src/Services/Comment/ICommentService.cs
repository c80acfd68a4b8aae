using ParentsApp.Models.Comment;
using System.Threading.Tasks;

namespace ParentsApp.Services.Comment;

/// <summary>
/// Listing and liking need no session. Posting and deleting take one, and reporting has both forms.
/// Lists are paged with listCountOnPage and pageOnList.
/// </summary>
public interface ICommentService
{
        /// <summary>
        /// こっそりコメント投稿一覧取得
        /// </summary>
        /// <param name="request">
        /// pageType, commentViewType, sortType, subjectCode, lectureTextbookGradeId,<br/>
        /// lectureTextbookId, challengeCategoryTextbookId, activityCategoryId,<br/>
        /// childrenSerial, loginCampaign, listCountOnPage, pageOnList
        /// </param>
        /// <returns>記事情報</returns>
        Task<CommentListResponseModel> GetCommentListNoAuthAsync(CommentListRequestModel request);

        /// <summary>
        /// こっそりコメント投稿
        /// </summary>
        /// <param name="request">記事ID, 受講科目, チャレンジテキスト</param>
        /// <param name="session">セッションキー</param>
        /// <returns>PostCommentResponseModel</returns>
        Task<PostCommentResponseModel> PostCommentAsync(PostCommentRequestModel request, string session);

        /// <summary>
        /// こっそりコメント削除
        /// </summary>
        /// <param name="commentSerial">コメントシリアル</param>
        /// <param name="session">セッションキー</param>
        /// <returns>ResultCode</returns>
        Task<CommentDeleteResponseModel> DeleteCommentAsync(string commentSerial, string session);

        /// <summary>
        /// こっそりコメントいいね
        /// </summary>
        /// <param name="request">
        /// pageType, eventType, commentId, subjectCode, lectureTextbookGradeId,<br/>
        /// lectureTextbookId, challengeCategoryTextbookId, activityCategoryId,<br/>
        /// categoryTypeId, scoreRangeId, publicDiseaseId,<br/>
        /// publicEnvironmentId, curriculumEducationId, practiceId
        /// </param>
        /// <returns>CommentLikedResponseModel</returns>
        Task<CommentLikedResponseModel> UpdateLikedCommentNoAuthAsync(CommentLikedRequestModel request);

        /// <summary>
        /// コメント違反報告
        /// </summary>
        /// <param name="request">コメント投稿ID, 報告理由、報告内容</param>
        /// <param name="session">セッションキー</param>
        /// <returns>PostCommentResponseModel</returns>
        Task<CommentViolationReportResponseModel> PostCommentReportAsync(CommentViolationReportRequestModel request, string session);

        /// <summary>
        /// コメント違反報告(非認証)
        /// </summary>
        /// <param name="request">コメント投稿ID, 報告理由、報告内容</param>
        /// <returns>PostCommentResponseModel</returns>
        Task<CommentViolationReportResponseModel> PostCommentReportNoAuthAsync(CommentViolationReportRequestModel request);
}
