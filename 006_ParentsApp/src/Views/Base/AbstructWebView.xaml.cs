/*
 * Base page hosting a CommonWebView. The constructor takes the view model from the BindingContext
 * and hands it three callbacks. Initialize must then be called with the control to mirror its
 * back/forward state into the view model and subscribe the view model's commands to page actions.
 * Each completed navigation stores the URL, pushes it to the view model and enables sharing. The
 * export action offers browser, copy and share options on a query-stripped URL, and shares are
 * reported through the helper's measurement call.
 */
using Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific;
using ParentsApp.Common;
using ParentsApp.Controls;
using ParentsApp.Helpers;
using ParentsApp.Models;
using ParentsApp.Models.Types;
using ParentsApp.Services.AppCache;
using ParentsApp.Services.Dependency;
using ParentsApp.Services.Settings;
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.Base;
using ParentsApp.Views;
using CommonConst = ParentsApp.Common.Const;
using Application = Microsoft.Maui.Controls.Application;

namespace ParentsApp.Views.Base;

public partial class AbstructWebView : ContentPage
{
    /// <summary>
    /// These labels are both shown in the action sheet and matched in the switch of
    /// OnExportCommand, so renaming one changes both.
    /// </summary>
    private const string OpenBrowserString = "ブラウザアプリを開く";
    private const string CopyURLString = "URLをコピー";
    private const string CancelString = "キャンセル";
    private const string ShareURL = "記事を共有";
    private const string ClipBoardTitle = "WebURL";

    private readonly ISettingsService settingsService;
    private readonly IAppCacheService appCacheService;

    /// <summary>
    /// Assigned only in Initialize; the button handlers, property handler and refresh dereference
    /// it, so they rely on Initialize having run.
    /// </summary>
    private CommonWebView webView;

    /// <summary>
    /// Keeps the command subscriptions so a repeated Initialize can dispose the earlier ones before
    /// subscribing again, avoiding doubled handlers.
    /// </summary>
    private readonly List<IDisposable> commandSubscriptions = new List<IDisposable>();

    private AbstructWebViewModel viewModel;
    /// <summary>
    /// WebView表示で使用するViewModelのインスタンス
    /// </summary>
    public AbstructWebViewModel ViewModel
    {
        get
        {
            return viewModel;
        }
        set
        {
            viewModel = value;
            OnPropertyChanged(nameof(ViewModel));
        }
    }

    /// <summary>
    /// WebViewコントロールのインスタンス
    /// </summary>
    public CommonWebView WebView { get => this.webView; }

    // 現在表示しているURLを保持する変数
    private string currentURL = string.Empty;
    /// <summary>
    /// Write-only; every assignment also updates the view model's Url and re-enables the share
    /// sheet.
    /// </summary>
    public string CurrentUrl
    {
        set
        {
            this.currentURL = value;
            viewModel.Url = this.currentURL;
            viewModel.SetIsEnableShareSheet(true);
        }
    }

    public AbstructWebView()
    {
        InitializeComponent();

        // The view model comes from the BindingContext after InitializeComponent, and the
        // callbacks are attached immediately so the view model can call back into this page.
        this.viewModel = this.BindingContext as AbstructWebViewModel;
        this.viewModel.OnSkipDisplayingMailPopup = OnSkipDisplayingMailPopup;
        this.viewModel.OnInitializing = OnInitializing;
        this.viewModel.OnAndroidInitialized = OnAndroidInitialized;
        this.settingsService = ViewModelLocator.Resolve<ISettingsService>();
        this.appCacheService = ViewModelLocator.Resolve<IAppCacheService>();
    }

    /// <summary>
    /// 初期設定処理
    /// </summary>
    /// <param name="webView">WebViewコントロールのインスタンス</param>
    public virtual void Initialize(CommonWebView webView)
    {
        // NavigationBarを表示する
        NavigationPage.SetHasNavigationBar(this, true);

        this.webView = webView;
        this.webView.Owner = this;

        // Removing before adding keeps exactly one handler when Initialize is called again with
        // the same control.
        this.webView.PropertyChanged -= WebView_PropertyChanged;
        this.webView.PropertyChanged += WebView_PropertyChanged;

        foreach (var subscription in commandSubscriptions)
        {
            subscription.Dispose();
        }
        commandSubscriptions.Clear();

        // 戻るの実装
        commandSubscriptions.Add(viewModel.GoBackCommand.Subscribe(async x =>
        {
            OnBack();
            await Task.CompletedTask;
        }));
        commandSubscriptions.Add(viewModel.GoFowardCommand.Subscribe(async x =>
        {
            OnFoward();
            await Task.CompletedTask;
        }));
        commandSubscriptions.Add(viewModel.ExportCommand.Subscribe(async x =>
        {
            this.OnExportCommand(this, null);
            await Task.CompletedTask;
        }));
        commandSubscriptions.Add(viewModel.RefreshCommand.Subscribe(async x =>
        {
            this.OnRefresh(this, null);
            await Task.CompletedTask;
        }));

#pragma warning disable CS8604 // Possible null reference argument.
        // On Android the control refuses mixed content, so a secure page will not load insecure
        // resources.
        Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific.WebView.SetMixedContentMode(webView.On<Microsoft.Maui.Controls.PlatformConfiguration.Android>(), MixedContentHandling.NeverAllow);
#pragma warning restore CS8604 // Possible null reference argument.
    }
    /// <summary>
    /// Only CanGoBack and CanGoForward changes are copied into the view model; other property
    /// changes are ignored.
    /// </summary>
    private async void WebView_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(webView.CanGoBack))
        {
            viewModel.CanGoBack = webView.CanGoBack;
        }
        // 進むボタンの設定
        else if (e.PropertyName == nameof(webView.CanGoForward))
        {
            viewModel.CanGoForward = webView.CanGoForward;
        }
    }

    /// <summary>
    /// ナビゲーションが開始される前の処理
    /// </summary>
    public virtual async void OnNavigating(object sender, WebNavigatingEventArgs e)
    {
        // Runs before each navigation; because the handler is async void, the navigation does not
        // wait for the cookie to be set.
        await viewModel.SetParentInfoCookie();
    }

    /// <summary>
    /// ナビゲーションが完了した後に行われる処理
    /// </summary>
    public virtual void OnNavigated(object sender, WebNavigatedEventArgs e)
    {
        CurrentUrl = e.Url;
    }

    #region "ボタンイベント"

    private void OnBack()
    {
        // On Android, back goes through the native call without checking CanGoBack; on other
        // platforms GoBack runs only when CanGoBack is true.
        if (DeviceUtils.IsAndroid())
        {
            webView.GoBackFromNative();
            return;
        }

        if (webView.CanGoBack)
        {
            webView.GoBack();
        }
    }

    private void OnFoward()
    {
        // Same platform split as OnBack, for forward navigation.
        if (DeviceUtils.IsAndroid())
        {
            webView.GoForwardFromNative();
            return;
        }

        if (webView.CanGoForward)
        {
            webView.GoForward();
        }
    }
    #endregion

    public virtual async void OnExportCommand(object sender, EventArgs e)
    {
        try
        {
            // UrlForwardTypeが共有シート無効の場合は何もしない
            if (!viewModel.IsEnableShareSheet)
            {
                return;
            }

            // Returns the chosen label; cancelling yields the cancel label or null, both of which
            // reach the default branch and return.
            var action = await DisplayActionSheet(null, AbstructWebView.CancelString, null, AbstructWebView.OpenBrowserString, AbstructWebView.CopyURLString, AbstructWebView.ShareURL);
            // Every option uses the URL with its query removed by the helper, not the raw current
            // URL.
            var cleanURL = viewModel.Helper.RemoveQueryParameter(currentURL);

            switch (action)
            {
                case AbstructWebView.CopyURLString:
                    var clipBoardService = DependencyService.Get<IClipBoardService>();
                    clipBoardService.Copy(AbstructWebView.ClipBoardTitle, cleanURL);
                    break;
                case AbstructWebView.OpenBrowserString:
                    await Microsoft.Maui.ApplicationModel.Launcher.OpenAsync(cleanURL);
                    break;
                case AbstructWebView.ShareURL:
                    {
                        var text = new List<string>();

                        // タイトルが取得できない場合はWebViewから取得する
                        string title = viewModel.WebViewRequest.ContentTitle;
                        if (string.IsNullOrEmpty(title))
                        {
                            // Fallback reads the control named "webView" from the XAML rather than
                            // the field; if it is missing, the title becomes an empty string.
                            var webView = this.FindByName("webView") as CommonWebView;
                            title = webView?.GetTitle() ?? string.Empty;
                        }
                        text.Add(viewModel.Helper.GetShareSheetTitle(cleanURL, title));
                        text.Add(viewModel.Helper.GetShareSheetHashTags(cleanURL));

                        // The shared link is the cleaned URL with s_oid=app_share added, while the
                        // text lines above are built from the cleaned URL alone.
                        var url = UriHelper.CombineQuery(cleanURL, "s_oid=app_share");
                        await Share.RequestAsync(new ShareTextRequest
                        {
                            Text = string.Join("\n", text),
                            Uri = url
                        });

                        // 記事一覧からの共有の場合は、dataが来るのでそれを使うようにする
                        var interests = viewModel.WebViewRequest.ParentInterest.Select(x => { return x.InterestTypeCode; }).ToArray();

                        // お知らせ一覧経由の場合はschool_idが入っていない
                        var gradesCode = string.Empty;
                        // For unauthenticated users the grade code comes from the stored no-auth
                        // child at index DisplayChildren, converted from school year to a product
                        // line code; otherwise it is taken from the request.
                        if (appCacheService.IsNoAuth)
                        {
                            // お知らせ経由での未ログイン値
                            gradesCode = SchoolYearType.ConvertToProductLineCode(AccountUtil.GetNoAuthChildren()[settingsService.DisplayChildren].SchoolYear).ToString();
                        }
                        else
                        {
                            gradesCode = viewModel.WebViewRequest.SelectedChildGrades;
                        }

                        // Measurement runs only after the share request returns; if it throws, as
                        // the cancellation catch below expects, nothing is recorded.
                        viewModel.Helper.MeasureOpenShareSheet(new Dictionary<string, object>()
                        {
                            {"content_url", url},
                            {"content_id", viewModel.WebViewRequest.ContentSerial},
                            {"content_title", title},
                            {"content_category", viewModel.WebViewRequest.ContentCategory },
                            {"interest", string.Join(",", interests) } ,
                            {"child_grade", gradesCode ?? string.Empty} ,
                            {"child_id", viewModel.WebViewRequest.SelectedChildSerial}
                        });
                    }
                    break;
                default:
                    return;
            }
        }
        catch (System.OperationCanceledException)
        {
            // シェアボタンをタップした後にキャンセルした場合は、ここにくる
        }
        catch (Exception)
        {
            // 想定していない例外
        }
    }

    public virtual void OnRefresh(object sender, EventArgs e)
    {
        webView.Reload();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
    }

    /// <summary>
    /// 終端処理
    /// </summary>
    protected override void OnDisappearing()
    {
        base.OnDisappearing();

        // The hosted control is disposed whenever the page disappears.
        webView?.Dispose();
    }

    protected override bool OnBackButtonPressed()
    {
        // The back press is handed to CloseAsync without awaiting, and returning true suppresses
        // the default back navigation.
        viewModel.CloseAsync();

        return true;
    }

    /// <summary>
    /// Webページ初期化後に呼び出されるメソッド
    /// </summary>
    /// <param name="isParentSSOCreated">true:実施されている、false:されていない</param>
    private void OnInitializing(bool isParentSSOCreated)
    {
        // このインスタンスの表示形態を判断するため、NavigationStackから自身のインスタンスを探す
        Page mainPage = Application.Current.MainPage;
        // When any modal page exists, only the modal stack is searched and IsModal becomes true on
        // finding any AbstructWebView. Otherwise the navigation stack is searched and IsModal
        // becomes false on a match. With no match, IsModal keeps its previous value.
        if (mainPage.Navigation.ModalStack.Any())
        {
            foreach (Page modalStack in mainPage.Navigation.ModalStack)
            {
                // Windowインスタンス配下にあるかを確認する
                if (modalStack is AbstructWebView)
                {
                    viewModel.IsModal = true;
                    break;
                }
            }
        }
        else
        {
            foreach (Page navigationStack in mainPage.Navigation.NavigationStack)
            {
                // Windowインスタンス配下にあるかを確認する
                if (navigationStack is AbstructWebView)
                {
                    viewModel.IsModal = false;
                    break;
                }
            }
        }

        // Passes the SSO flag from the view model's callback on to the control.
        WebView.IsParentSSOcreated = isParentSSOCreated;
    }

    private void OnAndroidInitialized()
    {
        var webView = this.FindByName("webView") as CommonWebView;
        // When the view model reports Android initialization, the named web view control is
        // hidden.
        webView.IsVisible = false;
    }
    private async Task OnSkipDisplayingMailPopup()
    {
        // Looks up the home tab's view; only when its binding context is a HomeViewModel does the
        // email registration confirmation run, otherwise nothing happens.
        var homeView = ViewUtil.GetMainView(TabIndexEnum.Home) as HomeView;
        if (homeView?.BindingContext is HomeViewModel vm)
        {
            await vm.ConfirmEmailRegistrationAsync();
        }
    }
}
