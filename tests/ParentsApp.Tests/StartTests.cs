using System.Text.Json.Nodes;

namespace ParentsApp.Tests;

/// <summary>
/// The maintenance notice, the forced and optional update notices, and the start
/// screen.
/// </summary>
public class StartTests
{
    [Fact]
    public void NewUserSeesTheStartScreenAndStartsTheQuestionnaireWithANewGuestNumber()
    {
        using var device = Device.Start();
        Assert.StartsWith("== StartUpView", device.Page);

        device.Tap("はじめる");

        Assert.StartsWith("== ChildEnquete1View", device.Page);
        Assert.Single(device.Store.Guests);
    }

    [Fact]
    public void TheBackKeyLeavesTheMaintenanceScreenClosesAModalAndReturnsFromTheStoreToTheForcedUpdate()
    {
        using var device = Device.Start(store =>
        {
            var maintenance = store.Version["maintenance"];
            maintenance["is_display"] = "1";
            maintenance["maintenance_start_date_and_time"] = "2026/12/13 01:00";
            maintenance["maintenance_end_date_and_time"] = "2026/12/13 05:00";
            maintenance["display_start_date_and_time"] = DateTime.Now.AddHours(-1).ToString("yyyy/MM/dd HH:mm");
            maintenance["display_end_date_and_time"] = DateTime.Now.AddHours(1).ToString("yyyy/MM/dd HH:mm");
        });

        Assert.StartsWith("== MaintenanceView", device.Page);
        Assert.Contains("2026/12/13 01:00 ~ 2026/12/13 05:00", device.Screen);

        device.Back();
        Assert.StartsWith("== (the app is in the background)", device.Page);
        device.Send("launch");
        Assert.StartsWith("== MaintenanceView", device.Page);

        device.Store.Version["maintenance"]["is_display"] = "0";
        device.Back();
        device.Send("launch");
        Flows.WaitFor(device, "StartUpView");
        device.Tap("ログイン");
        device.Tap("パスワードを忘れたかた");
        Assert.StartsWith("== PasswordRemindView", device.Page);
        device.Back();
        Assert.StartsWith("== SignInView", device.Page);

        device.Store.Version["android"]["force_update_ver"] = "99.0.0";
        device.Back();
        device.Send("launch");
        device.Tap("今すぐアップデート");
        Assert.Contains("[browser] http://localhost:5080/pages/store.html", device.Screen);
        device.Back();
        Assert.StartsWith("== alert: 更新のお知らせ", device.Page);
    }

    [Fact]
    public void AMaintenanceWindowThatHasEndedIsNotShown()
    {
        using var device = Device.Start(store =>
        {
            var maintenance = store.Version["maintenance"];
            maintenance["is_display"] = "1";
            maintenance["display_start_date_and_time"] = DateTime.Now.AddHours(-2).ToString("yyyy/MM/dd HH:mm");
            maintenance["display_end_date_and_time"] = DateTime.Now.AddHours(-1).ToString("yyyy/MM/dd HH:mm");
        });

        Assert.StartsWith("== StartUpView", device.Page);
    }

    [Fact]
    public void AForcedUpdateAboveTheAppsVersionOnlyLeadsToTheStore()
    {
        using var device = Device.Start(store => store.Version["android"]["force_update_ver"] = "99.0.0");

        Assert.StartsWith("== alert", device.Page);

        device.Tap(1);

        Assert.Contains("[browser] http://localhost:5080/pages/store.html", device.Screen);
    }

    [Fact]
    public void AnOptionalUpdateCanBeDeclined()
    {
        using var device = Device.Start(store => store.Version["android"]["notification_ver"] = "99.0.0");
        Assert.StartsWith("== alert", device.Page);

        device.Tap(2);

        Assert.StartsWith("== StartUpView", device.Page);
        Assert.DoesNotContain("[browser]", device.Screen);
    }
}
