/*
 * Turns link taps in a WebView into pages opened through the navigation service. Every navigation
 * is cancelled and its URL passed on, as a modal when IsModal is set, except URLs containing
 * /term.html or /license.html, which load in place. Separately, one string callback can be
 * registered, run on the main thread by InvokeAction and cleared by Cleanup.
 */
using ParentsApp.Services.Navigation;
using ParentsApp.ViewModels.Base;
using ParentsApp.Models;

namespace ParentsApp.Controls;

public class HybridWebView : WebView
{
    public static readonly BindableProperty UriProperty = BindableProperty.Create(
        nameof(Uri),
        typeof(string),
        typeof(HybridWebView));

    public static readonly BindableProperty IsModalProperty = BindableProperty.Create(
        nameof(IsModal),
        typeof(bool),
        typeof(HybridWebView),false);

    private readonly INavigationService navigationService;
    private Action<string> action;
    private string lastAccessedUrl;

    public HybridWebView()
    {
        Navigating += OnNavigating;
        navigationService = ViewModelLocator.Resolve<INavigationService>();
    }

    public string? Uri
    {
        get => (string?)GetValue(UriProperty);
        set => SetValue(UriProperty, value);
    }

    public bool IsModal
    {
        get => (bool)GetValue(IsModalProperty);
        set => SetValue(IsModalProperty, value);
    }

    public void RegisterAction(Action<string> callback)
    {
        action = callback;
    }

    public void Cleanup()
    {
        action = null;
    }

    public void InvokeAction(string? data)
    {
        if (action is null || data is null)
            return;

        // action is read again inside the lambda, so a Cleanup before the dispatch runs makes it a
        // no-op.
        MainThread.BeginInvokeOnMainThread(() => action?.Invoke(data));
    }

    private void OnNavigating(object sender, WebNavigatingEventArgs e)
    {
        // IndexOf > 0 needs the path after the first character, which a full URL with a scheme
        // satisfies.
        if (e.Url.IndexOf("/term.html") > 0 || e.Url.IndexOf("/license.html") > 0) return;
        e.Cancel = true;
        // A repeat of the same URL is dropped until the background delay resets lastAccessedUrl; a
        // different URL opens at once.
        if(lastAccessedUrl != e.Url)
        {
            lastAccessedUrl = e.Url;
            OpenView(e.Url, IsModal);
            Task.Run(async () =>
            {
                await Task.Delay(Common.Const.DELAY_DOUBLE_TAP_MILLI_SECOND_WEB_VIEW);
                lastAccessedUrl = null;
            });
        }
    }

    private async void OpenView(string url, bool isModal = false)
    {
        var request = new WebViewRequestModel()
        {
            ContentUrl = url,
        };
        await navigationService.NavigateToWebViewAsync(request, false, isModal);
    }
}
