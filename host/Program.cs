using ParentsApp.Host;

// The start: dotnet run --project host [--server http://127.0.0.1:5080] [--data <device data folder>]
// [--install-link <the link the app was installed from>]
// Start the stub server first (README). Then the page on top is printed after each change, and
// lines are read from standard input: tap N, type N text, scroll N (the list down to item N), back,
// quit; push {extras} (a push notification tapped), open URL (a link opened from another app),
// notify N (notification N tapped), launch (the app's icon tapped).
var server = Option("--server") ?? "http://127.0.0.1:5080";
var data = Option("--data") ?? Path.Combine(Path.GetTempPath(), "parentsapp-device");
Com.Appsflyer.AppsFlyerSdk.InstallLink = Option("--install-link");

var host = AppHost.Start(data, server);
Console.WriteLine(host.Render());
Console.WriteLine(">");
string line;
while ((line = Console.ReadLine()) != null)
{
    var parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
    if (parts.Length == 0)
    {
        continue;
    }
    switch (parts[0])
    {
        case "quit":
            return;
        case "tap" when parts.Length >= 2 && int.TryParse(parts[1], out var tap):
            host.Tap(tap);
            break;
        case "type" when parts.Length >= 2 && int.TryParse(parts[1], out var field):
            host.Type(field, parts.Length == 3 ? parts[2] : string.Empty);
            break;
        case "scroll" when parts.Length >= 2 && int.TryParse(parts[1], out var row):
            host.Scroll(row);
            break;
        case "back":
            host.Back();
            break;
        case "push" when parts.Length >= 2:
            host.Push(line.Trim()[4..]);
            break;
        case "open" when parts.Length >= 2:
            host.Open(parts[1]);
            break;
        case "notify" when parts.Length >= 2 && int.TryParse(parts[1], out var notification):
            host.Notify(notification);
            break;
        case "launch":
            host.TapAppIcon();
            break;
        default:
            Console.WriteLine("commands: tap N | type N text | scroll N | back | push {extras} | open URL | notify N | launch | quit");
            Console.WriteLine(">");
            continue;
    }
    Console.WriteLine(host.Render());
    Console.WriteLine(">");
}

string Option(string name)
{
    var index = Array.IndexOf(args, name);
    return index >= 0 && index + 1 < args.Length ? args[index + 1] : null;
}
