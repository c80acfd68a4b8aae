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
}
