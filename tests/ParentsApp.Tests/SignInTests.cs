namespace ParentsApp.Tests;

/// <summary>
/// Sign in (and the session renewal on HTTP 460), reset a forgotten password with
/// the e-mailed code, register an account with the SMS code.
/// </summary>
public class SignInTests
{
    [Fact]
    public void AWrongPasswordShowsTheAppsErrorAndTheRightOneSignsIn()
    {
        using var device = Device.Start(store => Flows.AddParent(store));
        device.Tap("ログイン");
        device.Type("SignIn_UserIdInput", Flows.Phone);
        device.Type("SignIn_PasswordInput", "wrong1234");

        device.Tap("SignIn_LoginButton");

        Assert.Contains("ID、またはパスワードが正しくありません", device.Screen);
        Assert.Contains("(entry SignIn_PasswordInput) : \"\"", device.Screen);

        device.Type("SignIn_PasswordInput", Flows.Password);
        device.Tap("SignIn_LoginButton");

        Assert.StartsWith("== MainView", device.Page);
        Assert.Single(device.Store.Sessions);
    }

    [Fact]
    public void AnExpiredSessionIsRenewedOnceAndTheCallSucceeds()
    {
        using var device = Flows.StartSignedIn();
        var expired = device.Store.Sessions.Values.Single();
        expired.Expired = true;
        device.Tap(4);

        device.Tap("情報設定");

        Assert.StartsWith("== AccountDeliveryInfoView", device.Page);
        Assert.True(expired.Ended);
        var renewed = device.Store.Sessions.Values.Single(s => s != expired);
        Assert.False(renewed.Ended || renewed.Expired);
    }

    [Fact]
    public void AForgottenPasswordIsResetWithTheEmailedCodeAndTheNewOneSignsIn()
    {
        using var device = Device.Start(store => Flows.AddParent(store).Email = "hanako@example.com");
        device.Tap("ログイン");
        device.Tap("パスワードを忘れたかた");
        device.Send($"type {device.Number("(entry", 1)} {Flows.Phone}");
        device.Send($"type {device.Number("(entry", 2)} hanako@example.com");
        device.Tap("> 送信");
        Assert.StartsWith("== SmsEmailVerificationView", device.Page);

        Flows.TypeCode(device, device.Store.AuthCodes["hanako@example.com"].Code);
        device.Type("PasswordCreate_PasswordInput01", "newpass123");
        device.Type("PasswordCreate_PasswordInput02", "newpass123");
        device.Tap("PasswordCreate_RegisterButton");

        Assert.Contains("パスワードを更新しました。", device.Screen);
        Assert.Equal("newpass123", device.Store.AccountByPhone(Flows.Phone).Password);
        device.Tap(1);
        device.Type("SignIn_UserIdInput", Flows.Phone);
        device.Type("SignIn_PasswordInput", "newpass123");
        device.Tap("SignIn_LoginButton");
        Assert.StartsWith("== MainView", device.Page);
    }

    [Fact]
    public void AResetForAnotherAccountsPhoneNumberLeavesThePasswordAsItWas()
    {
        using var device = Device.Start(store =>
        {
            Flows.AddParent(store).Email = "hanako@example.com";
            store.NewAccount("08099998888", "other1234");
        });
        device.Tap("ログイン");
        device.Tap("パスワードを忘れたかた");
        device.Send($"type {device.Number("(entry", 1)} 08099998888");
        device.Send($"type {device.Number("(entry", 2)} hanako@example.com");
        device.Tap("> 送信");
        Flows.TypeCode(device, device.Store.AuthCodes["hanako@example.com"].Code);
        device.Type("PasswordCreate_PasswordInput01", "newpass123");
        device.Type("PasswordCreate_PasswordInput02", "newpass123");

        device.Tap("PasswordCreate_RegisterButton");

        Assert.Contains("電話番号もしくはメールアドレスが正しくありません。", device.Screen);
        Assert.Equal(("other1234", Flows.Password), (device.Store.AccountByPhone("08099998888").Password, device.Store.AccountByPhone(Flows.Phone).Password));
    }

    [Fact]
    public void AGuestRegistersWithTheSmsCodeAndIsSignedIn()
    {
        using var device = StartAccountRegistrationAsGuest();
        var guest = device.Store.Guests.Values.Single();

        Flows.Register(device, "08011112222", "pass1234");

        Assert.StartsWith("== AccountInformationChangeView", device.Page);
        Assert.Contains("2222", device.Screen);
        var account = device.Store.AccountByPhone("08011112222");
        Assert.Equal(("pass1234", guest.Number, "3"), (account.Password, account.GuardianSeqNumber, account.Children.Single().TargetGradeCode));
        Assert.Contains(device.Store.Sessions.Values, s => s.Account == account && !s.Ended);
        Assert.Empty(device.Store.AuthCodes);
    }

    [Fact]
    public void AWrongCodeIsRefusedAndTooManyLockTheNumberEvenForTheRightCode()
    {
        using var device = StartAccountRegistrationAsGuest();
        device.Type("FirstVerification_PhoneInput", "08011112222");
        device.Tap("FirstVerification_SendButton");
        var code = device.Store.AuthCodes["08011112222"].Code;
        var wrong = code == "000000" ? "111111" : "000000";

        for (var i = 1; i < ApiServer.Store.AuthCodeAttemptLimit; i++)
        {
            Flows.TypeCode(device, wrong);
            Assert.Contains("== alert: 確認コードが正しくありません", device.Screen);
            device.Tap(1);
        }
        Flows.TypeCode(device, wrong);
        Assert.Contains("== alert: 確認コードの入力間違いが一定回数を超えました。", device.Screen);
        device.Tap(1);
        Flows.TypeCode(device, code);

        Assert.Contains("== alert: 確認コードの入力間違いが一定回数を超えました。", device.Screen);
    }

    [Fact]
    public void ARegisteredPhoneNumberCannotBeRegisteredAgain()
    {
        using var device = StartAccountRegistrationAsGuest(store => store.NewAccount(Flows.Phone, Flows.Password));
        device.Type("FirstVerification_PhoneInput", Flows.Phone);

        device.Tap("FirstVerification_SendButton");

        Assert.Contains("== alert: 不正な電話番号です", device.Screen);
        Assert.Empty(device.Store.AuthCodes);
    }

    /// <summary>
    /// A guest (one child in 小学3年生) who opens account registration from the phone number in the
    /// account information.
    /// </summary>
    private static Device StartAccountRegistrationAsGuest(Action<ApiServer.Store> setup = null)
    {
        var device = Flows.StartAsGuest(setup: setup);
        Flows.OpenAccountTabAsGuest(device);
        device.Tap("アカウント情報");
        device.Tap("電話番号");
        return device;
    }
}
