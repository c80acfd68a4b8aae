using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using IO.Calmerex.Android.Core.Usersync;
using Java.Lang;
using Java.Nio.FileNio.Attributes;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Compatibility.Hosting;
using Microsoft.Maui.Controls.Compatibility.Platform.Android;
using Microsoft.Maui.Controls.Internals;
using ParentsApp.Common;
using ParentsApp.Controls;
using ParentsApp.Services.Analytics;
using ParentsApp.Services.AppEssential;
using ParentsApp.Services.CookieStore;
using ParentsApp.Services.Crashlytics;
using ParentsApp.Services.ElbeDor;
using ParentsApp.Services.Permission;
using ParentsApp.ViewModels.Base;
using ParentsApp.ViewModels.General;
using ParentsApp.Views;
using ParentsApp.Views.Base;
using Xamarin.Android.Net;
using WebView = Microsoft.Maui.Controls.WebView;
using NativeView = Android.Webkit.WebView;
using VideoView = Android.Widget.VideoView;
using ParentsApp.Droid.Services.DownloadListener;
using Microsoft.Maui.ApplicationModel;
using CommunityToolkit.Mvvm.Messaging.Messages;
using CommunityToolkit.Mvvm.Messaging;
using ParentsApp.Models.Messenger;
using AndroidX.Core.View;
using Microsoft.Maui.Controls.Platform;
using Microsoft.Maui.Controls.Handlers.Compatibility;

[assembly: ExportRenderer(typeof(CommonWebView), typeof(ParentsApp.Droid.CommonWebViewRenderer))]
namespace ParentsApp.Droid
{
public class CommonWebViewRenderer : WebViewRenderer
{
    private Context context;
    private CommonWebView _webView;
    AbstructWebView abstractWebView;

    public CommonWebViewRenderer(Context context) : base(context)
    {
        this.context = context;
        DependencyService.Get<ICookieService>().ClearSessionCookies();
    }
    //WebviewのタイトルをC#に共有する
    public string GetWebTitle()
    {
      try
      {
        return Control.Title;
      }
      catch(System.Exception)
      {
        return string.Empty;  
      }
    }
    // 電話回線を起動
    public void PhoneCall(string phone)
    {
        Android.Net.Uri uri = Android.Net.Uri.Parse(phone);
        Intent intent = new Intent(Intent.ActionDial, uri);
        Control.Context.StartActivity(intent);
    }
    public void SetCookieDirectly(string key, string value, string path, string domain, double expiresSecond)
    {
    }
    public void LoadUrlFromNative(string url)
    {
        try
        {
            Control?.LoadUrl(url);
        }
        catch { }
    }

    public void GoBackFromNative()
    {
        if (Control.CanGoBack())
        {
            Control.GoBack();
        }
    }

    public void GoForwardFromNative()
    {
        if (Control.CanGoForward())
        {
            Control.GoForward();
        }
    }
    protected override void OnElementChanged(ElementChangedEventArgs<WebView> e)
    {
        base.OnElementChanged(e);
        // NOTE: setSupportMultipleWindowsを有効にした場合、別windowでのjavaScriptからの「onsuccess」関数のパースができなくなる為forceにFalse
         Control.Settings.SetSupportMultipleWindows(false);
         Control.Settings.JavaScriptEnabled = true;
         Control.Settings.JavaScriptCanOpenWindowsAutomatically = true;
        var child = new CommonWebChromeClient();
        child.EnterFullscreenRequested += OnEnterFullscreenRequested;
        child.ExitFullscreenRequested += OnExitFullscreenRequested;

        Control.AddJavascriptInterface(new JavaScriptHandler(Control, e.NewElement as CommonWebView), "AppCommunityService");
        Control.SetWebChromeClient(child);
        Control.SetDownloadListener(new DownloadListenerService(this.Control.Context));
        var settings = Control.Settings;
        settings.UserAgentString = settings.UserAgentString + Const.ADD_USER_AGENT_STRING + AppInfo.VersionString;
        Control.Settings.SetSupportZoom(true);
        Control.Settings.BuiltInZoomControls = true;
        Control.Settings.DisplayZoomControls = false;
        var commonWebView = e.NewElement as CommonWebView;
        if (commonWebView != null)
        {
            commonWebView.GetTitle = GetWebTitle;//GetWebTitleメソッドを引数に渡す
            commonWebView.PhoneCall = PhoneCall;
            commonWebView.SetCookieDirectly = SetCookieDirectly;
            commonWebView.LoadUrlFromNative = LoadUrlFromNative;
            commonWebView.GoBackFromNative = GoBackFromNative;
            commonWebView.GoForwardFromNative = GoForwardFromNative;
            commonWebView.Disposing += (_, _) => Dispose(false);
            Control.SetOnTouchListener(
                new OnSwipeWebviewTouchListener(context, Control));
        }    
        Control.SetWebViewClient(new CommonWebViewClient(commonWebView));
        _webView = commonWebView;     
        Control.ScrollChange += (sender, e) => 
        {
            var result = e.OldScrollY > e.ScrollY ? ScrolledStatus.Up
                : e.OldScrollY == e.ScrollY ? ScrolledStatus.Same
                : ScrolledStatus.Down;
            WeakReferenceMessenger.Default.Send(new ScrolledStatusMessage(result));
        };
    }

    protected override void Dispose(bool disposing) {
       Control?.ClearCache(true);
       base.Dispose(disposing);
    }


    //動画閲覧の際に使うフルスクリーン画面表示用のメソッド
    private void OnEnterFullscreenRequested(object sender, EnterFullScreenRequestedEventArgs eventArgs)
    {
        if (_webView.EnterFullScreenCommand != null &&
            _webView.EnterFullScreenCommand.CanExecute(null))
        {
            _webView.EnterFullScreenCommand.Execute(eventArgs.View.ToView());
            ((Android.App.Activity)Context).RequestedOrientation = Android.Content.PM.ScreenOrientation.SensorLandscape;//force screen orientation to landscape
        }
    }

    //動画閲覧の際に使うフルスクリーン画面を解除用のメソッド
    private void OnExitFullscreenRequested(object sender, System.EventArgs eventArgs)
    {
        if (_webView.ExitFullScreenCommand != null &&
            _webView.ExitFullScreenCommand.CanExecute(null))
        {
            _webView.ExitFullScreenCommand.Execute(null);
            ((Android.App.Activity)Context).RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;//Unlock from force screen orientation to landscape
        }
    }
}

public class CommonWebViewClient : Android.Webkit.WebViewClient
{

    private CommonWebView _commonWebView;

    public CommonWebViewClient(CommonWebView commonWebView)
    {
        this._commonWebView = commonWebView;
    }

    public override void OnPageStarted(Android.Webkit.WebView view, string url, Bitmap favicon) {
        try {
            base.OnPageStarted(view, url, favicon);
            if (view != null) {
                UserSync.SetUserSyncScript(view);
            }
        } catch (System.Exception e) {
            DependencyService.Get<ICrashlyticsService>()?.RecordException(e);   
        }
    }

    public override async void OnPageFinished(Android.Webkit.WebView view, string url)
    {
        try
        {
            base.OnPageFinished(view, url);
            await _commonWebView.OnPageFinishedAndroid(view.Url, view.CanGoBack(), view.CanGoForward());
        }
        catch (System.Exception e)
        {
            DependencyService.Get<ICrashlyticsService>()?.RecordException(e);
        }
    }
}
public class CommonWebChromeClient : Microsoft.Maui.Controls.Compatibility.Platform.Android.FormsWebChromeClient {
    public CommonWebChromeClient() : base() {  }
    public event EventHandler<EnterFullScreenRequestedEventArgs> EnterFullscreenRequested;
    public event EventHandler ExitFullscreenRequested;

    public override bool OnCreateWindow(Android.Webkit.WebView view, bool isDialog, bool isUserGesture, Android.OS.Message resultMsg) {
        //Cast object sent in resultMsg to a WebViewTransport
        var child = (Android.Webkit.WebView.WebViewTransport)resultMsg.Obj;
        //Set the webview as the transport object
        child.WebView = view;
        resultMsg.SendToTarget();
        return false;
    }

    //動画用
    //NOTE:https://developer.android.com/guide/webapps/webview#ProvidingWebContent
    public override void OnShowCustomView(Android.Views.View view, Android.Webkit.WebChromeClient.ICustomViewCallback callback)
    {
        if (EnterFullscreenRequested is not null) {
            EnterFullscreenRequested(this, new EnterFullScreenRequestedEventArgs(view));
        }
    }

    public override void OnHideCustomView()
    {
        if (ExitFullscreenRequested is not null)
        {
            ExitFullscreenRequested(this, System.EventArgs.Empty);
        }
    }
}
}
