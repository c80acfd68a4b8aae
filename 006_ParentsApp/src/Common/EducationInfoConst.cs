namespace ParentsApp.Common;

/// <summary>
/// 教育情報・キャンペーンイベントの定数
/// </summary>
public static class EducationInfoConst
{
    /// <summary>
    /// パスワード入力ポップアップの呼び出し元（PasswordPopupRequestModel.Origin。TabIndexEnum と同じ番号）
    /// </summary>
    public enum Origin
    {
        /// <summary>
        /// 教育情報TOP（TabIndexEnum.Education）
        /// </summary>
        EducationInformationTopPage = 1,

        /// <summary>
        /// キャンペーンイベントTOP（TabIndexEnum.Campaign）
        /// </summary>
        CampaignEventTopPage = 6
    }
}
