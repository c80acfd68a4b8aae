namespace ParentsApp.Tests;

/// <summary>
/// Push notifications and app links reach the app through MainActivity as Android hands
/// them on (host commands push, notify and open), and the notification-handle and deep-link
/// services open what they name.
/// </summary>
public class AndroidTests
{
    [Fact]
    public void ANewsPushOpensTheNewsDetail()
    {
        using var device = Flows.StartSignedIn();

        device.Send("""push {"to":{"page":"NewsDetail","navigationData":{"id":"1001","learning":["02"],"grade":["3"],"formerMemberKubun":"0"}},"body":"お知らせ"}""");
        if (device.Page.StartsWith("== alert"))
        {
            // The news part's server may not know the article: its error covers the detail.
            device.Tap("OK");
        }

        Assert.StartsWith("== NewsDetailView", device.Page);
    }

    [Fact]
    public void AGuestsNewsPushOpensTheNewsDetailAndClosesBackToTheApp()
    {
        using var device = Flows.StartAsGuestWithThirdGrader();

        device.Send("""push {"to":{"page":"NewsDetail","navigationData":{"id":"5008","learning":["00"],"grade":["3"],"formerMemberKubun":"0"}},"body":"お知らせ"}""");
        Flows.WaitFor(device, "NewsDetailView");
        Assert.Contains("こどもちゃれんじ 体験教材プレゼント", device.Screen);

        device.Tap("header_close.png");
        Assert.Contains("[1] ホーム*", device.Screen);
    }

    [Fact]
    public void ALearningPushOpensItsPageForTheChildItNames()
    {
        using var device = Flows.StartSignedIn();
        var child = device.Store.Accounts.Values.Single().Children[0].ChildrenSeqNumber;

        device.Send($$$"""push {"to":{"page":"Learning","navigationData":{"id":"S0001","url":"http://localhost:5080/pages/learning.html","windowType":"0","childrenSeqNumber":"{{{child}}}"}},"body":"学習"}""");

        Assert.StartsWith("== CustomWebView", device.Page);
        Assert.Contains("/pages/learning.html", device.Screen);
    }

    [Fact]
    public void APrintReminderOpensThePrintTabWhichListsEachPrintOnce()
    {
        using var device = Flows.StartOnPrints();
        Flows.RegisterPrint(device, "算数プリント");
        device.Tap(1);

        device.Send("""push {"ParamNotificationType":"PrintManager","ParamNotificationId":7}""");
        // Without auto login the reminder waits for sign-in, then opens the print tab.
        Assert.StartsWith("== SignInView", device.Page);
        device.Type("SignIn_UserIdInput", Flows.Phone);
        device.Type("SignIn_PasswordInput", Flows.Password);
        device.Tap("SignIn_LoginButton");

        Assert.Contains("[2] プリント*", device.Screen);
        Assert.Single(device.Screen.Split('\n'), l => l.Contains("算数プリント"));
    }

    [Fact]
    public void APushWithoutAKnownPageLeavesTheAppWhereItIs()
    {
        using var device = Flows.StartSignedIn();
        device.Tap(4);
        var before = device.Screen;

        device.Send("""push {"to":{"page":"Unknown","navigationData":{"id":"1"}},"body":"?"}""");
        Assert.Equal(before, device.Screen);
        device.Send("""push {"body":"no payload"}""");
        Assert.Equal(before, device.Screen);
    }

    [Fact]
    public void AfterAnInstallThroughALinkTheStartScreenLeadsToTheLinksPageThenHome()
    {
        using var device = Flows.StartGuest("小学生", "小学3年生", options: "--install-link https://app-links.example/app/?to=faq");

        Flows.WaitFor(device, "CustomWebView");
        Assert.Contains("/pages/menu/qa.html", device.Screen);
        device.Tap("header_close.png");

        Assert.StartsWith("== MainView", device.Page);
    }

    [Fact]
    public void AppLinksOpenAnArticleTheAccountScreensAndTheCampaignCodeEntry()
    {
        using var device = Flows.StartSignedIn();

        device.Send("open https://app-links.example/app/?to=info_list&content_id=A1001");
        Assert.StartsWith("== CustomWebView", device.Page);
        Assert.Contains("/contents/articles/A1001.html", device.Screen);
        device.Back();

        device.Send("open https://app-links.example/app/?to=setting_account");
        Assert.Contains("[4] マイページ*", device.Screen);

        device.Send("open https://app-links.example/app/?to=campaigncode_entry");
        Assert.StartsWith("== EntryCampaignCodeView", device.Page);

        device.Send("open https://app-links.example/app/?to=push_status");
        Assert.StartsWith("== AccountNotificationView", device.Page);
    }
}
