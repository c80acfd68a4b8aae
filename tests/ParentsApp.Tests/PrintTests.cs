using System.Text.RegularExpressions;

namespace ParentsApp.Tests;

/// <summary>
/// Printed handouts kept as files on the device, with their photos, children, tags
/// and reminders; the search, the tag master and the setting to keep photos on the device.
/// </summary>
public class PrintTests
{
    private static readonly DateTime Reminder = DateTime.Today.AddDays(3).AddHours(9);

    private static int Line(Device device, string text) => device.Screen.IndexOf(text);

    [Fact]
    public void PrintsListByRegistrationOrReminderFilterByChildAndAreDeleted()
    {
        using var device = Flows.StartOnPrints();
        Flows.RegisterPrint(device, "算数プリント", "はな", reminder: Reminder.AddDays(7));
        Flows.RegisterPrint(device, "音楽だより", "たろう", reminder: Reminder);

        Assert.Contains("プリント一覧 2枚", device.Screen);
        Assert.True(Line(device, "音楽だより") < Line(device, "算数プリント"));

        device.Tap("リマインダー順");
        Assert.True(Line(device, "算数プリント") < Line(device, "音楽だより"));

        device.Tap("はな");
        Assert.DoesNotContain("算数プリント", device.Screen);
        Assert.Contains("音楽だより", device.Screen);

        device.Tap("メニュー");
        device.Tap("プリントを削除");
        Flows.OpenPrint(device, "音楽だより");
        device.Tap("選択したプリントを削除");
        device.Tap("削除");

        Assert.Contains("プリント一覧 1枚", device.Screen);
        Assert.DoesNotContain("音楽だより", device.Screen);
    }

    [Fact]
    public void APrintOpensInDetailWithItsChildTagReminderAndMemo()
    {
        using var device = Flows.StartOnPrints();
        Flows.RegisterPrint(device, "算数プリント", "はな", "学校", Reminder);

        Flows.OpenPrint(device, "算数プリント");

        Assert.StartsWith("== PrintItemDetailView", device.Page);
        Assert.Contains("はな", device.Screen);
        Assert.DoesNotContain("たろう", device.Screen);
        Assert.Contains("学校", device.Screen);
        Assert.Contains(Reminder.ToString("yyyy年 MM月 dd日　HH:mm"), device.Screen);
        Assert.Contains("算数プリント", device.Screen);
    }

    [Fact]
    public void ARegisteredPrintIsEdited()
    {
        using var device = Flows.StartOnPrints();
        Flows.RegisterPrint(device, "算数プリント", "はな", "学校");
        Flows.OpenPrint(device, "算数プリント");

        device.Tap("編集");
        device.Tap("たろう");
        device.Tap("提出物");
        device.Type("(editor)", "国語プリント");
        device.Tap("変更を保存する");

        Assert.StartsWith("== PrintItemDetailView", device.Page);
        Assert.Contains("たろう", device.Screen);
        Assert.Contains("提出物", device.Screen);
        Assert.Contains("国語プリント", device.Screen);
        device.Tap("header_back.png");
        Assert.Contains("国語プリント", device.Screen);
        Assert.DoesNotContain("算数プリント", device.Screen);
    }

    [Fact]
    public void APrintIsRefusedWithoutAPhotoAndKeepsTheAlbumsPhotoWithAThumbnail()
    {
        using var device = Flows.StartOnPrints();
        device.Tap("プリントを登録");
        device.Tap("OK");
        device.Type("(editor)", "算数プリント");

        device.Tap("> 登録");
        Assert.StartsWith("== PrintRegistEditView", device.Page);

        Flows.PickPhoto(device);
        device.Tap("> 登録");

        Assert.Contains("プリント一覧 1枚", device.Screen);
        var photos = Directory.GetFiles(Flows.PrintData(device), "*.jp*g", SearchOption.AllDirectories);
        Assert.Contains(photos, p => File.ReadAllBytes(p).SequenceEqual(File.ReadAllBytes(Flows.PrintPhoto)));
        Assert.Contains(photos, p => p.EndsWith("_thumb.jpg") && File.ReadAllBytes(p)[..2].SequenceEqual(new byte[] { 0xFF, 0xD8 }));
        Flows.OpenPrint(device, "算数プリント");
        device.Tap("/Photo/");
        Assert.StartsWith("== PrintImageDetailsView", device.Page);
    }

    [Fact]
    public void TheFirstAlbumPickAsksForThePermissionAndTheReopenedAlbumAddsThePhotoOnce()
    {
        using var device = Flows.StartOnPrints();
        device.Tap("プリントを登録");
        device.Tap("OK");

        device.Tap("アルバムから選ぶ");
        Assert.Contains("[dialog]", device.Screen);
        device.Type("(editor)", "算数プリント");
        device.Tap("> 登録");

        Flows.OpenPrint(device, "算数プリント");
        Assert.Single(device.Screen.Split('\n'), l => l.Contains("/Photo/"));
    }

    [Fact]
    public void PhotosTakenWithTheCameraAreKeptWithThePrintButNotARetakenOne()
    {
        using var device = Flows.StartOnPrints();
        device.Tap("プリントを登録");
        device.Tap("OK");
        device.Tap("撮影する");
        device.Tap("(camera) shutter");
        device.Tap("撮り直す");
        device.Tap("(camera) shutter");
        device.Tap("もう1枚撮影");
        Assert.Contains("2枚目", device.Screen);
        device.Tap("(camera) shutter");
        device.Tap("次へ");
        device.Type("(editor)", "カメラのプリント");

        device.Tap("> 登録");

        Flows.OpenPrint(device, "カメラのプリント");
        Assert.Equal(2, device.Screen.Split('\n').Count(l => l.Contains("/Photo/")));
    }

    [Fact]
    public void SearchByTagAndByMemoFindsThePrint()
    {
        using var device = Flows.StartOnPrints();
        Flows.RegisterPrint(device, "算数プリント", tag: "学校");
        Flows.RegisterPrint(device, "音楽だより", tag: "塾");

        device.Tap("検索");
        device.Tap("学校");
        device.Tap("この条件で検索");
        Assert.Contains("検索結果 1枚", device.Screen);
        Assert.Contains("算数プリント", device.Screen);
        Assert.DoesNotContain("音楽だより", device.Screen);

        device.Tap("検索");
        device.Tap("タイトル･メモで探す");
        device.Type("メモの内容を検索", "音楽");
        Assert.Contains("検索結果 1枚", device.Screen);
        Assert.Contains("音楽だより", device.Screen);
        Assert.DoesNotContain("算数プリント", device.Screen);
    }

    [Fact]
    public void ScrollingShowsThePrintsAndMemoSearchHitsAfterTheFirstFifty()
    {
        using var device = Flows.StartOnPrints();
        Flows.RegisterPrint(device, "1枚目 音楽");
        var file = Directory.GetFiles(Flows.PrintData(device), "print*.json", SearchOption.AllDirectories).Order().Last();
        var info = System.Text.Json.Nodes.JsonNode.Parse(File.ReadAllText(file));
        var prints = info["Prints"].AsArray();
        for (var n = 2; n <= 57; n++)
        {
            var print = prints[0].DeepClone();
            print["Id"] = n;
            print["Text"] = n <= 55 ? $"{n}枚目 音楽" : $"{n}枚目";
            prints.Add(print);
        }
        File.WriteAllText(file, info.ToJsonString());
        int Shown() => Regex.Matches(device.Screen, @"\d+枚目").Select(m => m.Value).Distinct().Count();
        // The list shows its cards after a wait that grows with the prints (10 ms each); "tap 0"
        // taps nothing and prints the screen again.
        void Wait()
        {
            Thread.Sleep(1000);
            device.Send("tap 0");
        }
        device.Tap(1);
        device.Tap(2);
        Wait();
        Assert.Contains("プリント一覧 57枚", device.Screen);
        Assert.Equal(50, Shown());

        device.Send($"scroll {device.Number("print_star_off.png", 50)}");
        Assert.Equal(57, Shown());

        device.Tap("検索");
        device.Tap("タイトル･メモで探す");
        device.Type("メモの内容を検索", "音楽");
        Wait();
        Assert.Contains("検索結果 55枚", device.Screen);
        Assert.Equal(50, Shown());
        device.Send($"scroll {device.Number("print_star_off.png", 50)}");
        Assert.Equal(55, Shown());
    }

    [Fact]
    public void TagsAreRenamedAndDeletedOnThePrintsTooAndNotAddedTwice()
    {
        using var device = Flows.StartOnPrints();
        Flows.RegisterPrint(device, "算数プリント", tag: "学校");
        device.Tap("メニュー");
        device.Tap("よく使うタグ");
        device.Type("タグ名を入力", "園");
        device.Tap("追加");
        Assert.Contains("※既に同じ名前のタグが登録されています。", device.Screen);

        device.Tap("学校");
        device.Send($"type {device.Number("タグ名を入力", 2)} 小学校");
        device.Tap("決定");
        device.Tap("保存");
        Assert.Contains("> 小学校", device.Screen);

        device.Tap("メニュー");
        device.Tap("よく使うタグ");
        device.Tap("タグを削除");
        device.Tap("小学校");
        device.Tap("選択したタグを削除");
        device.Tap("削除");
        Assert.DoesNotContain("小学校", device.Screen);
        device.Tap("header_close.png");

        Assert.Contains("算数プリント", device.Screen);
        Assert.DoesNotContain("学校", device.Screen);
    }

    [Theory]
    [InlineData("OK", "on", "off")]
    [InlineData("許可しない", "off", "on")]
    public void TheFirstAnswerToKeepingPhotosOnTheDeviceIsTheSettingWhichIsKept(string answer, string setting, string changed)
    {
        using var device = Flows.StartOnPrints();
        device.Tap("プリントを登録");
        device.Tap(answer);
        device.Tap("キャンセル", 2);
        device.Tap("はい");

        device.Tap(4);
        device.Tap("プリント管理設定");
        Assert.Contains($"(switch) {setting}", device.Screen);
        device.Tap("(switch)");
        Thread.Sleep(1500);
        device.Tap("header_back.png");
        device.Tap("プリント管理設定");

        Assert.Contains($"(switch) {changed}", device.Screen);
    }

    [Fact]
    public void AReminderNotifiesAtItsTimeUnlessItsPrintIsDeleted()
    {
        using var device = Flows.StartOnPrints();
        var now = DateTime.Now;
        var reminder = now.Date.AddHours(now.Hour).AddMinutes(now.Minute + 2);
        Flows.RegisterPrint(device, "算数プリント", reminder: reminder);
        Flows.RegisterPrint(device, "音楽だより", reminder: reminder);
        device.Tap("メニュー");
        device.Tap("プリントを削除");
        Flows.OpenPrint(device, "音楽だより");
        device.Tap("選択したプリントを削除");
        device.Tap("削除");

        Thread.Sleep(reminder.AddSeconds(5) - DateTime.Now);
        device.Tap("登録日順");

        Assert.Contains("[notification 1] プリント管理: 本日期限の予定があります。", device.Screen);
        Assert.DoesNotContain("[notification 2]", device.Screen);
    }

    [Fact]
    public void AnEditedReminderNotifiesOnceAtItsNewTime()
    {
        using var device = Flows.StartOnPrints();
        var now = DateTime.Now;
        var reminder = now.Date.AddHours(now.Hour).AddMinutes(now.Minute + 2);
        Flows.RegisterPrint(device, "算数プリント", reminder: reminder);
        Flows.OpenPrint(device, "算数プリント");
        device.Tap("編集");
        device.Type("(time)", reminder.AddMinutes(1).ToString("HH:mm"));
        device.Tap("変更を保存する");

        Thread.Sleep(reminder.AddSeconds(5) - DateTime.Now);
        Assert.DoesNotContain("[notification", device.Tap("header_back.png"));
        Thread.Sleep(reminder.AddMinutes(1).AddSeconds(5) - DateTime.Now);
        Assert.Single(device.Tap("登録日順").Split('\n'), l => l.StartsWith("[notification 1]"));
    }

    [Theory]
    [InlineData(1, "前回の保存データから復元しました", true)]
    [InlineData(2, "プリントの読み込みに失敗しました", false)]
    public void ABrokenPrintFileIsRestoredFromTheBackupAndTwoAreAFailure(int broken, string message, bool restored)
    {
        using var device = Flows.StartOnPrints();
        Flows.RegisterPrint(device, "算数プリント");
        Flows.RegisterPrint(device, "音楽だより");
        var files = Directory.GetFiles(Flows.PrintData(device), "print*.json", SearchOption.AllDirectories).Order();
        foreach (var file in files.TakeLast(broken))
        {
            File.WriteAllText(file, "{\"Prints\":[{\"Id\":");
        }

        device.Tap(1);
        device.Tap(2);

        Assert.Contains(message, device.Screen);
        device.Tap(1);
        Assert.Equal(restored, device.Screen.Contains("算数プリント"));
        Assert.DoesNotContain("音楽だより", device.Screen);
    }
}
