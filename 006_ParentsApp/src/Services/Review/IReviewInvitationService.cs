namespace ParentsApp.Services.Review;

/// <summary>
/// AppStoreのレビュー依頼サービス
/// </summary>
public interface IReviewInvitationService
{
    /// <summary>
    /// AppStoreのレビュー依頼を実行する
    /// </summary>
    void RequestReview();
}
