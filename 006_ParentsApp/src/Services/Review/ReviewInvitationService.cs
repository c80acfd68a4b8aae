// Stand-in for the store's in-app review prompt (SKStoreReviewController on iOS): the store alone
// decides whether its dialog shows and tells the app nothing, so here the request is only logged.
using System.Diagnostics;

namespace ParentsApp.Services.Review;

/// <summary>
/// AppStoreのレビュー依頼サービス
/// </summary>
public class ReviewInvitationService : IReviewInvitationService
{
    /// <inheritdoc/>
    public void RequestReview()
    {
        Debug.WriteLine("ReviewInvitationService: store review requested");
    }
}
