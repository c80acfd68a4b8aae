using System.Text.RegularExpressions;

namespace ParentsApp.Tests;

/// <summary>
/// Ways to the home dashboard and about it.
/// </summary>
public static partial class Flows
{
    /// <summary>
    /// A guest who answers the start screen's questionnaire (school stage, then grade, not taking
    /// a course) and agrees to the terms; the device is left on the home tab (options: the host's).
    /// </summary>
    public static Device StartGuest(string stage, string grade, Action<ApiServer.Store> setup = null, string options = null)
    {
        var device = Device.Start(setup, options);
        device.Tap("はじめる");
        device.Tap(stage);
        device.Tap(grade);
        device.Tap("受講していない");
        device.Tap("利用規約に同意する");
        device.Tap("ChildEnqueteConfirm_StartButton");
        return device;
    }

    /// <summary>
    /// The signed-in parent's first child (はな, 小学3年生) linked as the member 1000000001
    /// (password member01 in members.json).
    /// </summary>
    public static void LinkFirstChild(ApiServer.Store store)
    {
        var child = store.AccountByPhone(Phone).Children[0];
        child.RegistrationKubun = "3";
        child.CustomerNumber = "1000000001";
    }

    /// <summary>
    /// Taps the item that shows the text: the nearest numbered line at or above the text's line
    /// (a list item or tappable area shows its texts on the lines below its number).
    /// </summary>
    public static string TapItem(this Device device, string text)
    {
        var lines = device.Screen.Split('\n');
        for (var i = Array.FindIndex(lines, l => l.Contains(text)); i >= 0; i--)
        {
            var number = Regex.Match(lines[i], @"^\s*\[(\d+)\]");
            if (number.Success)
            {
                return device.Tap(int.Parse(number.Groups[1].Value));
            }
        }
        throw new InvalidOperationException($"No item shows \"{text}\":\n{device.Screen}\n{device.Errors}");
    }
}
