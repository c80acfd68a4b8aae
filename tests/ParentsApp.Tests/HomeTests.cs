namespace ParentsApp.Tests;

/// <summary>
/// The home dashboard, its feeds, the shortcut and all-services menus, the child's
/// password before members' pages, and favorite articles.
/// </summary>
public class HomeTests
{
    private const string ProtectedArticle = "【会員限定】今月のチャレンジ";

    [Fact]
    public void SignedInParentSeesTheDashboardAndSwitchingTheChildChangesTheFeeds()
    {
        using var device = Flows.StartSignedIn(store => store.AccountByPhone(Flows.Phone).Children.Add(new ApiServer.Child
        {
            AplChildrenSeqNumber = "2", ChildrenSeqNumber = store.NewChildNumber(), NickName = "たろう", TargetGradeCode = "8", StyleCode = "05", ProductLineCode = "03"
        }));
        Assert.Contains("はな Home_ChildSelect", device.Screen);
        Assert.Contains("banners/b0101.png", device.Screen);
        Assert.Contains("システムメンテナンスを行います", device.Screen);
        Assert.Contains("読書好きな子に育つ", device.Screen);

        device.Tap("Home_ChildSelect");
        device.TapItem("たろう");

        Assert.Contains("たろう Home_ChildSelect", device.Screen);
        Assert.Contains("定期テスト対策講座のお知らせ", device.Screen);
        Assert.Contains("中学生の定期テスト 2週間前からの計画", device.Screen);
        Assert.DoesNotContain("読書好きな子に育つ", device.Screen);
    }

    [Fact]
    public void EachChildsImportantNoticeOpensItsNews()
    {
        using var device = Flows.StartSignedIn(store => store.AccountByPhone(Flows.Phone).Children.Add(new ApiServer.Child
        {
            AplChildrenSeqNumber = "2", ChildrenSeqNumber = store.NewChildNumber(), NickName = "たろう", TargetGradeCode = "8", StyleCode = "05", ProductLineCode = "03"
        }));
        device.TapItem("システムメンテナンスを行います");
        Assert.StartsWith("== NewsDetailView", device.Page);
        Assert.Contains("2025/06/02\n【重要】6月8日（日）未明にシステムメンテナンスを行います", device.Screen);

        device.Tap("header_back.png");
        device.Tap("Home_ChildSelect");
        device.TapItem("たろう");
        device.TapItem("定期テスト対策講座のお知らせ");

        Assert.StartsWith("== NewsDetailView", device.Page);
        Assert.Contains("【中学生の保護者のかたへ】定期テスト対策講座のお知らせ", device.Screen);
        Assert.Equal(["5009", "5010"], device.Store.ReadNotices.Values.Single());
    }

    [Fact]
    public void GuestSeesTheFourFeedsOfTheGradeAndAnItemOpensItsArticle()
    {
        using var device = Flows.StartGuest("中学生", "中学2年生");
        Assert.Contains("お子さま１ Home_ChildSelect", device.Screen);
        Assert.Contains("banners/b0201.png", device.Screen);
        Assert.Contains("定期テスト対策講座のお知らせ", device.Screen);
        Assert.Contains("中学生の定期テスト 2週間前からの計画", device.Screen);

        device.Tap("教育情報");
        Assert.Contains("反抗期の子どもとの会話", device.Screen);
        device.Tap("掲示板");
        Assert.Contains("中学2年生から塾に通わせるべきか", device.Screen);
        Assert.DoesNotContain("九九をすぐ忘れて", device.Screen);
        device.Tap("キャンペーン");
        Assert.Contains("高校入試説明会 オンライン開催", device.Screen);
        Assert.DoesNotContain("読書感想文キャンペーン", device.Screen);

        device.TapItem("高校入試説明会 オンライン開催");

        Assert.StartsWith("== CustomWebView", device.Page);
        Assert.Matches(@"\(web\) http://127\.0\.0\.1:\d+/contents/campaigns/C2001\.html\?", device.Screen);
    }

    [Fact]
    public void ACommunityQuestionsTagOpensTheBoardsSearchForTheTag()
    {
        using var device = Flows.StartGuest("小学生", "小学3年生");
        device.Tap("掲示板");

        device.Tap("#算数");

        Assert.StartsWith("== CustomWebView \"みんなの掲示板\"", device.Page);
        Assert.Matches(@"\(web\) https://127\.0\.0\.1:\d+/qa/question/result\?keyword=%23%E7%AE%97%E6%95%B0&", device.Screen);
    }

    [Fact]
    public void TheShownBannerOfATwoBannerCarouselOpensItsLink()
    {
        using var device = Flows.StartGuest("小学生", "小学3年生");
        var banner = device.Screen.Split('\n').SkipWhile(l => !l.Contains("(shown)")).First(l => l.Contains("/banners/b010"));

        device.Tap(banner);

        Assert.StartsWith("== CustomWebView", device.Page);
        Assert.Contains(banner.Contains("b0101") ? "/banners/summer-research.html" : "/banners/english-start.html", device.Screen);
    }

    [Fact]
    public void ScrollingTheEducationFeedToTheEndOfItsFirstPageLoadsTheSecond()
    {
        using var device = Flows.StartGuest("小学生", "小学3年生", store =>
        {
            for (var i = 1; i <= 25; i++)
            {
                var article = store.Article("A1001").DeepClone();
                article["contentSeqNo"] = $"X{i}";
                article["contentTitle"] = $"追加記事{i:00}";
                article["displayStartDate"] = $"2024.12.{31 - i:00}";
                article["pickupFlag"] = "0";
                store.HomeFeeds["articles"].AsArray().Add(article);
            }
        });
        device.Tap("教育情報");
        Assert.DoesNotContain("追加記事08", device.Screen);

        device.Send($"scroll {device.Number("2024.12.24")}");

        Assert.Contains("追加記事25", device.Screen);
    }

    [Fact]
    public void AShortcutAndTheAllServicesMenuOpenTheirPages()
    {
        using var device = Flows.StartSignedIn();

        device.Tap("まなびQ&A");
        Assert.Contains("/pages/menu/qa.html?gnn=3&transit=app", device.Screen);

        device.Tap("header_close.png");
        device.Tap("全メニュー");
        Assert.StartsWith("== HomeAllMenuView", device.Page);
        device.Tap("ママ・パパリアルアンケート");

        Assert.StartsWith("== CustomWebView", device.Page);
        Assert.Contains("/pages/menu/survey.html?transit=app", device.Screen);
    }

    [Fact]
    public void AMembersArticleOpensOnlyWithTheChildsRightPassword()
    {
        using var device = Flows.StartSignedIn(Flows.LinkFirstChild);
        device.TapItem(ProtectedArticle);
        Assert.StartsWith("== HomePasswordCheckModalView", device.Page);

        device.Type("(entry) パスワード", "member99");
        device.Tap("> 確認");
        Assert.StartsWith("== alert: ログインできませんでした", device.Page);
        device.Tap("OK");
        Assert.StartsWith("== HomePasswordCheckModalView", device.Page);

        device.Type("(entry) パスワード", "member01");
        device.Tap("> 確認");

        Assert.StartsWith("== CustomWebView", device.Page);
        Assert.Matches(@"\(web\) .*/auth/appsso/sso\?onetimeid=.*Z1001\.html", device.Screen);
        Assert.Contains(device.Store.Sessions.Values, s => s.MemberNumber == "1000000001");
    }

    [Fact]
    public void AFavoriteAddedFromAnArticleShowsInMyArticlesAndCanBeRemoved()
    {
        using var device = Flows.StartSignedIn();
        var favorites = device.Store.FavoritesOf(device.Store.AccountByPhone(Flows.Phone));
        device.TapItem("読書好きな子に育つ");
        device.Tap("webview_favorite_off.png");
        Assert.Contains("[toast] My記事にお気に入り登録しました", device.Screen);
        Assert.Equal(["A1001"], favorites.Keys);

        device.Tap("header_close.png");
        device.Tap("My記事");
        Assert.Contains("お気に入り（1）", device.Screen);
        device.Tap("my_comment_trash.png");
        device.Tap("削除");

        Assert.Contains("お気に入り（0）", device.Screen);
        Assert.Empty(favorites);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void AFavoriteCampaignShowsInMyArticlesAndOpensFromThere(bool signedIn)
    {
        using var device = signedIn ? Flows.StartSignedIn() : Flows.StartGuest("小学生", "小学3年生");
        device.Tap("キャンペーン");
        device.TapItem("夏の読書感想文キャンペーン");
        device.Tap("webview_favorite_off.png");
        device.Tap("header_close.png");

        device.Tap("My記事");

        Assert.Contains("お気に入り（1）", device.Screen);
        Assert.Contains("小学生向け 夏の読書感想文キャンペーン", device.Screen);

        device.TapItem("小学生向け 夏の読書感想文キャンペーン");
        Assert.Matches(@"\(web\) https?://127\.0\.0\.1:\d+/contents/campaigns/C1001\.html\?", device.Screen);
    }

    [Fact]
    public void ACommentPostedOnAnArticleShowsInMyArticlesWithItsTitleAndCanBeDeletedThere()
    {
        using var device = Flows.OpenArticleComments();
        device.Tap("あなたの意見をコメントする");
        device.Type("コメントを入力", "我が家も九九の歌を流しています。");
        device.Tap("コメントを公開");
        device.Tap("header_close.png");
        device.Tap("header_back.png");

        device.Tap("My記事");
        device.Tap("コメント（1）");
        Assert.Contains("小学3年生の算数 かけ算のつまずきを家庭で解消するコツ (bold)", device.Screen);
        Assert.Contains("我が家も九九の歌を流しています。", device.Screen);

        device.Tap("my_comment_trash.png");
        device.Tap("削除");
        Assert.StartsWith("== alert: コメントを削除しました", device.Page);
        device.Tap("OK");

        Assert.Contains("コメント（0）", device.Screen);
        Assert.DoesNotContain(device.Store.Comments, c => (string)c["comment"] == "我が家も九九の歌を流しています。");
    }

    [Fact]
    public void MyCommentsLoadTheRestOnScrollAgainAfterTheListIsReloaded()
    {
        using var device = Flows.StartSignedIn(store =>
        {
            var account = store.AccountByPhone(Flows.Phone);
            for (var n = 1; n <= 35; n++)
            {
                store.AddComment("1001", account.GuardianSeqNumber, "はなママ", "13", "1", ["3"], $"{n}番目のコメントです。");
            }
        });
        device.Tap("My記事");
        device.Tap("コメント（35）");
        device.Send($"scroll {device.Number("- item 30")}");
        Assert.Contains("35番目のコメントです。", device.Screen);
        device.TapItem("1番目のコメントです。");
        device.Tap("コメント（");
        device.Tap("trash.png");
        device.Tap("削除");
        device.Tap("header_close.png");
        Assert.Contains("コメント（34）", device.Screen);
        Assert.DoesNotContain("35番目のコメントです。", device.Screen);

        device.Send($"scroll {device.Number("- item 30")}");

        Assert.Contains("35番目のコメントです。", device.Screen);
    }

    [Fact]
    public void TheCourseShortcutOfALinkedMemberOpensTheCourseModalAfterTheChildsPasswordAndItsButtonTheCoursePage()
    {
        using var device = Flows.StartSignedIn(Flows.LinkFirstChild);
        device.Tap("コース登録");
        Assert.StartsWith("== HomePasswordCheckModalView", device.Page);

        device.Type("(entry) パスワード", "member01");
        device.Tap("> 確認");

        Assert.StartsWith("== CourseRegistrationView", device.Page);
        device.Tap("登録・変更");
        Assert.StartsWith("== CustomWebView", device.Page);
        Assert.Matches(@"\(web\) http://127\.0\.0\.1:\d+/auth/appsso/sso\?.*next=http%3A%2F%2F127\.0\.0\.1%3A\d+%2Fpages%2Fcourse%2Fcourse\.html", device.Screen);

        device.Tap("header_close.png");
        Assert.StartsWith("== CourseRegistrationView", device.Page);
    }

    [Fact]
    public void TheLearningStateAsksForTheChildsPasswordAgainWhenTheChildsSessionHasExpired()
    {
        using var device = Flows.StartSignedIn(Flows.LinkFirstChild);
        device.Tap("学習状況");
        device.Tap("OK");
        device.Type("(entry) パスワード", "member01");
        device.Tap("> 確認");
        Assert.Matches(@"\[browser\] .*/auth/appsso/sso\?.*study\.html", device.Screen);
        device.Back();
        lock (device.Store.Lock)
        {
            device.Store.Sessions.Values.Single(s => s.MemberNumber == "1000000001").Expired = true;
        }

        device.Tap("学習状況");
        device.Tap("OK");

        Assert.StartsWith("== HomePasswordCheckModalView", device.Page);
    }

    [Fact]
    public void ClosingThePasswordPopupOpensTheMembersArticleWithoutSignOn()
    {
        using var device = Flows.StartSignedIn(Flows.LinkFirstChild);
        device.TapItem(ProtectedArticle);

        device.Tap("header_close.png");

        Assert.StartsWith("== CustomWebView", device.Page);
        Assert.Contains("Z1001.html", device.Screen);
        Assert.DoesNotContain(device.Store.Sessions.Values, s => s.MemberNumber != null);
    }

    [Fact]
    public void TheHundredAndFirstFavoriteIsRefused()
    {
        using var device = Flows.StartSignedIn(store =>
        {
            var account = store.AccountByPhone(Flows.Phone);
            for (var i = 0; i < ApiServer.Store.FavoriteLimit; i++)
            {
                store.FavoritesOf(account)[$"X{i}"] = "20250101000000";
            }
        });
        device.TapItem("読書好きな子に育つ");

        device.Tap("webview_favorite_off.png");

        Assert.StartsWith("== alert: お気に入り記事数が", device.Page);
        Assert.DoesNotContain("A1001", device.Store.FavoritesOf(device.Store.AccountByPhone(Flows.Phone)).Keys);
    }
}
