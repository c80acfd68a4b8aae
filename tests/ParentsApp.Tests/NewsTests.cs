namespace ParentsApp.Tests;

/// <summary>
/// The News tab lists each child's news by child tab, a news item opens its detail and is
/// then shown read (the screen marks unread titles "(bold)"); a guest sees the no-auth list. The
/// 掲示板 tab lists the parent's community notices, each opening its community page.
/// </summary>
public class NewsTests
{
    private const string Campaign = "小学3年生 春の入会キャンペーン";

    [Fact]
    public void EachChildsTabListsItsNewsAndAnOpenedItemIsShownRead()
    {
        using var device = Flows.StartSignedIn(store => store.AccountByPhone(Flows.Phone).Children.Add(new ApiServer.Child
        {
            AplChildrenSeqNumber = "2", ChildrenSeqNumber = store.NewChildNumber(), NickName = "そら", TargetGradeCode = "8", StyleCode = "05"
        }));
        device.Tap("Home_ChildSelect");
        device.TapItem("そら");
        device.TapTab("お知らせ");
        Assert.Contains("中学講座 定期テスト対策教材のご案内", device.Screen);
        Assert.DoesNotContain(Campaign, device.Screen);

        device.Tap("はな");
        Assert.Contains(Campaign + " (bold)", device.Screen);
        Assert.DoesNotContain("中学講座", device.Screen);
        device.TapListItem(Campaign);
        Assert.StartsWith("== NewsDetailView", device.Page);
        Assert.Contains(Campaign, device.Screen);

        device.Tap("header_back.png");
        Assert.Contains(Campaign + "\n", device.Screen);
    }

    [Fact]
    public void TheServerKeepsWhatTheParentHasRead()
    {
        using var device = Flows.StartSignedIn();
        device.TapTab("お知らせ");
        device.TapListItem(Campaign);
        device.Tap("header_back.png");

        device.TapTab("ホーム");
        device.TapTab("お知らせ");

        Assert.Contains(Campaign + "\n", device.Screen);
        Assert.Contains("システムメンテナンスのお知らせ (bold)", device.Screen);
        Assert.Equal(["5003"], device.Store.ReadNotices.Values.Single());
    }

    [Fact]
    public void AGuestSeesTheNoAuthListAndKeepsReadStateOnTheDevice()
    {
        using var device = Flows.StartAsGuestWithThirdGrader();
        device.TapTab("お知らせ");
        Assert.Contains(Campaign + " (bold)", device.Screen);
        Assert.DoesNotContain("チャレンジ 1月号教材", device.Screen);

        device.TapListItem(Campaign);
        device.Tap("header_back.png");
        device.TapTab("ホーム");
        device.TapTab("お知らせ");

        Assert.Contains(Campaign + "\n", device.Screen);
        Assert.Empty(device.Store.ReadNotices);
    }

    [Fact]
    public void TheBoardTabListsTheCommunityNoticesWhichOpenTheirPagesAndLoadsTheRestOnScroll()
    {
        using var device = Flows.StartSignedIn(store =>
        {
            var notices = store.CommunityNoticesOf(store.AccountByPhone(Flows.Phone).GuardianSeqNumber);
            for (var n = 5; n <= 34; n++)
            {
                var notice = notices[^1].DeepClone().AsObject();
                notice["noticeSeqNumber"] = (9000 - n).ToString();
                notice["question"] = $"{n}件目の質問です。";
                notices.Add(notice);
            }
        });
        device.TapTab("お知らせ");
        device.Tap("掲示板");
        Assert.Contains("小3の息子が九九をすぐ忘れてしまいます。家でできる覚え方はありますか？ (bold)", device.Screen);
        Assert.Contains("小1の宿題、どこまで親が見るべきですか？\n", device.Screen);
        Assert.Contains("30件目の質問です。", device.Screen);
        Assert.DoesNotContain("31件目の質問です。", device.Screen);

        device.TapListItem("小3の息子が九九を");
        Assert.Matches(@"\(web\) https://127\.0\.0\.1:\d+/qa/question/detail/Q00101\?", device.Screen);
        device.Tap("header_close.png");
        device.Tap("掲示板");
        device.TapListItem("漢字の書き取りを嫌がります");
        Assert.Matches(@"\(web\) https://127\.0\.0\.1:\d+/qa/member/mylist/reply\?", device.Screen);
        device.Tap("header_close.png");

        device.Tap("掲示板");
        device.Send($"scroll {device.Number("- item 30")}");
        Assert.Contains("34件目の質問です。", device.Screen);
    }
}
