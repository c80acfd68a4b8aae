namespace ParentsApp.Tests;

/// <summary>
/// The article and community search, an article's comments (read, post, like,
/// delete, filter, sort, report), in-app web pages with their SSO and browser rules, the FAQ and
/// community pages.
/// </summary>
public class ArticlesTests
{
    private const string Site = @"http://127\.0\.0\.1:\d+";

    [Fact]
    public void AKeywordSearchListsMatchingArticlesAndCommunityQuestionsAndAnEmptyKeywordSearchesNothing()
    {
        using var device = Flows.SearchArticles("");
        Assert.StartsWith("== EducationInfoSearchView \"検索\"", device.Page);

        device.Type("Search_KeywordInput", "算数");

        Assert.StartsWith("== EducationInfoSearchView \"検索結果\"", device.Page);
        Assert.Contains("夏休みの自由研究 算数と理科のテーマ10選", device.Screen);
        Assert.Contains("中学受験 算数の勉強はいつから始める？", device.Screen);
        Assert.Contains("小学3年生の算数 かけ算のつまずきを家庭で解消するコツ", device.Screen);
        Assert.DoesNotContain("読書感想文", device.Screen);

        device.Tap("掲示板");

        Assert.Contains("かけ算の九九がなかなか覚えられません。どうしていますか？", device.Screen);
        Assert.Contains("中学受験の算数、塾なしでも間に合いますか？", device.Screen);
        Assert.DoesNotContain("朝の支度", device.Screen);
    }

    [Fact]
    public void MoreThanThreeKeywordsAreRefusedWithAMessage()
    {
        using var device = Flows.SearchArticles("算数 九九 家庭 夏休み");

        Assert.Contains("キーワードは3つまでで検索してください", device.Screen);
        Assert.StartsWith("== EducationInfoSearchView \"検索\"", device.Page);
    }

    [Fact]
    public void ASignedInParentReadsAnArticlesCommentsLikesOnePostsOneAndDeletesTheirOwn()
    {
        using var device = Flows.SearchArticles("九九");
        device.Tap("かけ算のつまずき");
        Assert.StartsWith("== CommentWebView", device.Page);
        Assert.Contains("コメント（3）", device.Screen);
        Assert.Contains("九九カードをお風呂に貼ったら覚えるのが早くなりました。", device.Screen);

        device.Tap("コメント（3）");
        device.Tap("いいね");
        Assert.Single(device.Store.CommentLikes["5001"]);

        device.Tap("あなたの意見をコメントする");
        device.Type("コメントを入力", "我が家も九九の歌を流しています。");
        device.Tap("コメントを公開");
        Assert.Contains("[toast] コメントを公開しました", device.Screen);
        Assert.Contains("コメント（4）", device.Screen);
        var posted = Assert.Single(device.Store.Comments, c => (string)c["comment"] == "我が家も九九の歌を流しています。");
        Assert.Equal("はなママ", (string)posted["profileName"]);

        device.Tap("trash.png");
        device.Tap("削除");
        Assert.Contains("[toast] コメントを削除しました", device.Screen);
        Assert.DoesNotContain(posted, device.Store.Comments);
    }

    [Fact]
    public void ScrollingTheCommentListLoadsTheCommentsAfterTheFirstThirty()
    {
        using var device = Flows.OpenArticleComments(store =>
        {
            for (var n = 4; n <= 40; n++)
            {
                store.AddComment("1001", "19000100", "ゆうママ", "13", "1", ["3"], $"{n}番目のコメントです。");
            }
        });
        Assert.Contains("コメント（40）", device.Screen);
        Assert.Equal(27, device.Screen.Split("番目のコメントです。").Length - 1);

        device.Send($"scroll {device.Number("- item 30")}");

        Assert.Equal(37, device.Screen.Split("番目のコメントです。").Length - 1);
    }

    [Fact]
    public void AnEmptyCommentIsNotPosted()
    {
        using var device = Flows.OpenArticleComments();

        device.Tap("あなたの意見をコメントする");
        device.Tap("コメントを公開");

        Assert.Contains("コメントが未入力です", device.Screen);
        Assert.Equal(3, device.Store.Comments.Count);
    }

    [Fact]
    public void WithoutANicknameAParentIsAskedToRegisterOneBeforePosting()
    {
        using var device = Flows.OpenArticleComments(store => store.AccountByPhone(Flows.Phone).ProfileName = null);

        device.Tap("あなたの意見をコメントする");

        Assert.Contains("表示名の登録が必要です", device.Screen);
        Assert.DoesNotContain("コメントを公開", device.Screen);
    }

    [Theory]
    [InlineData("> 都道府県", "近畿", "大阪府")]
    [InlineData("> お子さま学年", "小学生", "小学4年生")]
    public void ThePrefectureAndGradeFiltersNarrowTheCommentsToTheItemsChosen(string filter, string group, string item)
    {
        using var device = Flows.OpenArticleComments();

        device.Tap("BoxView");
        device.Tap(filter);
        device.Tap(group);
        device.Tap(item);
        device.Tap("絞り込み");
        device.Tap("絞り込み");

        Assert.Contains("コメント（1）", device.Screen);
        Assert.Contains("文章題は図にかくと分かりやすいようです。", device.Screen);
        Assert.DoesNotContain("さくらママ", device.Screen);
    }

    [Theory]
    [InlineData("13", "自分と同じ都道府県", "九九カードをお風呂に貼ったら")]
    [InlineData("13", "自分の子供と同じ学年", "九九カードをお風呂に貼ったら")]
    public void TheOwnPrefectureAndGradeFiltersUseTheFamilysPrefectureAndChildrensGrades(string prefecture, string filter, string shown)
    {
        using var device = Flows.OpenArticleComments(store => store.AccountByPhone(Flows.Phone).PrefectureCode = prefecture);

        device.Tap("BoxView");
        device.Tap(filter);
        device.Tap("絞り込み");

        Assert.Contains(shown, device.Screen);
        Assert.DoesNotContain("たけるパパ", device.Screen);
    }

    [Fact]
    public void AFilterWithoutMatchesSaysSoUntilItIsCleared()
    {
        using var device = Flows.OpenArticleComments(store => store.AccountByPhone(Flows.Phone).PrefectureCode = "47");
        device.Tap("BoxView");
        device.Tap("自分と同じ都道府県");
        device.Tap("絞り込み");
        Assert.Contains("条件に一致するコメントはありません", device.Screen);
        Assert.DoesNotContain("みおママ", device.Screen);

        device.Tap("BoxView");
        device.Tap("クリア");
        device.Tap("絞り込み");

        Assert.DoesNotContain("条件に一致するコメントはありません", device.Screen);
        Assert.Contains("みおママ", device.Screen);
    }

    [Fact]
    public void NewestFirstPutsTheLatestCommentOnTop()
    {
        using var device = Flows.OpenArticleComments();
        Assert.True(device.Screen.IndexOf("さくらママ") < device.Screen.IndexOf("みおママ"));

        device.Tap("Border");
        device.Tap("新着順");

        Assert.True(device.Screen.IndexOf("みおママ") < device.Screen.IndexOf("さくらママ"));
    }

    [Fact]
    public void AReportIsAcceptedAndTheSameCommentCannotBeReportedTwice()
    {
        using var device = Flows.OpenArticleComments();

        device.Tap("報告");
        device.Tap("営利目的");
        device.Tap("送信する");

        var report = Assert.Single(device.Store.ViolationReports);
        Assert.Equal("5001", (string)report["commentSeqNumber"]);
        Assert.Equal("2", (string)report["reason"]);

        device.Tap("報告");

        Assert.Contains("報告済みのコメントです", device.Screen);
    }

    [Fact]
    public void AnSsoArticleOpensInTheWebViewThroughTheParentsOneTimeKey()
    {
        using var device = Flows.SearchArticles("受験");

        device.Tap("中学受験 算数の勉強");

        Assert.StartsWith("== CustomWebView \"127.0.0.1\"", device.Page);
        Assert.Matches($@"\(web\) {Site}/auth/appsso/sso\?onetimeid=\w+&app_id=parentsapp&next=http%3A%2F%2F127\.0\.0\.1%3A\d+%2Fcontents%2Farticles%2F1003\.html%3Ftg%3D2", device.Screen);
    }

    [Theory]
    [InlineData("作文", "読書感想文", @"\[browser\] SITE/contents/articles/1004\.html\?tg=1&s_app_id=\d+&transit=app")]
    [InlineData("早起き", "朝の支度", @"\[browser\] SITE/contents/articles/1005\.html\?tg=3&s_app_id=\d+&transit=app")]
    [InlineData("自由研究", "算数と理科", @"\(web\) SITE/contents/articles/1002\.html\?s_app_id=\d+&transit=app$")]
    public void TheViewerQueryDecidesBetweenTheBrowserAndTheInAppWebView(string keyword, string title, string shown)
    {
        using var device = Flows.SearchArticles(keyword);

        device.Tap(title, 1);

        Assert.Matches(new System.Text.RegularExpressions.Regex(shown.Replace("SITE", Site), System.Text.RegularExpressions.RegexOptions.Multiline), device.Screen);
    }

    [Fact]
    public void AMemberChildsSsoArticleOpensThroughTheChildsSessionOnceItsPasswordIsRight()
    {
        using var device = Flows.SearchArticles("受験", Flows.MemberChild);
        device.Tap("中学受験 算数の勉強");
        Assert.Contains("はなさんのパスワードを入力してください", device.Screen);

        device.Type("Search_ChildPasswordInput", "wrong");
        device.Tap("ログイン");
        Assert.StartsWith("== alert: ログインできませんでした", device.Page);
        device.Tap("OK");

        device.Type("Search_ChildPasswordInput", "member01");
        device.Tap("ログイン");

        Assert.Matches($@"\(web\) {Site}/auth/appsso/sso\?onetimeid=\w+&app_id=parentsapp&next=http%3A%2F%2F127\.0\.0\.1%3A\d+%2Fcontents%2Farticles%2F1003\.html", device.Screen);
    }

    [Fact]
    public void ACommunityQuestionAndAFaqLinkOpenTheirPages()
    {
        using var device = Flows.SearchArticles("塾", Flows.MemberChild);

        device.Tap("掲示板");
        device.Tap("受験");
        Assert.StartsWith("== CustomWebView \"みんなの掲示板\"", device.Page);
        Assert.Matches(@"\(web\) https://127\.0\.0\.1:\d+/qa/question/detail/Q302\?", device.Screen);

        device.Tap("header_close.png");
        device.Tap("教育情報");
        device.Tap("中学受験 算数の勉強");
        device.Tap("パスワードを忘れた方");
        Assert.StartsWith("== CustomWebView \"faq.corp.example\"", device.Page);
        Assert.Contains("(web) https://faq.corp.example/faq/show/23022?site_domain=plus", device.Screen);
    }
}
