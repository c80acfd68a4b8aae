using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Microsoft.Maui.Controls.Compatibility.Platform.Android;
using Microsoft.Maui.Controls.Internals;
using ParentsApp.Controls;
using Microsoft.Maui.Controls.Platform;
using static Microsoft.Maui.ApplicationModel.Permissions;
using WebView = Microsoft.Maui.Controls.WebView;
using Java.Interop;
using Java.Lang;
using HybridWebView = ParentsApp.Controls.HybridWebView;

[assembly: ExportRenderer(typeof(HybridWebView), typeof(HybridWebViewRenderer))]
namespace ParentsApp.Droid
{
    public class HybridWebViewRenderer : WebViewRenderer
    {
        const string JavascriptFunction = "function invokeCSharpAction(data){jsBridge.invokeAction(data);}";
        Context context;

        public HybridWebViewRenderer(Context context) : base(context)
        {
            this.context = context;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<WebView> e)
        {
            base.OnElementChanged(e);

            if (e.OldElement != null)
            {
                Control.RemoveJavascriptInterface("jsBridge");
                var hybridWebView = (HybridWebView)Element;
                hybridWebView.Cleanup();
            }

            if (e.NewElement != null)
            {
                Control.SetWebViewClient(new JavascriptWebViewClient(this, "javascript: " + JavascriptFunction));
                Control.AddJavascriptInterface(new JSBridge(this), "jsBridge");
                Control.LoadUrl($"file:///android_asset/Content/{((HybridWebView)Element).Uri}");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                var hybridWebView = (HybridWebView)Element;
                hybridWebView.Cleanup();
            }

            base.Dispose(disposing);
        }

    }
}
