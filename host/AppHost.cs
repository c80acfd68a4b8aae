using System.Diagnostics;
using System.Reflection;
using System.Text.Json.Nodes;
using Android.Runtime;
using Microsoft.Maui.Animations;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Dispatching;
using ParentsApp.Models.Configs;

namespace ParentsApp.Host;

/// <summary>
/// Does Android's part for the app: the main thread and dispatcher, the device services, creating
/// MainApplication (which registers the Droid services and builds the MauiApp), the app's window
/// (created; the activity that shows it drives the rest of its lifecycle). Then it is the device's
/// screen: Render prints the page on top, Tap/Type/Back act on it.
/// </summary>
public sealed class AppHost
{
    /// <summary>
    /// The address the app's config names for its servers; the host points it at ServerUrl.
    /// </summary>
    private const string ConfiguredServer = "http://localhost:5080";

    private readonly List<string> messages = new();
    private int httpInFlight;
    private Screen screen;
    private Window window;

    private AppHost(string dataDir, string serverUrl)
    {
        DataDir = dataDir;
        ServerUrl = serverUrl.TrimEnd('/');
        Ui = new UiThread();
    }

    public UiThread Ui { get; }

    public string DataDir { get; }

    public string ServerUrl { get; }

    /// <summary>
    /// Lines the device showed outside the page (browser, toasts) since the last Render.
    /// </summary>
    public IReadOnlyList<string> Messages => messages;

    public static AppHost Start(string dataDir, string serverUrl)
    {
        Directory.CreateDirectory(dataDir);
        var host = new AppHost(dataDir, serverUrl);
        host.Launch();
        return host;
    }

    public void Print(string line)
    {
        lock (messages)
        {
            messages.Add(line);
        }
    }

    private void Launch()
    {
        if (Environment.GetEnvironmentVariable("PARENTSAPP_TRACE") == "1")
        {
            AppDomain.CurrentDomain.FirstChanceException += (s, e) => Console.Error.WriteLine($"[trace] {e.Exception.GetType().Name}: {e.Exception.Message}\n{e.Exception.StackTrace}");
        }
        DispatcherProvider.SetCurrent(Ui);
        Essentials.Install(DataDir, Print);
        CountHttpRequests();

        Ui.Invoke(() =>
        {
            PointConfigAtServer(App.AppConfigs);

            // Android creates the application object and calls its OnCreate, which registers the
            // Droid services and builds the MauiApp.
            var android = new MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
            android.OnCreate();
            var services = MauiApplication.Current.Services;

            var app = MauiApplication.Current.Application;
            GiveAnimations((Application)app, services);
            window = (Window)app.CreateWindow(new ActivationState(new MauiContext(services)));
            screen = new Screen(window);
            ((Application)app).DescendantAdded += (s, e) =>
            {
                Screen.EnablePlatform(e.Element);
                FinishScrollRequests(e.Element);
                Carousels.Follow(e.Element);
            };
            ShowAlertsOnScreen();

            ((IWindow)window).Created();

            // Then Android's launcher starts the app's launcher activity (MainActivity): created,
            // started and resumed, which activates the window.
            StartActivity(IconIntent());
        });
        WaitIdle();
    }

    /// <summary>
    /// The user taps the app's icon in the launcher: the launcher starts the launcher activity; a
    /// task of the app in the background comes to the front and resumes.
    /// </summary>
    public void TapAppIcon()
    {
        Ui.Invoke(() => StartActivity(IconIntent()));
        WaitIdle();
    }

    /// <summary>
    /// The user taps a push notification: as for a notification Firebase shows, Android starts the
    /// launcher activity with the payload's data as the intent's extras (a JSON object: a number
    /// is an int extra, an object is handed on as its JSON text).
    /// </summary>
    public void Push(string json)
    {
        var intent = LauncherIntent();
        foreach (var (key, value) in JsonNode.Parse(json).AsObject())
        {
            if (value is JsonValue number && number.TryGetValue<int>(out var n))
            {
                intent.PutExtra(key, n);
            }
            else
            {
                intent.PutExtra(key, value is JsonValue text && text.TryGetValue<string>(out var s) ? s : value?.ToJsonString());
            }
        }
        Ui.Invoke(() => StartActivity(intent));
        WaitIdle(LinkQuietMilliseconds);
    }

    /// <summary>
    /// The user opens a link from another app: Android starts the activity whose intent filter
    /// takes it, else the browser.
    /// </summary>
    public void Open(string url)
    {
        var intent = new Android.Content.Intent(Android.Content.Intent.ActionView, Android.Net.Uri.Parse(url)).AddCategory(Android.Content.Intent.CategoryBrowsable);
        Ui.Invoke(() => StartActivity(intent));
        WaitIdle(LinkQuietMilliseconds);
    }

    /// <summary>
    /// The user taps notification N ([notification N] lines) in the notification shade: its
    /// content intent is sent.
    /// </summary>
    public void Notify(int id)
    {
        var shown = Android.App.NotificationManager.FromContext(Android.App.Application.Context).GetActiveNotifications().FirstOrDefault(n => n.Id == id);
        if (shown?.Notification.ContentIntent == null)
        {
            Print($"[notification {id}] none");
            return;
        }
        Ui.Invoke(() => shown.Notification.ContentIntent.Send());
        WaitIdle(LinkQuietMilliseconds);
    }

    /// <summary>
    /// A link or a notification is handled behind a loading popup that stays at least a second:
    /// the app has settled when nothing ran for longer than that.
    /// </summary>
    private const int LinkQuietMilliseconds = 1500;

    private static Android.Content.Intent LauncherIntent() =>
        new Android.Content.Intent(Android.Content.Intent.ActionMain).AddCategory(Android.Content.Intent.CategoryLauncher);

    /// <summary>
    /// What the launcher sends for the app's icon: the launcher intent in a new task.
    /// </summary>
    private static Android.Content.Intent IconIntent() => LauncherIntent().SetFlags(Android.Content.ActivityFlags.NewTask);

    private static void StartActivity(Android.Content.Intent intent) => Android.App.Application.Context.StartActivity(intent);
    /// The app's animations (TranslateTo, FadeTo...) find their animation manager through the
    /// handler of an element or of its ancestors: the application gets a handler whose context has
    /// one, ticking on the main thread.
    /// </summary>
    private void GiveAnimations(Application app, IServiceProvider services)
    {
        var handler = new ApplicationElementHandler();
        handler.SetMauiContext(new MauiContext(new AnimationServices(services, new AnimationManager(new MainThreadTicker(Ui)))));
        ((IElement)app).Handler = handler;
    }

    private sealed class ApplicationElementHandler() : ElementHandler<IApplication, object>(new PropertyMapper<IApplication>())
    {
        protected override object CreatePlatformElement() => new object();
    }

    private sealed class AnimationServices(IServiceProvider services, IAnimationManager animations) : IServiceProvider
    {
        public object GetService(Type serviceType) => serviceType == typeof(IAnimationManager) ? animations : services.GetService(serviceType);
    }

    /// <summary>
    /// The display's frame clock: fires on the main thread while animations run.
    /// </summary>
    private sealed class MainThreadTicker(IDispatcher dispatcher) : ITicker
    {
        private IDispatcherTimer timer;

        public bool IsRunning => timer?.IsRunning == true;
        public bool SystemEnabled => true;
        public int MaxFps { get; set; } = 60;
        public Action Fire { get; set; }

        public void Start()
        {
            if (timer == null)
            {
                timer = dispatcher.CreateTimer();
                timer.Tick += (s, e) => Fire?.Invoke();
            }
            timer.Interval = TimeSpan.FromMilliseconds(1000.0 / MaxFps);
            timer.Start();
        }

        public void Stop() => timer?.Stop();
    }

    /// <summary>
    /// A scroll view's ScrollToAsync waits until the platform view has scrolled; nothing is laid
    /// out here to scroll, so each request finishes at once where the view is.
    /// </summary>
    private static void FinishScrollRequests(Element element)
    {
        if (element is IScrollViewController scroll)
        {
            scroll.ScrollToRequested += (s, e) => scroll.SendScrollFinished();
        }
    }

    /// <summary>
    /// The page on top, printed as the device shows it.
    /// </summary>
    public string Render()
    {
        WaitIdle();
        Ui.Invoke(screen.EnablePlatformForAllPages);
        WaitIdle();
        string page = Ui.Invoke(() => Task.FromResult(screen.Render()));
        lock (messages)
        {
            var text = string.Concat(messages.Select(m => m + "\n")) + page;
            messages.Clear();
            return text;
        }
    }

    /// <summary>
    /// The user scrolls the list that holds item N down until the item is in view: the rows come
    /// into view one after another, about twenty a second, as a swipe brings them.
    /// </summary>
    public void Scroll(int number)
    {
        while (Ui.Invoke(() => Task.FromResult(screen.ScrollToward(number))))
        {
            Thread.Sleep(50);
        }
        WaitIdle();
    }

    public Page TopPage => Ui.Invoke(() => Task.FromResult(screen.TopPage));

    public void Tap(int number) => Do(() => screen.Tap(number));

    public void Type(int number, string text) => Do(() => screen.Type(number, text));

    public void Back() => Do(() => screen.Back());

    /// <summary>
    /// Runs an action on the main thread, as the app's own code would run there, and waits until
    /// the app has settled.
    /// </summary>
    public void Run(Func<Task> action)
    {
        Ui.Invoke(action);
        WaitIdle();
    }

    private void Do(Func<string> action)
    {
        var result = Ui.Invoke(() => Task.FromResult(action()));
        if (result != null)
        {
            Print(result);
        }
        WaitIdle();
    }

    /// <summary>
    /// Waits until the main thread has had nothing to do and no HTTP request was out for a while.
    /// </summary>
    public void WaitIdle(int quietMilliseconds = 250, int timeoutMilliseconds = 20000)
    {
        var deadline = DateTime.UtcNow.AddMilliseconds(timeoutMilliseconds);
        while (DateTime.UtcNow < deadline)
        {
            if (Ui.IsIdle && Volatile.Read(ref httpInFlight) == 0 && DateTime.UtcNow - Ui.LastActivity > TimeSpan.FromMilliseconds(quietMilliseconds))
            {
                return;
            }
            Thread.Sleep(20);
        }
    }

    private void PointConfigAtServer(AppConfigModel config)
    {
        var server = new Uri(ServerUrl);
        foreach (var property in typeof(AppConfigModel).GetProperties().Where(p => p.PropertyType == typeof(string) && p.CanWrite))
        {
            var value = (string)property.GetValue(config);
            if (value == null)
            {
                continue;
            }
            value = value.Replace(ConfiguredServer, ServerUrl);
            if (value == new Uri(ConfiguredServer).Authority)
            {
                value = server.Authority;
            }
            property.SetValue(config, value);
        }
    }

    private void CountHttpRequests()
    {
        DiagnosticListener.AllListeners.Subscribe(new Observer<DiagnosticListener>(listener =>
        {
            if (listener.Name == "HttpHandlerDiagnosticListener")
            {
                listener.Subscribe(new Observer<KeyValuePair<string, object>>(e =>
                {
                    if (e.Key.EndsWith(".Start"))
                    {
                        Interlocked.Increment(ref httpInFlight);
                    }
                    else if (e.Key.EndsWith(".Stop"))
                    {
                        Interlocked.Decrement(ref httpInFlight);
                    }
                }));
            }
        }));
    }

    /// <summary>
    /// The window's alerts and action sheets go to the screen, which shows them until answered: the
    /// window's alert manager (an internal MAUI interface) is replaced by one that hands each
    /// request to the screen.
    /// </summary>
    private void ShowAlertsOnScreen()
    {
        var property = typeof(Window).GetProperty("AlertManager", BindingFlags.NonPublic | BindingFlags.Instance)!;
        var manager = DispatchProxy.Create(property.PropertyType, typeof(AlertManagerProxy));
        ((AlertManagerProxy)manager).Host = this;
        property.SetValue(window, manager);
    }

    /// <summary>
    /// Answers the window's alert requests (RequestAlert, RequestActionSheet) through the screen.
    /// </summary>
    public class AlertManagerProxy : DispatchProxy
    {
        internal AppHost Host { get; set; }

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            switch (args?.ElementAtOrDefault(1))
            {
                case AlertArguments alert:
                    Host.ShowAlert((Page)args[0], alert).ContinueWith(t => alert.SetResult(t.Result));
                    break;
                case ActionSheetArguments sheet:
                    Host.ShowActionSheet((Page)args[0], sheet).ContinueWith(t => sheet.SetResult(t.Result));
                    break;
            }
            return null;
        }
    }

    internal Task<bool> ShowAlert(Page page, AlertArguments arguments)
    {
        var result = new TaskCompletionSource<bool>();
        var choices = new List<(string, object)>();
        if (arguments.Accept != null)
        {
            choices.Add((arguments.Accept, true));
        }
        if (arguments.Cancel != null)
        {
            choices.Add((arguments.Cancel, false));
        }
        screen.Pending = new Dialog
        {
            Kind = "alert",
            Title = arguments.Title,
            Message = arguments.Message,
            Choices = choices,
            CancelResult = false,
            Complete = r => result.SetResult((bool)r)
        };
        return result.Task;
    }

    internal Task<string> ShowActionSheet(Page page, ActionSheetArguments arguments)
    {
        var result = new TaskCompletionSource<string>();
        var choices = (arguments.Buttons ?? []).Select(b => (b, (object)b)).ToList();
        if (arguments.Destruction != null)
        {
            choices.Add((arguments.Destruction, arguments.Destruction));
        }
        if (arguments.Cancel != null)
        {
            choices.Add((arguments.Cancel, arguments.Cancel));
        }
        screen.Pending = new Dialog
        {
            Kind = "action sheet",
            Title = arguments.Title,
            Choices = choices,
            CancelResult = arguments.Cancel,
            Complete = r => result.SetResult((string)r)
        };
        return result.Task;
    }

    private sealed class Observer<T>(Action<T> next) : IObserver<T>
    {
        public void OnCompleted() { }
        public void OnError(Exception error) { }
        public void OnNext(T value) => next(value);
    }
}
