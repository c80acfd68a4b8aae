namespace ParentsApp.Tests;

/// <summary>
/// The account tab and the screens it opens.
/// </summary>
public class AccountTests
{
    [Fact]
    public void TheAccountMenuListsTheChildAndEveryEntry()
    {
        using var device = Flows.StartOnAccountMenu();

        Assert.StartsWith("== MainView", device.Page);
        foreach (var entry in new[] { "はな", "お子さまを追加", "情報設定(地域・興味関心)", "アカウント情報", "通知設定", "プリント管理設定", "キャンペーンコード入力", "ご意見・ご要望", "利用規約", "ライセンス", "アカウント削除" })
        {
            Assert.Contains("> " + entry, device.Screen);
        }
    }

    [Fact]
    public void AGuestsFirstVisitOfTheAccountTabOpensItsTutorial()
    {
        using var device = Flows.StartAsGuest();

        device.Tap(4);

        Flows.WaitFor(device, "MyPageTutorialView1");
        Assert.Contains("お子さま情報の追加・修正は", device.Screen);
    }

    [Fact]
    public void TheAccountInformationShowsTheProfileNameAndTheMaskedPhoneAndEMail()
    {
        using var device = Flows.StartOnAccountMenu(WithProfile);

        device.Tap("アカウント情報");

        Assert.StartsWith("== AccountInformationChangeView", device.Page);
        foreach (var shown in new[] { "はなママ", "*******5678", "*an*@example.jp" })
        {
            Assert.Contains(shown, device.Screen);
        }
    }

    [Fact]
    public void AGuestsGreyedOutProfileRowTakesNoTap()
    {
        using var device = Flows.StartAsGuest();
        Flows.OpenAccountTabAsGuest(device);
        device.Tap("アカウント情報");

        device.Tap("> プロフィール");

        Assert.StartsWith("== AccountInformationChangeView", device.Page);
        Assert.Contains("> プロフィール (disabled)", device.Screen);
    }

    [Fact]
    public void TheProfileNameIsChanged()
    {
        using var device = Flows.StartOnAccountMenu();
        device.Tap("アカウント情報");
        device.Tap("プロフィール");
        Flows.TypeEntries(device, "はなママ");

        device.Tap("プロフィールを保存");

        Assert.StartsWith("== AccountInformationChangeView", device.Page);
        Assert.Contains("はなママ", device.Screen);
        Assert.Equal("はなママ", device.Store.AccountByPhone(Flows.Phone).ProfileName);
    }

    [Fact]
    public void ThePhoneNumberIsChangedWithTheCodeSentToIt()
    {
        using var device = Flows.StartOnAccountMenu();
        device.Tap("アカウント情報");
        device.Tap("電話番号");
        Flows.TypeEntries(device, "08011112222", "08011112222");
        device.Tap("> 電話番号を変更");

        Flows.TypeCode(device, device.Store.AuthCodes["08011112222"].Code);

        Assert.Contains("[toast] 電話番号を変更しました。", device.Screen);
        Assert.NotNull(device.Store.AccountByPhone("08011112222"));
        Assert.Null(device.Store.AccountByPhone(Flows.Phone));
    }

    [Theory]
    [InlineData("hana@example.jp", "メールアドレスを変更", "[toast] メールアドレスを変更しました。")]
    [InlineData(null, "メールアドレスを登録", "[toast] メールアドレスを登録しました。")]
    public void TheEMailIsChangedOrFirstRegisteredWithTheCodeSentToIt(string email, string button, string toast)
    {
        using var device = Flows.StartOnAccountMenu(store => store.AccountByPhone(Flows.Phone).Email = email);
        device.Tap("アカウント情報");
        device.Tap("メールアドレス");
        Flows.TypeEntries(device, "mama@example.jp", "mama@example.jp");
        device.Tap("> " + button);

        Flows.TypeCode(device, device.Store.AuthCodes["mama@example.jp"].Code);

        Assert.Contains(toast, device.Screen);
        Assert.Equal("mama@example.jp", device.Store.AccountByPhone(Flows.Phone).Email);
    }

    [Fact]
    public void AnEMailAddressAnotherAccountHasIsRefused()
    {
        using var device = Flows.StartOnAccountMenu(store => store.NewAccount("08099998888", "wxyz9876").Email = "mama@example.jp");
        device.Tap("アカウント情報");
        device.Tap("メールアドレス");
        Flows.TypeEntries(device, "mama@example.jp", "mama@example.jp");

        device.Tap("> メールアドレスを変更");

        Assert.StartsWith("== alert: ご利用中のメールアドレスです", device.Page);
        Assert.Empty(device.Store.AuthCodes);
    }

    [Fact]
    public void ThePasswordIsChangedWithTheCurrentOne()
    {
        using var device = OpenPasswordChange();
        Flows.TypeEntries(device, Flows.Password, "efgh5678", "efgh5678");

        device.Tap("> パスワードを変更");

        Assert.Contains("[toast] パスワードを登録完了しました。", device.Screen);
        Assert.Equal("efgh5678", device.Store.AccountByPhone(Flows.Phone).Password);
    }

    [Fact]
    public void AWrongCurrentPasswordIsRefused()
    {
        using var device = OpenPasswordChange();
        Flows.TypeEntries(device, "wrong123", "efgh5678", "efgh5678");

        device.Tap("> パスワードを変更");

        Assert.Contains("現在のパスワードが正しくありません", device.Screen);
        Assert.Equal(Flows.Password, device.Store.AccountByPhone(Flows.Phone).Password);
    }

    [Fact]
    public void ThePasswordIsChangedAfterAPhoneNumberChange()
    {
        using var device = Flows.StartOnAccountMenu();
        device.Tap("アカウント情報");
        device.Tap("電話番号");
        Flows.TypeEntries(device, "08011112222", "08011112222");
        device.Tap("> 電話番号を変更");
        Flows.TypeCode(device, device.Store.AuthCodes["08011112222"].Code);
        device.Tap("アカウント情報");
        device.Tap("パスワード");
        Flows.TypeEntries(device, Flows.Password, "efgh5678", "efgh5678");

        device.Tap("> パスワードを変更");

        Assert.Contains("[toast] パスワードを登録完了しました。", device.Screen);
        Assert.Equal("efgh5678", device.Store.AccountByPhone("08011112222").Password);
    }

    [Theory]
    [InlineData("SPRING26", "(web) http://localhost:5080/pages/campaign/spring.html")]
    [InlineData("EHON2026", "[browser] http://localhost:5080/pages/campaign/ehon.html")]
    public void AKnownCampaignCodeOpensItsPageInTheWayItsCampaignAsks(string code, string page)
    {
        using var device = Flows.StartOnAccountMenu();
        device.Tap("キャンペーンコード入力");
        Flows.TypeEntries(device, code);
        device.Tap("> 確認");
        Assert.Contains("キャンペーン名", device.Screen);

        device.Tap("次へ");
        device.Tap("はい");

        Assert.Contains(page, device.Screen);
    }

    [Theory]
    [InlineData("NOSUCH1", "無効なキャンペーンコードです")]
    [InlineData("WINTER25", "このコードは受付期間外です")]
    public void AnUnknownOrEndedCampaignCodeShowsTheAppsError(string code, string error)
    {
        using var device = Flows.StartOnAccountMenu();
        device.Tap("キャンペーンコード入力");
        Flows.TypeEntries(device, code);

        device.Tap("> 確認");

        Assert.Contains(error, device.Screen);
        Assert.DoesNotContain("キャンペーン名", device.Screen);
    }

    [Fact]
    public void ANotificationSettingIsKept()
    {
        using var device = Flows.StartOnAccountMenu();
        device.Tap("通知設定");
        device.Tap("(switch) on");
        device.Tap("header_back.png");

        device.Tap("通知設定");

        Assert.Contains("(switch) off", device.Screen.Split("学習状況")[0]);
    }

    [Fact]
    public void AnOpinionIsSentAfterItsConfirmScreen()
    {
        using var device = Flows.StartOnAccountMenu();
        device.Tap("ご意見・ご要望");
        device.Tap("アプリへのご要望");
        device.Send($"type {device.Number("(editor")} 写真を大きく表示したいです");
        device.Tap("> 確認");
        Assert.StartsWith("== OpinionsAndRequestsConfirmView", device.Page);
        Assert.Empty(device.Store.Feedbacks);

        device.Tap("送信");

        Assert.Contains("[toast] 送信が完了しました", device.Screen);
        var feedback = Assert.Single(device.Store.Feedbacks);
        Assert.Equal(("2", "写真を大きく表示したいです"), (feedback.CategoryKubun, feedback.Detail));
    }

    [Fact]
    public void AGuestsOpinionIsSentUnderTheGuestNumber()
    {
        using var device = Flows.StartAsGuest();
        Flows.OpenAccountTabAsGuest(device);
        Assert.DoesNotContain("アカウント削除", device.Screen);
        device.Tap("ご意見・ご要望");
        device.Tap("不具合の報告");
        device.Send($"type {device.Number("(editor")} 画面が固まりました");
        device.Tap("> 確認");

        device.Tap("送信");

        var feedback = Assert.Single(device.Store.Feedbacks);
        Assert.Equal((device.Store.Guests.Keys.Single(), "3"), (feedback.GuardianSeqNumber, feedback.CategoryKubun));
    }

    [Theory]
    [InlineData("利用規約", "AccountTermView", "term.html")]
    [InlineData("ライセンス", "AccountLicenseView", "license.html")]
    public void TheTermsAndTheLicencesShow(string entry, string view, string document)
    {
        using var device = Flows.StartOnAccountMenu();

        device.Tap(entry);

        Assert.StartsWith("== " + view, device.Page);
        Assert.Contains("(web) file:///android_asset/Content/" + document, device.Screen);
    }

    [Fact]
    public void DeletingTheAccountReturnsToTheStartScreenAndTheOldPasswordNoLongerSignsIn()
    {
        using var device = Flows.StartOnAccountMenu();
        device.Tap("アカウント削除");
        device.Tap("アカウント削除");
        device.Tap("はい");
        device.Tap("完了");
        Assert.StartsWith("== StartUpView", device.Page);
        Assert.Null(device.Store.AccountByPhone(Flows.Phone));

        device.Tap("ログイン");
        device.Type("SignIn_UserIdInput", Flows.Phone);
        device.Type("SignIn_PasswordInput", Flows.Password);
        device.Tap("SignIn_LoginButton");

        Assert.StartsWith("== SignInView", device.Page);
        Assert.Contains("ID、またはパスワードが正しくありません", device.Screen);
    }

    private static void WithProfile(ApiServer.Store store)
    {
        var account = store.AccountByPhone(Flows.Phone);
        account.ProfileName = "はなママ";
        account.Email = "hana@example.jp";
    }

    private static Device OpenPasswordChange()
    {
        var device = Flows.StartOnAccountMenu();
        device.Tap("アカウント情報");
        device.Tap("パスワード");
        return device;
    }
}
