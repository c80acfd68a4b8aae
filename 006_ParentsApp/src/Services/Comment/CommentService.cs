/*
 * Wraps the bulletin-board comment APIs on the app server: listing, liking, posting, deleting and
 * reporting comments. Authenticated calls send the user's session with an empty token. Guest calls
 * insert "noauth" into the path and send an empty session with the configured no-auth token. Every
 * call runs the response header through the request provider's shared error handling and then
 * returns the whole response model to the caller.
 */
using ParentsApp.Models.Comment;
using ParentsApp.Services.RequestProvider;
using ParentsApp.Helpers;
namespace ParentsApp.Services.Comment
{
    /// <summary>
    /// コメントサービス
    /// </summary>
    public class CommentService : ICommentService
    {
        private readonly IRequestProvider requestProvider;

        /// <summary>
        /// Comment actions use this base, while likes go to the separate base below.
        /// </summary>
        readonly string apiUrlBase = "comment";

        readonly string apiUrlBaseCommentLike = "commentlike";
        /// <summary>
        /// Inserted between server and endpoint only by the guest methods.
        /// </summary>
        readonly string noAuth = "noauth";

        readonly string noAuthToken = App.AppConfigs.NoAuthToken;

        /// <summary>
        /// コメントサービス作成
        /// </summary>
        public CommentService(IRequestProvider requestProvider)
        {
            this.requestProvider = requestProvider;
        }

        /// <summary>
        /// 掲示板情報取得
        /// </summary>
        public virtual async Task<CommentListResponseModel> GetCommentListNoAuthAsync(CommentListRequestModel request)
        {
            // 認証チェックを行わないAPI（API-Comment）
            var uri = UriHelper.CombineUri(App.AppConfigs.AppServerUrl, noAuth, apiUrlBase + "/getList");

            // Guest listing: empty session, no-auth token.
            CommentListResponseModel result = await requestProvider.GetAsyncByPost<CommentListResponseModel>(uri, request, "", noAuthToken);
            await requestProvider.HandleApiResponse(result.ResponseHeader);
            return result;
        }

        /// <summary>
        /// 掲示板「いいね」情報更新
        /// </summary>
        public virtual async Task<CommentLikedResponseModel> UpdateLikedCommentNoAuthAsync(CommentLikedRequestModel request)
        {
            // Liking is only offered here in its guest form, under "commentlike/updateInfo".
            var uri = UriHelper.CombineUri(App.AppConfigs.AppServerUrl, noAuth, apiUrlBaseCommentLike + "/updateInfo");

            CommentLikedResponseModel result = await requestProvider.GetAsyncByPost<CommentLikedResponseModel>(uri, request, "", noAuthToken);
            await requestProvider.HandleApiResponse(result.ResponseHeader);
            return result;
        }

        /// <summary>
        /// コメント削除情報更新
        /// </summary>
        public virtual async Task<CommentDeleteResponseModel> DeleteCommentAsync(string commentSerial, string session)
        {
            var uri = UriHelper.CombineUri(App.AppConfigs.AppServerUrl, apiUrlBase + "/deleteInfo");
            // Callers pass only the serial; it is wrapped into the request model's
            // CommentSeqNumber field here.
            CommentDeleteRequestModel request = new CommentDeleteRequestModel
            {
                CommentSeqNumber = commentSerial
            };

            CommentDeleteResponseModel result = await requestProvider.GetAsyncByPost<CommentDeleteResponseModel>(uri, request, session, "");
            await requestProvider.HandleApiResponse(result.ResponseHeader);
            return result;
        }

        /// <summary>
        /// コメント投稿情報更新
        /// </summary>
        public virtual async Task<PostCommentResponseModel> PostCommentAsync(PostCommentRequestModel request, string session)
        {
            // Posting needs a session; there is no guest variant in this class.
            var uri = UriHelper.CombineUri(App.AppConfigs.AppServerUrl, apiUrlBase + "/registInfo");

            PostCommentResponseModel result = await requestProvider.GetAsyncByPost<PostCommentResponseModel>(uri, request, session, "");
            await requestProvider.HandleApiResponse(result.ResponseHeader);
            return result;
        }

        /// <summary>
        /// 掲示板「報告」情報送信
        /// </summary>
        public async Task<CommentViolationReportResponseModel> PostCommentReportAsync(CommentViolationReportRequestModel request, string session)
        {
            // Authenticated report; the guest twin below differs only in the noauth path and the
            // token.
            var uri = UriHelper.CombineUri(App.AppConfigs.AppServerUrl, apiUrlBase + "/reportViolation");

            CommentViolationReportResponseModel result = await requestProvider.GetAsyncByPost<CommentViolationReportResponseModel>(uri, request, session, "");
            await requestProvider.HandleApiResponse(result.ResponseHeader);
            return result;
        }

        /// <summary>
        /// Guest report: same endpoint and request model, authorised by the no-auth token.
        /// </summary>
        public async Task<CommentViolationReportResponseModel> PostCommentReportNoAuthAsync(CommentViolationReportRequestModel request)
        {
            var uri = UriHelper.CombineUri(App.AppConfigs.AppServerUrl, noAuth, apiUrlBase + "/reportViolation");

            CommentViolationReportResponseModel result = await requestProvider.GetAsyncByPost<CommentViolationReportResponseModel>(uri, request, "", noAuthToken);
            await requestProvider.HandleApiResponse(result.ResponseHeader);
            return result;
        }
    }
}
