using System;

namespace ParentsApp.Models.Review
{
    /// <summary>
    /// iOSストアレビュー依頼の表示状況。JSONにしてアプリ設定(ReviewInfo)に保存する
    /// </summary>
    public class IOSStoreReviewInfoModel
    {
        /// <summary>
        /// レビュー依頼の表示回数
        /// </summary>
        public int NumberOfTimes { get; set; }

        /// <summary>
        /// 最後にレビュー依頼を表示した日時
        /// </summary>
        public DateTime LatestDisplayTime { get; set; }

        /// <summary>
        /// 最後にコミュニティタブをタップした日時
        /// </summary>
        public DateTime CommunityTabLatestTappedTime { get; set; }

        /// <summary>
        /// コミュニティタブを連続してタップした日数
        /// </summary>
        public int ContinueTappedCommunityTabCount { get; set; }
    }
}
