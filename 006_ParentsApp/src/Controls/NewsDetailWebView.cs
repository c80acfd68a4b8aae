using CommunityToolkit.Mvvm.Messaging;
using ParentsApp.Models.Messenger;

namespace ParentsApp.Controls;

public class NewsDetailWebView : WebView
{
    public static readonly BindableProperty HtmlSourceProperty = BindableProperty.Create(
        nameof(HtmlSource),
        typeof(string),
        typeof(WebView));

    private bool isProcessing;

    public NewsDetailWebView()
    {
        Navigating += OnNavigating;
    }

   ~NewsDetailWebView() {
        Navigating -= OnNavigating;
    }

    public string HtmlSource
    {
        get => (string)GetValue(HtmlSourceProperty);
        set => SetValue(HtmlSourceProperty, value);
    }

    private void OnNavigating(object sender, WebNavigatingEventArgs e)
    {
        // Parsing runs before any check, so a URL that is not absolute throws here.
        Uri uri = new Uri(e.Url);
        // Local file and about: pages load in place; any other link is cancelled and sent as a
        // message.
        if (e.Url.IndexOf("file://") == -1 && e.Url.IndexOf("about:") == -1)
        {
            e.Cancel = true;
            // After one link is sent, further links are ignored for 5 seconds.
            if(!isProcessing)
            {
                isProcessing = true;
                WeakReferenceMessenger.Default.Send(new NewsDetailLinkTabMessage(uri.ToString()));
                Task.Run(async () =>
                {
                    await Task.Delay(Common.Const.DELAY_DOUBLE_TAP_MILLI_SECOND_WEB_VIEW);
                    isProcessing = false;
                });
            }
        }
    }
}
