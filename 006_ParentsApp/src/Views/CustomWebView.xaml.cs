using ParentsApp.Views.Base;

namespace ParentsApp.Views;

/// <summary>
/// コメントを持たないアプリ内WebView画面（FAQ・各サービス・コミュニティなど）
/// </summary>
public partial class CustomWebView : AbstructWebView
{
    public CustomWebView()
    {
        InitializeComponent();
        base.Initialize(webView);
    }
}
