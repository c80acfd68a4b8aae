using System.Text.RegularExpressions;

namespace ParentsApp.Tests;

public static partial class Flows
{
    /// <summary>
    /// The signed-in parent of StartSignedIn on the account tab (マイページ, the fourth tab).
    /// </summary>
    public static Device StartOnAccountMenu(Action<ApiServer.Store> setup = null)
    {
        var device = StartSignedIn(setup);
        device.Tap(4);
        return device;
    }

    /// <summary>
    /// Types the values into the screen's entries, in their order on the screen.
    /// </summary>
    public static void TypeEntries(Device device, params string[] values)
    {
        var entries = device.Screen.Split('\n').Where(l => l.Contains("(entry")).Select(l => Regex.Match(l, @"\[(\d+)\]").Groups[1].Value).ToList();
        for (var i = 0; i < values.Length; i++)
        {
            device.Send($"type {entries[i]} {values[i]}");
        }
    }

    /// <summary>
    /// A guest opens the account tab (マイページ), whose first visit opens its tutorial; back
    /// closes it.
    /// </summary>
    public static void OpenAccountTabAsGuest(Device device)
    {
        device.Tap(4);
        WaitFor(device, "MyPageTutorialView1");
        device.Back();
    }

    /// <summary>
    /// Looks at the screen again until the page is on top (a page the app opens after a delay of
    /// its own), for at most ten seconds; "tap 0" taps nothing and prints the screen again.
    /// </summary>
    public static void WaitFor(Device device, string page)
    {
        for (var i = 0; i < 40 && !device.Page.StartsWith("== " + page); i++)
        {
            Thread.Sleep(250);
            device.Send("tap 0");
        }
    }
}
