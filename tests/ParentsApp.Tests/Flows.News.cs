using System.Text.RegularExpressions;

namespace ParentsApp.Tests;

public static partial class Flows
{
    /// <summary>
    /// A guest with one child (小学3年生, not taking a course) through the start screen's
    /// questionnaire; the device is left on the home tab.
    /// </summary>
    public static Device StartAsGuestWithThirdGrader()
    {
        var device = Device.Start();
        device.Tap("はじめる");
        device.Tap("小学生");
        device.Tap("小学3年生");
        device.Tap("受講していない");
        device.Tap("利用規約に同意する");
        device.Tap("ChildEnqueteConfirm_StartButton");
        return device;
    }

    /// <summary>
    /// Taps the bottom tab with the title (the tabs stand on one line, each with its number).
    /// </summary>
    public static string TapTab(this Device device, string title)
    {
        return device.Tap(int.Parse(Regex.Match(device.Screen, $@"\[(\d+)\] {title}").Groups[1].Value));
    }

    /// <summary>
    /// Taps the list item whose texts hold the text (an item's number stands on the line above its
    /// texts).
    /// </summary>
    public static string TapListItem(this Device device, string text)
    {
        var lines = device.Screen.Split('\n');
        var item = lines.Take(Array.FindIndex(lines, l => l.Contains(text))).Last(l => l.Contains("- item"));
        return device.Tap(int.Parse(Regex.Match(item, @"\[(\d+)\]").Groups[1].Value));
    }
}
