/*
 * Adapts a community notice model to the shared news item shape through Create, the only way to
 * construct it. The notice sequence number becomes Serial and the question text becomes Title.
 * NotifyDate is filled from the display time rather than NoticeDate, and the read flag goes
 * through IsRead so bound views are notified.
 */
using ParentsApp.Models.News;

namespace ParentsApp.ViewModels.News;

public class CommunityNewsItemViewModel : BaseNewsItemViewModel
{
    /// <summary>
    /// 新規でインスタンスを作成できないように
    /// </summary>
    private CommunityNewsItemViewModel()
    {
    }
    /// <summary>
    /// お知らせカテゴリー
    /// </summary>
    public string NoticeCategory { get; private set; }
    /// <summary>
    /// 質問通番
    /// </summary>
    public string QuestionSeqNo { get; private set; }
    /// <summary>
    /// 返信通番
    /// </summary>
    public string ReplySeqNo { get; private set; }
    /// <summary>
    /// お知らせ日時
    /// </summary>
    public string NoticeDate { get; private set; }
    public CommunityNoticeModel Model { get; private set; }

    public static CommunityNewsItemViewModel Create(CommunityNoticeModel model)
    {
        return new CommunityNewsItemViewModel
        {
            Serial = model.NoticeSeqNumber,
            NoticeCategory = model.NoticeCategory,
            QuestionSeqNo = model.QuestionId,
            Title = model.Question,
            ReplySeqNo = model.ReplySeqNo,
            NoticeDate = model.NoticeDate,
            NotifyDate = model.NoticeDispTime,
            IsRead = model.CommunityReadFlag,
            Model = model,
        };
    }
}
