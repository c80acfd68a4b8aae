using System.Reflection;
using System.Text.Json;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Networking;
using Microsoft.Maui.Storage;

namespace ParentsApp.Host;

/// <summary>
/// The device services that plain net10.0 MAUI leaves unimplemented, as Android provides them:
/// preferences and secure storage in files under the device's data folder, app and device
/// information, a connected network, a browser and launcher that start Android's view intent for a
/// link, a share sheet that prints what it would share, and a file picker that picks the file named
/// by PARENTSAPP_PHOTO.
/// </summary>
public static class Essentials
{
    public static void Install(string dataDir, Action<string> print)
    {
        Set(typeof(Preferences), "SetDefault", new FilePreferences(Path.Combine(dataDir, "preferences.json")));
        Set(typeof(SecureStorage), "SetDefault", new FileSecureStorage(Path.Combine(dataDir, "secure.json")));
        var fileSystem = new DeviceFileSystem(dataDir);
        Set(typeof(FileSystem), "SetCurrent", fileSystem);
        // Android's documents folder (SpecialFolder.MyDocuments) is the app's files folder.
        Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", fileSystem.AppDataDirectory);
        Set(typeof(AppInfo), "SetCurrent", new DeviceAppInfo());
        Set(typeof(DeviceInfo), "SetCurrent", new AndroidDeviceInfo());
        Set(typeof(DeviceDisplay), "SetCurrent", new PhoneDisplay());
        Set(typeof(Connectivity), "SetCurrent", new Online());
        Set(typeof(Browser), "SetDefault", new ViewIntentBrowser());
        Set(typeof(Launcher), "SetDefault", new ViewIntentLauncher(print));
        Set(typeof(Share), "SetDefault", new PrintingShare(print));
        Set(typeof(Clipboard), "SetDefault", new MemoryClipboard());
        Set(typeof(FilePicker), "SetDefault", new NamedFilePicker());
    }

    private static void Set(Type type, string method, object implementation)
    {
        type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static)!.Invoke(null, [implementation]);
    }

    private class FilePreferences(string path) : IPreferences
    {
        private readonly Dictionary<string, JsonElement> values = File.Exists(path)
            ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path))
            : new();

        private static string Key(string key, string sharedName) => sharedName == null ? key : sharedName + "/" + key;

        public bool ContainsKey(string key, string sharedName = null)
        {
            lock (values) { return values.ContainsKey(Key(key, sharedName)); }
        }

        public void Remove(string key, string sharedName = null)
        {
            lock (values) { values.Remove(Key(key, sharedName)); Save(); }
        }

        public void Clear(string sharedName = null)
        {
            lock (values)
            {
                foreach (var key in values.Keys.Where(k => sharedName == null ? !k.Contains('/') : k.StartsWith(sharedName + "/")).ToList())
                {
                    values.Remove(key);
                }
                Save();
            }
        }

        public void Set<T>(string key, T value, string sharedName = null)
        {
            lock (values)
            {
                if (value == null) { values.Remove(Key(key, sharedName)); }
                else { values[Key(key, sharedName)] = JsonSerializer.SerializeToElement(value); }
                Save();
            }
        }

        public T Get<T>(string key, T defaultValue, string sharedName = null)
        {
            lock (values)
            {
                return values.TryGetValue(Key(key, sharedName), out var value) ? value.Deserialize<T>() : defaultValue;
            }
        }

        private void Save() => File.WriteAllText(path, JsonSerializer.Serialize(values));
    }

    private class FileSecureStorage(string path) : ISecureStorage
    {
        private readonly FilePreferences store = new(path);

        public Task<string> GetAsync(string key) => Task.FromResult(store.Get<string>(key, null));
        public Task SetAsync(string key, string value) { store.Set(key, value); return Task.CompletedTask; }
        public bool Remove(string key) { var had = store.ContainsKey(key); store.Remove(key); return had; }
        public void RemoveAll() => store.Clear();
    }

    private class DeviceFileSystem : IFileSystem
    {
        public DeviceFileSystem(string dataDir)
        {
            AppDataDirectory = Directory.CreateDirectory(Path.Combine(dataDir, "files")).FullName;
            CacheDirectory = Directory.CreateDirectory(Path.Combine(dataDir, "cache")).FullName;
        }

        public string CacheDirectory { get; }
        public string AppDataDirectory { get; }
        public Task<Stream> OpenAppPackageFileAsync(string filename) => throw new FileNotFoundException(filename);
        public Task<bool> AppPackageFileExistsAsync(string filename) => Task.FromResult(false);
    }

    private class DeviceAppInfo : IAppInfo
    {
        private static readonly Version AppVersion = typeof(ParentsApp.App).Assembly.GetName().Version;

        public string PackageName => "com.example.parentsapp";
        public string Name => "ParentsApp";
        public string VersionString => AppVersion.ToString(3);
        public Version Version => AppVersion;
        public string BuildString => AppVersion.Revision.ToString();
        public void ShowSettingsUI() { }
        public AppTheme RequestedTheme => AppTheme.Light;
        public AppPackagingModel PackagingModel => AppPackagingModel.Packaged;
        public LayoutDirection RequestedLayoutDirection => LayoutDirection.LeftToRight;
    }

    private class AndroidDeviceInfo : IDeviceInfo
    {
        public string Model => "host";
        public string Manufacturer => "host";
        public string Name => "host";
        public string VersionString => "14";
        public Version Version => new(14, 0);
        public DevicePlatform Platform => DevicePlatform.Android;
        public DeviceIdiom Idiom => DeviceIdiom.Phone;
        public DeviceType DeviceType => DeviceType.Virtual;
    }

    private class PhoneDisplay : IDeviceDisplay
    {
        public bool KeepScreenOn { get; set; }
        public DisplayInfo MainDisplayInfo => new(1080, 2340, 2.75, DisplayOrientation.Portrait, DisplayRotation.Rotation0);
        public event EventHandler<DisplayInfoChangedEventArgs> MainDisplayInfoChanged { add { } remove { } }
    }

    private class Online : IConnectivity
    {
        public IEnumerable<ConnectionProfile> ConnectionProfiles => [ConnectionProfile.WiFi];
        public NetworkAccess NetworkAccess => NetworkAccess.Internet;
        public event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged { add { } remove { } }
    }

    /// <summary>
    /// As MAUI's Android browser and launcher open a link: Android's view intent for it, in a new
    /// task; the device's browser (or the app whose link it is) takes it.
    /// </summary>
    private static Task<bool> StartViewIntent(Uri uri)
    {
        var intent = new Android.Content.Intent(Android.Content.Intent.ActionView, Android.Net.Uri.Parse(uri.AbsoluteUri));
        Android.App.Application.Context.StartActivity(intent.SetFlags(Android.Content.ActivityFlags.NewTask));
        return Task.FromResult(true);
    }

    private class ViewIntentBrowser : IBrowser
    {
        public Task<bool> OpenAsync(Uri uri, BrowserLaunchOptions options) => StartViewIntent(uri);
    }

    private class ViewIntentLauncher(Action<string> print) : ILauncher
    {
        public Task<bool> CanOpenAsync(Uri uri) => Task.FromResult(true);
        public Task<bool> OpenAsync(Uri uri) => StartViewIntent(uri);
        public Task<bool> OpenAsync(OpenFileRequest request) { print($"[launch] {request.File?.FullPath}"); return Task.FromResult(true); }
        public Task<bool> TryOpenAsync(Uri uri) => OpenAsync(uri);
    }

    private class PrintingShare(Action<string> print) : IShare
    {
        public Task RequestAsync(ShareTextRequest request) { print($"[share] {request.Uri ?? request.Text}"); return Task.CompletedTask; }
        public Task RequestAsync(ShareFileRequest request) { print($"[share] {request.File?.FullPath}"); return Task.CompletedTask; }
        public Task RequestAsync(ShareMultipleFilesRequest request) { print($"[share] {request.Files?.Count} files"); return Task.CompletedTask; }
    }

    private class MemoryClipboard : IClipboard
    {
        private string text;

        public bool HasText => !string.IsNullOrEmpty(text);
        public Task SetTextAsync(string value) { text = value; ClipboardContentChanged?.Invoke(this, EventArgs.Empty); return Task.CompletedTask; }
        public Task<string> GetTextAsync() => Task.FromResult(text);
        public event EventHandler<EventArgs> ClipboardContentChanged;
    }

    /// <summary>
    /// The system's file picker: the user picks the file that the environment variable
    /// PARENTSAPP_PHOTO names, or backs out of the picker when it is not set.
    /// </summary>
    private class NamedFilePicker : IFilePicker
    {
        private static FileResult Picked()
        {
            var path = Environment.GetEnvironmentVariable("PARENTSAPP_PHOTO");
            return string.IsNullOrEmpty(path) ? null : new FileResult(path);
        }

        public Task<FileResult> PickAsync(PickOptions options = null) => Task.FromResult(Picked());

        public Task<IEnumerable<FileResult>> PickMultipleAsync(PickOptions options = null) =>
            Task.FromResult<IEnumerable<FileResult>>(Picked() is { } file ? [file] : []);
    }
}
