using System.Windows.Input;
using ParentsApp.Common;
using ParentsApp.Exceptions;
using ParentsApp.Helpers;
using ParentsApp.Models;
using ParentsApp.Models.Education;
using ParentsApp.Services;
using ParentsApp.Services.CookieStore;
using ParentsApp.Services.Education;
using ParentsApp.Services.FamilyKey;
using ParentsApp.Services.SingleSignOn;
using ParentsApp.ViewModelHelpers;
using Reactive.Bindings;

namespace ParentsApp.ViewModels.Base;

/// <summary>
/// アプリ内WebView画面の基底ViewModel。
/// 表示するURLにSSO・クエリパラメータ・Cookieのルールを適用し、ヘッダーの戻る・進む・共有・更新・お気に入り・閉じるを扱う。
/// </summary>
public abstract class AbstructWebViewModel : ViewModelBase
{
    /// <summary>
    /// お気に入り状態（0 : お気に入り解除、1 : お気に入り登録）
    /// </summary>
    private const string FavoriteOffState = "0";
    private const string FavoriteOnState = "1";

    private string url;
    private string headerTitle;
    private WebViewSource source;
    private bool canGoBack;
    private bool canGoForward;
    private bool isEnableShareSheet;
    private bool isFavoriteArticle;
    private bool isTapped;

    /// <summary>
    /// 遷移元のViewModel（コメント投稿・削除後の再読込に使う）
    /// </summary>
    protected ViewModelBase transitionSourceViewModel;

    protected AbstructWebViewModel(IEducationService educationService, IFamilyKeyService familyKeyService)
    {
        EducationService = educationService;
        FamilyKeyService = familyKeyService;
        Helper = new AbstructWebViewModelHelper(AppCacheService, familyKeyService, SettingsService);
    }

    protected IEducationService EducationService { get; }

    protected IFamilyKeyService FamilyKeyService { get; }

    /// <summary>
    /// WebView用ヘルパー
    /// </summary>
    public AbstructWebViewModelHelper Helper { get; }

    /// <summary>
    /// 画面遷移時に受け取った表示情報
    /// </summary>
    public WebViewRequestModel WebViewRequest { get; private set; }

    /// <summary>
    /// 教育情報のコンテンツシリアル（お気に入り・コメント用）
    /// </summary>
    public string EducationInfoContentSerial { get; set; }

    /// <summary>
    /// モーダルで表示されているかどうか（View が NavigationStack / ModalStack から判断して設定する）
    /// </summary>
    public bool IsModal { get; set; }

    /// <summary>
    /// 現在表示しているURL。ヘッダーのタイトルもURLから決まる
    /// </summary>
    public string Url
    {
        get => url;
        set
        {
            url = value;
            RaisePropertyChanged(() => Url);
            HeaderTitle = Helper.GetWebViewTitle(WebViewRequestModel.GetWebPageKind(url), url);
        }
    }

    public string HeaderTitle
    {
        get => headerTitle;
        set
        {
            headerTitle = value;
            RaisePropertyChanged(() => HeaderTitle);
        }
    }

    /// <summary>
    /// WebViewに読み込ませるページ
    /// </summary>
    public WebViewSource Source
    {
        get => source;
        set
        {
            source = value;
            RaisePropertyChanged(() => Source);
        }
    }

    public bool CanGoBack
    {
        get => canGoBack;
        set
        {
            canGoBack = value;
            RaisePropertyChanged(() => CanGoBack);
        }
    }

    public bool CanGoForward
    {
        get => canGoForward;
        set
        {
            canGoForward = value;
            RaisePropertyChanged(() => CanGoForward);
        }
    }

    /// <summary>
    /// 記事共有シートを開けるかどうか
    /// </summary>
    public bool IsEnableShareSheet
    {
        get => isEnableShareSheet;
        private set
        {
            isEnableShareSheet = value;
            RaisePropertyChanged(() => IsEnableShareSheet);
        }
    }

    public bool IsFavoriteButtonVisible => WebViewRequest?.UseArticleFavorite == true;

    public bool IsFavoriteButtonOn
    {
        get => isFavoriteArticle;
        set
        {
            isFavoriteArticle = value;
            RaisePropertyChanged(() => IsFavoriteButtonOn);
        }
    }

    public bool IsTapped
    {
        get => isTapped;
        set
        {
            isTapped = value;
            RaisePropertyChanged(() => IsTapped);
        }
    }

    /// <summary>
    /// 初期化時に呼ばれる。引数は保護者SSOを行ったかどうか
    /// </summary>
    public Action<bool> OnInitializing { get; set; }

    /// <summary>
    /// Androidでブラウザを開いて画面を閉じる前に呼ばれる
    /// </summary>
    public Action OnAndroidInitialized { get; set; }

    /// <summary>
    /// 表示を見送ったメール登録ポップアップを、画面を閉じた後に表示する
    /// </summary>
    public Func<Task> OnSkipDisplayingMailPopup { get; set; }

    public AsyncReactiveCommand GoBackCommand { get; } = new AsyncReactiveCommand();

    public AsyncReactiveCommand GoFowardCommand { get; } = new AsyncReactiveCommand();

    public AsyncReactiveCommand ExportCommand { get; } = new AsyncReactiveCommand();

    public AsyncReactiveCommand RefreshCommand { get; } = new AsyncReactiveCommand();

    public ICommand FavoriteCommand => new Command(
        async () =>
        {
            IsTapped = true;
            await ChangeFavoriteAsync();
            ((Command)FavoriteCommand).ChangeCanExecute();
            IsTapped = false;
        },
        () => !IsTapped);

    public ICommand CloseCommand => new Command(
        async () =>
        {
            IsTapped = true;
            await CloseAsync();
            ((Command)CloseCommand).ChangeCanExecute();
            IsTapped = false;
        },
        () => !IsTapped);

    /// <summary>
    /// 表示するURLを決める。
    /// tg=2(SSO)・tg=3(ブラウザ(SSO))は、ログイン中なら保護者SSOを通したURLにする。認証サーバーのURL（SSO済みのリンク）はそのまま表示する。
    /// それ以外はアプリ用のクエリパラメータを付与する。tg=1・tg=3 はブラウザで開いてこの画面を閉じる。
    /// </summary>
    public override async Task InitializeAsync(object navigationData)
    {
        await base.InitializeAsync(navigationData);

        if (navigationData is not WebViewRequestModel request)
        {
            return;
        }

        WebViewRequest = request;
        EducationInfoContentSerial = request.EducationInfoContentSerial;
        transitionSourceViewModel = request.TransitionSourceViewModel;
        IsFavoriteButtonOn = request.IsFavoriteArticle;
        RaisePropertyChanged(() => IsFavoriteButtonVisible);

        var contentUrl = request.ContentUrl ?? string.Empty;
        var viewer = UriHelper.GetQueryValue(contentUrl, Const.QUERY_PARAM_KEY_VIEWER);
        var isBrowser = viewer == Const.QUERY_PARAM_VALUE_BROWSER_VIEWER || viewer == Const.QUERY_PARAM_VALUE_BROWSER_SSO_VIEWER;
        var isSsoLink = Helper.IsSSQLink(contentUrl);
        var isSso = viewer == Const.QUERY_PARAM_VALUE_SSO_VIEWER || viewer == Const.QUERY_PARAM_VALUE_BROWSER_SSO_VIEWER;
        var sessionExists = Session != null;

        var isParentSSOCreated = false;
        if (isSso && !isSsoLink && sessionExists && !request.IsIgnoreSession)
        {
            var ssoUrl = await new ParentSingleSignOnService().Execute(contentUrl);
            if (!string.IsNullOrEmpty(ssoUrl))
            {
                contentUrl = ssoUrl;
                isParentSSOCreated = true;
            }
        }
        else if (!string.IsNullOrEmpty(contentUrl) && !isSsoLink)
        {
            contentUrl = await Helper.AppendQueryParameter(contentUrl, sessionExists, request.IsIgnoreSession);
        }

        OnInitializing?.Invoke(isParentSSOCreated);

        if (isBrowser)
        {
            if (DeviceUtils.IsAndroid())
            {
                OnAndroidInitialized?.Invoke();
            }

            await AppEssentialService.OpenAsync(contentUrl, new BrowserLaunchOptions
            {
                LaunchMode = BrowserLaunchMode.SystemPreferred,
                TitleMode = BrowserTitleMode.Show,
            });
            await CloseAsync();
            return;
        }

        Url = contentUrl;
        Source = new UrlWebViewSource { Url = contentUrl };
        SetIsEnableShareSheet(true);
    }

    /// <summary>
    /// 記事共有シートの利用可否を設定する。ページ種類が共有できないURLでは常に不可になる
    /// </summary>
    public void SetIsEnableShareSheet(bool isEnable)
    {
        IsEnableShareSheet = isEnable && Helper.IsEnableShareSheet(WebViewRequestModel.GetWebPageKind(Url), Url);
    }

    /// <summary>
    /// 保護者情報のCookieを設定する（コミュニティ・学習タイプ診断のページ用）。
    /// ログイン中は認証区分、未ログインは保護者IDを診断サイトのドメインに設定する
    /// </summary>
    public async Task SetParentInfoCookie()
    {
        if (WebViewRequest == null || !(WebViewRequest.IsSetParentInfoCookie || WebViewRequest.IsDiagnosisType))
        {
            return;
        }

        var cookieService = DependencyService.Get<ICookieService>();
        if (cookieService == null)
        {
            return;
        }

        var domain = App.AppConfigs.DiagnosisTypeDomain;
        if (AppCacheService.IsNoAuth)
        {
            var familyKeyInfo = await AccountUtil.PopFamilyKeyInfoAsync();
            await cookieService.SetCookie(Const.COOKIE_KEY_AUTH_FLAG, string.Empty, "/", domain);
            await cookieService.SetCookie(Const.COOKIE_KEY_NO_AUTH_PARENT, familyKeyInfo.ParentSerial, "/", domain);
        }
        else
        {
            await cookieService.SetCookie(Const.COOKIE_KEY_AUTH_FLAG, Const.COOKIE_VALUE_AUTH_PARENT, "/", domain);
        }
    }

    /// <summary>
    /// この画面を閉じる。表示を見送ったメール登録ポップアップがあれば、閉じた後に表示する
    /// </summary>
    public virtual async Task CloseAsync()
    {
        if (IsModal)
        {
            await NavigationService.NavigateFromModalToPreviousPage();
        }
        else
        {
            await NavigationService.NavigateToPreviousPage();
        }

        if (AppCacheService.IsSkipDisplayingMailPopup)
        {
            await (OnSkipDisplayingMailPopup?.Invoke() ?? Task.CompletedTask);
        }
    }

    /// <summary>
    /// 以前の画面を全て閉じる。別画面へ遷移した後、履歴に残っているWebView画面を取り除く
    /// </summary>
    public async Task CloseAllHistoryAsync()
    {
        var navigation = Application.Current.MainPage.Navigation;
        var top = navigation.NavigationStack.LastOrDefault();
        foreach (var page in navigation.NavigationStack.Where(p => p != top && p.BindingContext is AbstructWebViewModel).ToList())
        {
            navigation.RemovePage(page);
        }

        // モーダルのWebViewは、その上に画面が積まれていなければ閉じる
        while (navigation.ModalStack.LastOrDefault()?.BindingContext is AbstructWebViewModel)
        {
            await navigation.PopModalAsync(false);
        }
    }

    /// <summary>
    /// 記事のお気に入りを切り替える。ログイン中はサーバー、未ログインは端末に保存する
    /// </summary>
    private async Task ChangeFavoriteAsync()
    {
        var contentSerial = EducationInfoContentSerial;
        if (string.IsNullOrEmpty(contentSerial))
        {
            return;
        }

        var isFavorite = !IsFavoriteButtonOn;
        try
        {
            if (AppCacheService.IsNoAuth)
            {
                if (isFavorite)
                {
                    AccountUtil.AddNoAuthFavoriteList(contentSerial);
                }
                else
                {
                    AccountUtil.RemoveNoAuthFavoriteList(contentSerial);
                }
            }
            else
            {
                await EducationService.UpdateFavoriteListAsync(new FavoriteUpdateRequestModel
                {
                    ContentSeqNo = contentSerial,
                    FavoriteState = isFavorite ? FavoriteOnState : FavoriteOffState,
                }, Session?.Id);
            }

            IsFavoriteButtonOn = isFavorite;
            WebViewRequest.IsFavoriteArticle = isFavorite;
            WebViewRequest.FavoriteChangeAction?.Invoke(isFavorite);
            DependencyService.Get<IMessageService>()?.ShowToast(isFavorite ? Const.FAVORITE_REGISTER : Const.FAVORITE_DELETE, true);
            await Helper.MeasureEventFavorite(isFavorite ? Const.TEALIUM_EVENT_FAVORITE_ON : Const.TEALIUM_EVENT_FAVORITE_OFF, WebViewRequest);
        }
        catch (UpdateFavoriteApiException ex) when (ex.ErrorCode == Const.UPDATE_FAVORITE_OVER_LIMIT_ERROR_CODE)
        {
            await AppEssentialService.DisplayAlert(Const.MAX_REGISTED_FAVORITE_ARTICLE_TITLE, Const.MAX_REGISTED_FAVORITE_ARTICLE_CONTENT, Const.POPUP_OK);
        }
        catch (UpdateFavoriteApiException)
        {
            await AppEssentialService.DisplayAlert(string.Empty, Const.UPDATE_FAVORITE_ERROR_MESSAGE, Const.POPUP_OK);
        }
        catch (Exception ex)
        {
            await HandleException(ex, true);
        }
    }
}
