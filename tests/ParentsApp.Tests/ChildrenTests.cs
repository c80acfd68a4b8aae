namespace ParentsApp.Tests;

/// <summary>
/// The new user's questionnaire, adding and linking children, editing and
/// deleting a child, and the delivery address; then the children limit and the rules these rest on.
/// </summary>
public class ChildrenTests
{
    [Fact]
    public void ANewUserAnswersTheQuestionnaireAcceptsTheTermsAndKeepsASecondChildAsAGuest()
    {
        using var device = Flows.StartAsGuest();
        Assert.StartsWith("== MainView", device.Page);
        Assert.Contains("[1] ホーム*", device.Screen);

        Flows.OpenAccountTabAsGuest(device);
        Flows.OpenAddChild(device, "そら", "1-2歳", "受講していない");
        device.Tap("AddChild_RegisterButton");
        device.Tap("閉じる");
        device.Tap(2); // プリント, then back to マイページ to read the children again
        device.Tap(4);

        Assert.Contains("> お子さま１", device.Screen);
        Assert.Contains("> そら", device.Screen);
        Assert.Empty(device.Store.Accounts);
    }

    [Fact]
    public void AMemberChildIsLinkedWithItsNumberAndPasswordAndAWrongPasswordIsRefused()
    {
        using var device = Flows.StartSignedIn();
        var account = device.Store.AccountByPhone(Flows.Phone);
        Flows.OpenAddChild(device, "たろう", "中学2年生", "中学講座-オリジナルスタイル");
        device.Tap("AddChild_MemberButton");
        device.Type("MemberChildLogin_CustomerNumberInput", "1000000002");
        device.Type("MemberChildLogin_PasswordInput", "member01");
        device.Tap("MemberChildLogin_RegisterButton");

        Assert.Contains("ユーザIDまたはパスワードが正しくありません。", device.Screen);
        Assert.Single(account.Children);

        device.Tap("OK");
        device.Type("MemberChildLogin_PasswordInput", "member02");
        device.Tap("MemberChildLogin_RegisterButton");
        Assert.Contains("進研 太郎", device.Screen);
        device.Tap("AddChild_LinkedRegisterButton");
        device.Tap("閉じる");

        var child = account.Children.Last();
        Assert.Equal(("たろう", "1000000002", "3", "8"), (child.NickName, child.CustomerNumber, child.RegistrationKubun, child.TargetGradeCode));
    }

    [Fact]
    public void AChildAddedBySignedInParentTakesTheNextPositionNumber()
    {
        using var device = Flows.StartSignedIn();
        Flows.OpenAddChild(device, "そら", "1-2歳", "受講していない");
        device.Tap("AddChild_RegisterButton");
        device.Tap("閉じる");

        var account = device.Store.AccountByPhone(Flows.Phone);
        Assert.Equal(["1", "2"], account.Children.Select(c => c.AplChildrenSeqNumber));
    }

    [Fact]
    public void ANonMemberChildIsRegisteredWithNameBirthdayAndAddress()
    {
        using var device = Flows.StartSignedIn();
        Flows.OpenAddChild(device, "じろう", "小学3年生", "小学講座-チャレンジ");
        device.Tap("AddChild_NonMemberButton");
        device.Type("姓", "進研");
        device.Type("名", "次郎");
        device.Type("セイ", "しんけん");
        device.Type("メイ", "じろう");
        device.Type("(date)", "2017-06-01");
        device.Type("NonMemberChildRegistration_ZipCodeInput", "1500001");
        device.Tap("東京都渋谷区神宮前");
        device.Type("番地", "1-2-3");
        device.Tap("続ける");
        device.Tap("同意する");
        device.Tap("確認する");
        device.Tap("NonMemberChildRegistration_RegisterButton");
        Assert.Contains("東京都渋谷区神宮前１－２－３", device.Screen);
        device.Tap("AddChild_LinkedRegisterButton");
        device.Tap("閉じる");

        var child = device.Store.AccountByPhone(Flows.Phone).Children.Last();
        var registered = device.Store.NonMembers[child.CustomerNumber];
        Assert.Equal(("じろう", "2"), (child.NickName, child.RegistrationKubun));
        Assert.Equal(("次郎", "20170601", "1311300001"), ((string)registered["firstName"], (string)registered["birthday"], (string)registered["addressCode"]));
    }

    [Fact]
    public void AnAddressPickedAgainAfterAZipCodeWithoutAddressesIsTaken()
    {
        using var device = Flows.StartSignedIn();
        Flows.OpenAddChild(device, "じろう", "小学3年生", "小学講座-チャレンジ");
        device.Tap("AddChild_NonMemberButton");
        device.Type("NonMemberChildRegistration_ZipCodeInput", "1500001");
        device.Tap("東京都渋谷区神宮前");
        device.Type("NonMemberChildRegistration_ZipCodeInput", "1500000");
        device.Tap("東京都渋谷区神宮前"); // the address, which opens the earlier addresses
        device.Tap("東京都渋谷区神宮前");

        Assert.StartsWith("== NonMemberChildRegistrationView", device.Page);
        Assert.Contains("> 東京都渋谷区神宮前", device.Screen);
    }

    [Fact]
    public void AChildsNameAndGradeAreEditedAndAnotherChildIsDeleted()
    {
        using var device = Flows.StartSignedIn(store => AddChildren(store, "そら"));
        device.Tap(4); // マイページ
        device.Tap("はな");
        device.Type("ChildEdit_DisplayNameInput", "はなこ");
        device.Tap("小学3年生");
        device.Tap("小学4年生");
        device.Tap("ChildEdit_SaveButton");
        device.Tap("そら");
        device.Tap("ChildEdit_DeleteButton");
        device.Tap("はい");

        var child = Assert.Single(device.Store.AccountByPhone(Flows.Phone).Children);
        Assert.Equal(("はなこ", "4", "02"), (child.NickName, child.TargetGradeCode, child.StyleCode));
        Assert.Contains("> はなこ", device.Screen);
        Assert.DoesNotContain("そら", device.Screen);
    }

    [Fact]
    public void AChildAddedOnAnotherDeviceInTheDeletedChildsPlaceGetsASerialOfItsOwn()
    {
        using var device = Flows.StartSignedIn(store => AddChildren(store, "そら"));
        var account = device.Store.AccountByPhone(Flows.Phone);
        lock (device.Store.Lock)
        {
            account.Children.RemoveAt(0);
        }
        AddChildren(device.Store, "たろう");

        device.Tap(4); // マイページ
        device.Tap("そら");
        device.Type("ChildEdit_DisplayNameInput", "そらこ");
        device.Tap("ChildEdit_SaveButton");

        Assert.Equal(["2", "3"], account.Children.Select(c => c.AplChildrenSeqNumber));
    }

    [Fact]
    public void TheDeliveryAddressIsFoundByZipCodeAndSaved()
    {
        using var device = Flows.StartSignedIn();
        device.Tap(4); // マイページ
        device.Tap("情報設定");
        device.Type("AccountDeliveryInfo_ZipCodeInput", "7000001");
        device.Tap("岡山県岡山市北区宿本町");
        device.Tap("AccountDeliveryInfo_SaveButton");

        var account = device.Store.AccountByPhone(Flows.Phone);
        Assert.Contains("[toast] 情報設定を更新しました。", device.Screen);
        Assert.Equal(("3310100002", "7000001", "33"), (account.AddressCode, account.ZipCode, account.PrefectureCode));
    }

    [Fact]
    public void AGuestsDeliveryAddressAndPrefectureSurviveRegistration()
    {
        using var device = Flows.StartAsGuest();
        Flows.OpenAccountTabAsGuest(device);
        device.Tap("情報設定");
        device.Type("AccountDeliveryInfo_ZipCodeInput", "7000001");
        device.Tap("岡山県岡山市北区宿本町");
        device.Tap("AccountDeliveryInfo_SaveButton");
        device.Tap("アカウント情報");
        device.Tap("電話番号");

        Flows.Register(device, "08011112222", "pass1234");

        var account = device.Store.AccountByPhone("08011112222");
        Assert.Equal(("3310100002", "7000001", "33"), (account.AddressCode, account.ZipCode, account.PrefectureCode));
    }

    /// <summary>
    /// The app offers the add button below 9 children; a ninth child added meanwhile (on another
    /// device) makes the server refuse both a registration and a member link.
    /// </summary>
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ATenthChildIsRefusedWithTheLimitWarning(bool link)
    {
        using var device = Flows.StartSignedIn(store => AddChildren(store, "2", "3", "4", "5", "6", "7", "8"));
        var account = device.Store.AccountByPhone(Flows.Phone);
        AddChildren(device.Store, "9");

        Flows.OpenAddChild(device, "たろう", "小学3年生", link ? "小学講座-チャレンジ" : "受講していない");
        if (link)
        {
            device.Tap("AddChild_MemberButton");
            device.Type("MemberChildLogin_CustomerNumberInput", "1000000001");
            device.Type("MemberChildLogin_PasswordInput", "member01");
            device.Tap("MemberChildLogin_RegisterButton");
        }
        else
        {
            device.Tap("AddChild_RegisterButton");
        }

        Assert.Contains("お子様の登録数が上限に達しました", device.Screen);
        Assert.Equal(9, account.Children.Count);
    }

    [Fact]
    public void TheOnlyChildCannotBeDeleted()
    {
        using var device = Flows.StartSignedIn();
        device.Tap(4); // マイページ
        device.Tap("はな");

        Assert.StartsWith("== ChildEditView", device.Page);
        Assert.DoesNotContain("ChildEdit_DeleteButton", device.Screen);
    }

    /// <summary>
    /// Infants' ages follow the school grades in one list, 高卒以上 has no grade page, and a
    /// course is kept only when one is taken.
    /// </summary>
    [Theory]
    [InlineData("乳幼児", "1-2歳", null, "1-2歳")]
    [InlineData("高卒以上", null, "高校講座", "高卒以上")]
    [InlineData("中学生", "中学2年生", "中学講座-ハイブリッドスタイル", "中学2年生")]
    public void TheQuestionnaireAnswersBecomeTheChildsGradeAndCourse(string school, string grade, string course, string shownGrade)
    {
        using var device = Flows.StartAsGuest(school, grade, course);
        Flows.OpenAccountTabAsGuest(device);
        device.Tap("お子さま１");

        Assert.Contains($"> {shownGrade}", device.Screen);
        Assert.Contains($"> {course ?? "受講していない"}", device.Screen);
    }

    private static void AddChildren(ApiServer.Store store, params string[] names)
    {
        lock (store.Lock)
        {
            var account = store.AccountByPhone(Flows.Phone);
            account.Children.AddRange(names.Select(name => new ApiServer.Child
            {
                AplChildrenSeqNumber = (account.Children.Count + 1).ToString(),
                ChildrenSeqNumber = store.NewChildNumber(),
                NickName = name,
                TargetGradeCode = "1",
                StyleCode = "00"
            }));
        }
    }
}
