using System.Reflection;
using System.Text.RegularExpressions;

namespace ParentsApp.Tests;

/// <summary>
/// Ways into the print tab, whose prints are files on the device.
/// </summary>
public static partial class Flows
{
    /// <summary>
    /// The album's photo (a small PNG): the device's file picker picks the file PARENTSAPP_PHOTO
    /// names.
    /// </summary>
    public static readonly string PrintPhoto = WritePrintPhoto();

    private static string WritePrintPhoto()
    {
        var path = Path.Combine(Path.GetTempPath(), "parentsapp-print-photo.png");
        File.WriteAllBytes(path, Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAACgAAAAeCAIAAADRv8uKAAAAK0lEQVR4nO3NMQ0AAAgDsGmafwHIQgYcTfo3056IWCwWi8VisVgsFov/xgsth36Mmzf4yAAAAABJRU5ErkJggg=="));
        return path;
    }

    /// <summary>
    /// The parent of StartSignedIn with a second child, たろう, who allows notifications on the
    /// start screen (for the reminders), signs in and opens the print tab.
    /// </summary>
    public static Device StartOnPrints()
    {
        Environment.SetEnvironmentVariable("PARENTSAPP_PHOTO", PrintPhoto);
        var device = Device.Start(store =>
        {
            AddParent(store).Children.Add(new ApiServer.Child
            {
                AplChildrenSeqNumber = "2",
                ChildrenSeqNumber = store.NewChildNumber(),
                NickName = "たろう",
                TargetGradeCode = "5",
                StyleCode = "02",
                ProductLineCode = "02"
            });
        });
        device.Tap("OK");
        device.Tap("ログイン");
        device.Type("SignIn_UserIdInput", Phone);
        device.Type("SignIn_PasswordInput", Password);
        device.Tap("SignIn_LoginButton");
        device.Tap(2);
        return device;
    }

    /// <summary>
    /// Registers a print from the print list with the album's photo, the child, tag and reminder
    /// when given, and its title and memo; the device is back on the list. The first time, photos
    /// are kept on the device.
    /// </summary>
    public static void RegisterPrint(Device device, string text, string child = null, string tag = null, DateTime? reminder = null)
    {
        device.Tap("プリントを登録");
        if (device.Page.StartsWith("== alert"))
        {
            device.Tap("OK");
        }
        PickPhoto(device);
        if (child != null)
        {
            device.Tap(child);
        }
        if (tag != null)
        {
            device.Tap(tag);
        }
        if (reminder is { } time)
        {
            device.Tap("(switch)", 2);
            device.Type("(date)", time.ToString("yyyy-MM-dd"));
            device.Type("(time)", time.ToString("HH:mm"));
        }
        device.Type("(editor)", text);
        device.Tap("> 登録");
    }

    /// <summary>
    /// Picks the album's photo; the first pick asks for the storage permission, and the album
    /// opens again once the user has allowed it.
    /// </summary>
    public static void PickPhoto(Device device)
    {
        device.Tap("アルバムから選ぶ");
    }

    /// <summary>
    /// Taps the card of the listed print whose title and memo start with the text.
    /// </summary>
    public static void OpenPrint(Device device, string text)
    {
        var lines = device.Screen.Split('\n');
        var card = lines.Take(Array.FindIndex(lines, l => l.Trim().StartsWith(text)))
            .Last(l => Regex.IsMatch(l, @"\[\d+\] > ") && !l.EndsWith(".png"));
        device.Tap(int.Parse(Regex.Match(card, @"\[(\d+)\]").Groups[1].Value));
    }

    /// <summary>
    /// The print data on the device (files/PrintData in its data folder).
    /// </summary>
    public static string PrintData(Device device)
    {
        var dataDir = (string)typeof(Device).GetField("dataDir", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(device);
        return Path.Combine(dataDir, "files", "PrintData");
    }
}
