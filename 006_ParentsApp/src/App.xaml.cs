/*
 * Runs app startup, resume checks and incoming app links. The constructor resolves the service
 * fields before the shell is created, and the lifecycle overrides and the link handler rely on
 * those fields. On start and resume the maintenance check runs first, and the update checks run
 * only when the app is not under maintenance. A link is routed on the main thread by login state,
 * delivery info and terms agreement, then logged with TealiumSettings.TrackEvent. Two flags,
 * isForceUpdatePopup and isMaintenanceDisplay, persist across start and resume calls so the update
 * popup and the maintenance modal are not shown twice.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using System.Web;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Newtonsoft.Json;
using ParentsApp.Common;
using ParentsApp.Models.AppInfo;
using ParentsApp.Models.Configs;
using ParentsApp.Services.AppCache;
using ParentsApp.Services.AppEssential;
using ParentsApp.Services.Auth;
using ParentsApp.Services.Crashlytics;
using ParentsApp.Services.Deeplink;
using ParentsApp.Services.DeliveryInfo;
using ParentsApp.Services.Member;
using ParentsApp.Services.Navigation;
using ParentsApp.Services.Settings;
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.Base;
using ParentsApp.Views;

namespace ParentsApp
{
    public partial class App : Application
    {
        /// <summary>
        /// Cached parsed config, filled on first access by AppConfigs. If the embedded resource is
        /// missing it stays null, so every later access retries the load and may still return null.
        /// </summary>
        private static AppConfigModel appConfigs;
        private static TealiumConfigModel tealiumConfigs;

        /// <summary>
        /// MeasureEvent reads each of the following key names from the link query and copies its
        /// value into the tracked event. A key that is absent becomes an empty string, and the
        /// inflow route key is always given the fixed deeplink value.
        /// </summary>
        private readonly string eventName = "event_deeplink";
        private readonly string keyTo = "to";
        private readonly string keyContentId = "content_id";
        private readonly string keyChild = "child";
        private readonly string keyPid = "pid";
        private readonly string keyC = "c";
        private readonly string keyAfAdset = "af_adset";
        private readonly string keyAfAd = "af_ad";
        private readonly string keyAfChannel = "af_channel";
        private readonly string keyInflowRoute = "inflow_route";
        private readonly string valueInflowRoute = "deeplink";

        private readonly string checkMaintenanceYes = "1";

        private IAppEssentialService appEssentialService;
        private IAuthService authService;
        private IDeliveryInfoService deliveryInfoService;
        private IMemberService memberService;
        private INavigationService navigationService;
        private ISettingsService settingService;
        private IAppCacheService appCacheService;

        /// <summary>
        /// Set while the force-update alert and browser launch are in progress, so a
        /// CheckForceUpdate call from OnResume during that time does not open a second alert.
        /// </summary>
        private bool isForceUpdatePopup;

        /// <summary>
        /// True while the maintenance modal is on screen. CheckMaintenance pushes the modal only
        /// when this is false, and HideMaintenanceViewAsync pops it only when this is true, which
        /// keeps each push matched by one pop.
        /// </summary>
        private bool isMaintenanceDisplay;

        public App()
        {
            // InitApp fills the service fields here, before the shell is created, because OnStart
            // and OnAppLinkRequestReceived read settingService and navigationService directly.
            InitializeComponent();
            InitApp();
            MainPage = new AppShell();
        }

        /// <summary>
        /// App_Config
        /// </summary>
        public static AppConfigModel AppConfigs
        {
            get
            {
                // Lazy load on first access; the result is cached in the static field for the life
                // of the process.
                if (appConfigs == null)
                {
                    LoadAppConfigs();
                }

                return appConfigs;
            }
        }

        /// <summary>
        /// Tealium_Config
        /// </summary>
        public static TealiumConfigModel TealiumConfigs
        {
            get
            {
                if (tealiumConfigs == null)
                {
                    LoadTealiumConfigs();
                }

                return tealiumConfigs;
            }
        }

        /// <summary>
        /// Rewritten on every OnStartMain and OnResume from CheckMaintenance, so it reflects the
        /// most recent server check.
        /// </summary>
        public static bool IsMaintenance { get; private set; }

        /// <summary>
        /// OnStart home or login screen and support login
        /// </summary>
        /// <returns></returns>
        public async Task OnStartMain()
        {
            //NOTE: 起動URLが変化する場合や、外部サイトを起動して元の画面を終了した場合に
            //      URLが戻らないケースがあるので、起動時にURLを初期化
            ViewModelLocator.Resolve<IAppCacheService>().DeferredDeepLinkUriQuery = null;

            // Navigate Init: Navigate to Home
            await InitNavigation();

            // Maintenance
            IsMaintenance = await CheckMaintenance();

            // Update checks are skipped during maintenance. The optional update alert appears only
            // when CheckForceUpdate returned false, so a user never sees both alerts in one start.
            if (!IsMaintenance)
            {
                // Check force update.
                if (!await CheckForceUpdate())
                {
                    // Check notify update.
                    await CheckNotifyUpdate();
                }
            }
        }

        protected override async void OnStart()
        {
            base.OnStart();
            //NOTE: インストール前ディープリンク起動時の場合はチュートリアル遷移を行わないように制御する
            if (settingService.IsLaunchedByDeferredDeeplinkAfterInstalled)
            {
                // Only a false value is overwritten. A user who already saw the tutorial keeps
                // true either way.
                if (settingService.IsTutorialDisplayed == false)
                {
                    //NOTE: インストール後の子どもをひも付けるを表示後にチュートリアルが表示されるのを防ぐため
                    //      一旦値を上書きすることでチュートリアル表示を誤作動するのを防ぐ
                    settingService.IsTutorialDisplayed = true;
                }
            }

            // Runs after the tutorial flag is adjusted, so the navigation set up inside
            // OnStartMain already sees the overwritten value.
            await OnStartMain();
        }

        protected override async void OnResume()
        {
            // Unlike OnStartMain, resume does not reinitialise navigation or check for an optional
            // update; it repeats only the maintenance and forced-update checks.
            base.OnResume();

            // Maintenance
            IsMaintenance = await CheckMaintenance();

            if (!IsMaintenance)
            {
                // Check force update.
                await CheckForceUpdate();
            }

            // The cast yields null when the main page is not a CustomNavigationView, and the
            // resume hook is then skipped. It only reaches the notification view when that view is
            // the current page.
            CustomNavigationView mainPage = App.Current.MainPage as CustomNavigationView;
            if (mainPage != null)
            {
                if (mainPage.CurrentPage is AccountNotificationView page)
                {
                    page.OnResume();
                }
            }
        }

        protected override void OnSleep()
        {
        }

        protected override void OnAppLinkRequestReceived(Uri uri)
        {
            // While the migration-failed flag is set, every incoming link is dropped without
            // navigation or tracking.
            if (settingService.IsMauiMigrateFailed) return;

            if (uri.Host.Equals("app-links.example", StringComparison.OrdinalIgnoreCase) && uri.Segments != null && uri.Query != null)
            {
                // The handler returns at once and the work runs later on the main thread, because
                // it navigates and reads MainPage. The maintenance status is fetched again there,
                // and a link arriving during maintenance is ignored without tracking.
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    // メンテナンス中は処理しない
                    if (await ViewModelLocator.Resolve<IAppEssentialService>().GetMaintenanceStatusAsync())
                    {
                        return;
                    }

                    AccountUtil.ClearBrarerenSessionIfNeeded();
                    AccountUtil.UpdateStateTermsIfNeeded();
                    var isAuthenticated = !appCacheService.IsNoAuth;
                    var mainPage = App.Current.MainPage as CustomNavigationView;
                    // Not being in the no-auth state is not enough: with an empty stored access
                    // token the user is sent to sign-in, and the link query is not stored.
                    if (isAuthenticated)
                    {
                        try
                        {
                            if (string.IsNullOrEmpty(settingService.AuthAccessToken))
                            {
                                await navigationService.NavigateToAsync<SignInViewModel>();
                            }
                            else
                            {
                                // The parsed query is kept in DeepLinkService.DeeplinkQuery so it
                                // is still there if it is not dispatched now; it is cleared
                                // further down when the user is routed to the enquete or start-up
                                // screen instead.
                                DeepLinkService.DeeplinkQuery = HttpUtility.ParseQueryString(uri.Query);
                                var deliveryInfoResponseDataModel = await deliveryInfoService.GetDeliveryInfoAsync(settingService.AuthAccessToken);
                                //送付情報ある場合、新規会員登録は表示しない
                                if (deliveryInfoResponseDataModel?.Children?.Count > 0 && !string.IsNullOrEmpty(deliveryInfoResponseDataModel?.ParentSerial))
                                {
                                    // A link with delivery info is dispatched only if auto-login
                                    // is on or the sign-in page is not showing. For example, a
                                    // result with two children and a parent serial, shown while
                                    // SignInView is on top without auto-login, leaves the query
                                    // stored but undispatched.
                                    if (settingService.IsAutoLogin || mainPage?.CurrentPage is not SignInView)
                                    {
                                        DeepLinkService.Factory(DeepLinkService.DeeplinkQuery);
                                    }
                                }
                                else//送付情報ない場合
                                {
                                    //お子様アンケート送付情報連携API（参加者リアルタイムバッチあり）
                                    var memberParentResult = await memberService.GetMemberParentAsync(new Models.Member.MemberRequestModel { CustomerNumber = string.Empty }, settingService.AuthAccessToken);
                                    if (memberParentResult != null)
                                    {
                                        DeepLinkService.DeeplinkQuery = null;
                                        // Any value other than "01" goes to the enquete
                                        // confirmation. This includes a null delivery-info result,
                                        // because the null-conditional gives null, and null is not
                                        // equal to "01".
                                        if (deliveryInfoResponseDataModel?.ApplicationKubun != "01")
                                        {
                                            // The current-page checks here and below stop the same
                                            // screen from being pushed again when several links
                                            // arrive.
                                            if (mainPage?.CurrentPage is not ChildEnqueteConfirmView)
                                            {
                                                await navigationService.NavigateToAsync<ChildEnqueteConfirmViewModel>(true); //その他
                                            }
                                        }
                                        else
                                        {
                                            if (mainPage?.CurrentPage is not StartUpView)
                                            {
                                                await navigationService.NavigateToAsync<StartUpViewModel>(); //参加登録済み（送付情報連携は済み）
                                            }
                                        }
                                    }
                                    else//送付情報ない、お子様アンケート送付情報連携API失敗
                                    {
                                        // The query stays stored here, unlike the success branch
                                        // above.
                                        await navigationService.NavigateToAsync<StartUpViewModel>();
                                    }
                                }
                            }
                            // Tracking runs on every path of this branch that does not throw,
                            // including the sign-in redirect for a missing token.
                            MeasureEvent(uri);
                        }
                        catch (Exception ex)
                        {
                            // Any failure in the API calls or dispatch falls back to sign-in
                            // unless it is already on screen. The event is still tracked and the
                            // exception recorded.
                            if (mainPage?.CurrentPage is not SignInView)
                            {
                                await navigationService.NavigateToAsync<SignInViewModel>();
                            }
                            MeasureEvent(uri);
                            DependencyService.Get<ICrashlyticsService>().RecordException(ex, null);
                        }
                    }
                    else
                    {
                        try
                        {
                            // Stored before the terms check, so a user sent to start-up for terms
                            // agreement still has the query in DeepLinkService.DeeplinkQuery.
                            DeepLinkService.DeeplinkQuery = HttpUtility.ParseQueryString(uri.Query);
                            //利用規約未同意の場合
                            if (!settingService.IsTermAgreed)
                            {
                                await navigationService.NavigateToAsync<StartUpViewModel>();
                            }
                            else //利用規約同意済みの場合
                            {
                                DeepLinkService.Factory(DeepLinkService.DeeplinkQuery);
                            }
                            MeasureEvent(uri);
                        }
                        catch (Exception ex)
                        {
                            // The exception here lands on the generic fail-safe navigation rather
                            // than sign-in, since this user is not authenticated.
                            await navigationService.FaliSafeNavigatinoAsync();
                            MeasureEvent(uri);
                            DependencyService.Get<ICrashlyticsService>().RecordException(ex, null);
                        }
                    }
                });
            }
        }

        /// <summary>
        /// App Configuration Measure
        /// </summary>
        /// <param name="uri"></param>
        private void MeasureEvent(Uri uri)
        {
            // The query is parsed again from the URI rather than read from
            // DeepLinkService.DeeplinkQuery, because that field may already have been cleared or
            // was never set on some paths.
            NameValueCollection deeplinkQuery = HttpUtility.ParseQueryString(uri.Query);
            // イベント用の値をセットする
            var eventParams = new Dictionary<string, Object> {
                { keyTo, deeplinkQuery?.Get(keyTo) ?? string.Empty },
                { keyContentId, deeplinkQuery?.Get(keyContentId) ?? string.Empty },
                { keyChild, deeplinkQuery?.Get(keyChild) ?? string.Empty },
                { keyPid, deeplinkQuery?.Get(keyPid) ?? string.Empty },
                { keyC, deeplinkQuery?.Get(keyC) ?? string.Empty },
                { keyAfAdset, deeplinkQuery?.Get(keyAfAdset) ?? string.Empty },
                { keyAfAd, deeplinkQuery?.Get(keyAfAd) ?? string.Empty },
                { keyAfChannel, deeplinkQuery?.Get(keyAfChannel) ?? string.Empty },
                { keyInflowRoute, valueInflowRoute }
            };
            TealiumSettings.TrackEvent(eventName, eventParams);
        }

        /// <summary>
        /// Load AppConfig
        /// </summary>
        private static void LoadAppConfigs()
        {
            // The release config is read from a resource embedded in the assembly that contains
            // AppConfigModel. A missing resource returns null and leaves the cached field unset.
            Stream stream = Assembly.GetAssembly(typeof(AppConfigModel)).GetManifestResourceStream("ParentsApp.Configs.app-config.release.json");
            if (stream == null) { return; }
            using (var reader = new StreamReader(stream))
            {
                appConfigs = JsonConvert.DeserializeObject<AppConfigModel>(reader.ReadToEnd());
            }
        }

        /// <summary>
        /// Load TealiumConfig
        /// </summary>
        private static void LoadTealiumConfigs()
        {
            // The initial value is overwritten in both branches below. Only a null returned from
            // GetManifestResourceStream triggers the early return.
            Stream stream = Stream.Null;
            if (DeviceUtils.IsIOS())
            {
                stream = Assembly.GetAssembly(typeof(TealiumConfigModel)).GetManifestResourceStream("ParentsApp.Configs.tealium-config.ios.release.json");
            }
            else
            {
                stream = Assembly.GetAssembly(typeof(TealiumConfigModel)).GetManifestResourceStream("ParentsApp.Configs.tealium-config.android.release.json");
            }
            if (stream == null) { return; }
            using (var reader = new StreamReader(stream))
            {
                tealiumConfigs = JsonConvert.DeserializeObject<TealiumConfigModel>(reader.ReadToEnd());
            }
        }

        /// <summary>
        /// Init App
        /// </summary>
        private void InitApp()
        {
            // Each service is resolved once and held for the life of the app. UpdateDependencies
            // is called only after all seven fields are set.
            appEssentialService = ViewModelLocator.Resolve<IAppEssentialService>();
            authService = ViewModelLocator.Resolve<IAuthService>();
            deliveryInfoService = ViewModelLocator.Resolve<IDeliveryInfoService>();
            memberService = ViewModelLocator.Resolve<IMemberService>();
            navigationService = ViewModelLocator.Resolve<INavigationService>();
            settingService = ViewModelLocator.Resolve<ISettingsService>();
            appCacheService = ViewModelLocator.Resolve<IAppCacheService>();

            ViewModelLocator.UpdateDependencies();
        }

        /// <summary>
        /// Init Navigate
        /// </summary>
        private async Task InitNavigation()
        {
            await navigationService.InitializeAsync();
        }

        /// <summary>
        /// Check force update new version
        /// if (yes) Show Update Popup. 
        /// </summary>
        private async Task<bool> CheckForceUpdate()
        {
            // Both values are fetched on every call, even while an alert from an earlier call is
            // still open.
            var isRequired = await appEssentialService.IsRequiredForceUpdate();
            var storeUrl = await appEssentialService.GetStoreUrl();
            // All three conditions must hold. Required true, a non-empty store URL and no open
            // alert shows the alert; an empty URL skips it and returns false, even if an update is
            // required.
            if (isRequired && !string.IsNullOrEmpty(storeUrl) && !isForceUpdatePopup)
            {
                isForceUpdatePopup = true;

                var mainPage = App.Current.MainPage as CustomNavigationView;
                if (mainPage?.CurrentPage != null)
                {
                    // The page behind the alert is disabled so the user cannot keep using it while
                    // a forced update is pending.
                    mainPage.CurrentPage.IsEnabled = false;
                }

                //OpenAsyncによってURLが起動時のものに戻ることを回避
                await Browser.OpenAsync((await appEssentialService.DisplayAlert(
                   Const.UPDATING_APP_POPUP_TITLE,
                   Const.UPDATING_APP_POPUP_FORCE_COMMENT,
                   Const.UPDATING_APP_POPUP_ACCEPT,
                   Const.UPDATING_APP_POPUP_CANNOT_UPDATE_ON_STORE,
                   true)) ? storeUrl : Const.URL_UPDATING_APP_POPUP_CANNOT_UPDATE_ON_STORE, BrowserLaunchMode.External);

                // The alert result chose the URL opened above: the accept button opens the store
                // URL, and the other button opens the fixed fallback page. The flag clears only
                // after the browser launch returns, and true tells OnStartMain to skip the
                // optional update.
                isForceUpdatePopup = false;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Check notify update new version
        /// if (yes) Show Update Popup.
        /// </summary>
        private async Task<bool> CheckNotifyUpdate()
        {
            // Returns true only when the user accepts the optional update and the store page is
            // opened. A rejection or a missing URL returns false.
            var isRequired = await appEssentialService.IsRequiredNotifyUpdate();
            var storeUrl = await appEssentialService.GetStoreUrl();
            if (isRequired && !string.IsNullOrEmpty(storeUrl))
            {
                if (await appEssentialService.DisplayAlert(
                   Const.UPDATING_APP_POPUP_TITLE,
                   Const.UPDATING_APP_POPUP_NOTIFY_COMMENT,
                   Const.UPDATING_APP_POPUP_ACCEPT,
                   Const.UPDATING_APP_POPUP_REJECT,
                   false))
                {
                    await Browser.OpenAsync(storeUrl, BrowserLaunchMode.External);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Check Maintenance
        /// </summary>
        /// <returns></returns>
        private async Task<bool> CheckMaintenance()
        {
            // Each call queries the server again, so a maintenance window that ends between
            // resumes is noticed on the next resume.
            var maintenanceStatusResult = await appEssentialService.GetMaintenanceStatusAsync();
            if (maintenanceStatusResult)
            {
                // Display Maintenance view only once
                if (!isMaintenanceDisplay)
                {
                    isMaintenanceDisplay = true;
                    // The maintenance info is null if the version call returns null, and it is
                    // passed to the modal as its navigation parameter anyway.
                    var maintenanceInfo = (await appEssentialService.GetAppVersionAsync())?.AppMaintenanceInfo;
                    await navigationService.NavigateToModalAsync<MaintenanceViewModel>(maintenanceInfo);
                }

                // Returns true even when the modal was already showing, so callers still skip the
                // update checks.
                return true;
            }
            else
            {
                // When maintenance has ended, any modal shown earlier is removed, and this is a
                // no-op when none was shown.
                await HideMaintenanceViewAsync();
                return false;
            }
        }

        private async Task HideMaintenanceViewAsync()
        {
            // The flag is cleared before the delay, so a concurrent call made during the wait does
            // not pop a second page.
            if (isMaintenanceDisplay)
            {
                isMaintenanceDisplay = false;
                // The pop happens one second after the check, not at once.
                await Task.Delay(1000);
                await navigationService.NavigateFromModalToPreviousPage();
            }
        }
    }
}
