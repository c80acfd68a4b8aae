namespace ParentsApp.Tests;

/// <summary>
/// Ways into the app that many tests start from, each taken as a user would from the start screen.
/// </summary>
public static partial class Flows
{
    public const string Phone = "09012345678";
    public const string Password = "abcd1234";

    /// <summary>
    /// A registered parent (with an e-mail address) with one child (小学3年生, チャレンジ), signed in from the start screen
    /// with the phone number and password; the device is left on the home tab.
    /// </summary>
    public static Device StartSignedIn(Action<ApiServer.Store> setup = null)
    {
        var device = Device.Start(store =>
        {
            AddParent(store);
            setup?.Invoke(store);
        });
        device.Tap("ログイン");
        device.Type("SignIn_UserIdInput", Phone);
        device.Type("SignIn_PasswordInput", Password);
        device.Tap("SignIn_LoginButton");
        return device;
    }

    /// <summary>
    /// The registered parent of StartSignedIn on the server, not yet signed in on the device.
    /// </summary>
    public static ApiServer.Account AddParent(ApiServer.Store store)
    {
        var account = store.NewAccount(Phone, Password);
        account.Email = "parent@example.com";
        account.Children.Add(new ApiServer.Child
        {
            AplChildrenSeqNumber = "1",
            ChildrenSeqNumber = store.NewChildNumber(),
            NickName = "はな",
            TargetGradeCode = "3",
            StyleCode = "02",
            ProductLineCode = "02"
        });
        return account;
    }
}
