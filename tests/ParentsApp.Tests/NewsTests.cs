namespace ParentsApp.Tests;

/// <summary>
/// Job 18: the News tab lists each child's news by child tab, a news item opens its detail and is
/// then shown read (the screen marks unread titles "(bold)"); a guest sees the no-auth list.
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
}
