/*
 * Base class for deep link handlers. Factory reads the "to" value and picks a subclass for it. Run
 * creates that subclass and queues its Process on the main thread. Process calls Initialize to
 * take the session. It then shows a loading popup, replaces the root with the main view and
 * captures the navigation view. Next it calls the subclass's Execute and then Terminate, and any
 * exception is recorded to Crashlytics. The finally block always decides who closes the loading
 * popup. When a deferred deep link is pending, some targets hand the closing to a view model's
 * CloseLoadingPopupAction instead of closing it directly.
 */
using ParentsApp.Models.Auth;
using ParentsApp.Services.AppCache;
using ParentsApp.Services.Auth;
using ParentsApp.Services.FamilyKey;
using ParentsApp.Services.Navigation;
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.Base;
using ParentsApp.Views;
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Reflection;
using System.Threading.Tasks;

namespace ParentsApp.Services.Deeplink
{
    /// <summary>
    /// Deeplinkを解釈し、処理するサービス基底クラス。
    /// </summary>
    public abstract class DeepLinkService
    {
        /// <summary>
        /// Deeplinkクエリパラメータコレクション。
        /// </summary>
        public static NameValueCollection DeeplinkQuery;

        /// <summary>
        /// <see cref="IAuthService"/>のdi コンストラクタ引数ない。
        /// </summary>
        private readonly IAuthService authService;

        /// <summary>
        /// <see cref="IFamilyKeyService"/>のdi コンストラクタ引数ない。
        /// </summary>
        private readonly IFamilyKeyService familyKeyService;

        /// <summary>
        /// <see cref="INavigationService"/>のdi コンストラクタ引数ない。
        /// </summary>
        private readonly INavigationService navigationService;

        /// <summary>
        /// deeplink引数でローディングのPopupViewが開かれたかどうか。
        /// </summary>
        private static bool isDeeplinkLoadingPopupView;

        /// <summary>
        /// DeepLinkサービスのインスタンスを初期化する。
        /// </summary>
        protected DeepLinkService()
        {
            // Services are resolved from the locator, so the new T() in Run needs no constructor
            // arguments.
            authService = ViewModelLocator.Resolve<IAuthService>();
            familyKeyService = ViewModelLocator.Resolve<IFamilyKeyService>();
            navigationService = ViewModelLocator.Resolve<INavigationService>();
        }

        /// <summary>
        /// セッションキー。
        /// </summary>
        protected SessionModel Session { get; set; }

        /// <summary>
        /// カスタムナビゲーションアプリケーションビュー。
        /// </summary>
        protected CustomNavigationView CustomNavigationView { get; private set; }

        /// <summary>
        /// 指定されたクエリを使用して、指定されたサービスを実行する。
        /// </summary>
        /// <typeparam name="T">サービスの型を指定する。</typeparam>
        /// <param name="query">クエリー。</param>
        public static void Run<T>(NameValueCollection query) where T : DeepLinkService, new()
        {
            // BeginInvokeOnMainThread only queues the work, so Run returns before Process starts.
            // Exceptions thrown inside Process are handled there, not by the caller.
            var serviceInstance = new T();
            MainThread.BeginInvokeOnMainThread(async () => await serviceInstance.Process(query));
        }

        /// <summary>
        ///  クエリに応じたサービス処理を実行する。
        /// </summary>
        /// <param name="query">クエリー。</param>
        public static void Factory(NameValueCollection query)
        {
            var appCacheService = ViewModelLocator.Resolve<IAppCacheService>();
            appCacheService.IsCalledFromDeeplinkOrPush = true;

            // A null query, or a missing or empty "to" value, sends the user home with a null
            // query.
            var journey = query?.Get("to");
            if (string.IsNullOrEmpty(journey))
            {
                Run<HomeDeeplinkService>(null);
                ClearDeeplinkQuery();
                return;
            }

            // For example, "to=eventlist" runs CampaignDeeplinkService. Unknown values fall to the
            // default case and run the home handler with a null query, so no parameters reach it.
            switch (journey)
            {
                case "university":
                case "plus_app":
                case "teaching_material":
                case "councel":
                case "library":
                case "operation":
                case "activity_support":
                case "lecture_rules":
                case "library_open":
                case "faq":
                case "talk":
                    Run<HomeDeeplinkService>(query);
                    break;

                case "eventlist":
                    Run<CampaignDeeplinkService>(query);
                    break;

                case "info_list":
                    Run<EducationDeeplinkService>(query);
                    break;

                case "userpolicy":
                case "print_setting":
                case "setting_info":
                case "setting_account":
                case "setting_change_phonenumber":
                case "setting_change_email":
                case "setting_change_password":
                case "setting_edit_child_member":
                case "push_status":
                case "campaigncode_entry":
                    Run<AccountSettingDeeplinkService>(query);
                    break;

                case "print_app":
                    Run<PrintDeepLinkService>(query);
                    break;

                default:
                    Run<HomeDeeplinkService>(null);
                    break;
            }

            // Process has only been queued at this point. Clearing the static field does not
            // change the query reference already captured by Run.
            ClearDeeplinkQuery();
        }

        /// <summary>
        /// ディープリンクのクエリを消去する。
        /// </summary>
        public static void ClearDeeplinkQuery()
        {
            if (DeeplinkQuery is not null)
            {
                DeeplinkQuery = null;
            }
        }

        /// <summary>
        /// サービス処理前の初期化メソッド。
        /// </summary>
        protected virtual void Initialize()
        {
            // Subclasses that override Initialize must call base, or Session stays unset.
            Session = authService.PopSessionKey(true);
        }

        /// <summary>
        /// サービス処理の実行メソッド。
        /// </summary>
        /// <param name="query">ディープリンクのクエリパラメータ。</param>
        /// <returns>== Task == ディープリンクの処理結果。</returns>
        protected virtual async Task Execute(NameValueCollection query)
        {
        }

        /// <summary>
        /// サービス処理の終了処理メソッド。
        /// </summary>
        protected virtual void Terminate()
        {
        }

        private async Task Process(NameValueCollection query)
        {
            try
            {
                Initialize();

                // PopDeeplinkLoadingPopupAsync later finds this popup by its type and removes it.
                var loadingPopupView = new DeeplinkLoadingPopupView();
                await Mopups.Services.MopupService.Instance.PushAsync(loadingPopupView, true);

                // The 100 ms delay after replacing the root comes before MainPage is read and
                // cast.
                await ViewModelLocator.Resolve<INavigationService>().ReplaceRootPage<MainViewModel>(null);
                await Task.Delay(100);

                // The as cast leaves CustomNavigationView null if MainPage is another type.
                // Execute overrides then throw when they dereference it. The finally block falls
                // through to the else branch.
                CustomNavigationView = Application.Current.MainPage as CustomNavigationView;

                await Execute(query);

                Terminate();
            }
            catch (Exception ex)
            {
                // After an exception, Terminate is skipped, but the finally block still closes or
                // hands off the popup.
                DependencyService.Get<Services.Crashlytics.ICrashlyticsService>().RecordException(ex);
            }
            finally
            {
                // A pending deferred deep link needs a captured navigation view. Without one, the
                // plain path waits one second and closes the popup.
                if (CustomNavigationView is not null && !string.IsNullOrEmpty(ViewModelLocator.Resolve<IAppCacheService>().DeferredDeepLinkUriQuery))
                {
                    // CustomNavigationView was set before this point, as checked above.
                    var mainPage = CustomNavigationView.Navigation.NavigationStack[0] as MainView;
                    // The query is null for home links sent with no parameters, so the
                    // null-conditional call yields null here.
                    var uriPathGo = query?.Get("to");

                    // With no target, closing is handed to the home view model, which is marked
                    // deferred and re-initialized. The popup stays open until that view model
                    // invokes the action.
                    if (string.IsNullOrEmpty(uriPathGo))
                    {
                        var viewModel = (mainPage.FindByName(nameof(HomeView)) as HomeView).BindingContext as HomeViewModel;
                        viewModel.CloseLoadingPopupAction = async () => await PopDeeplinkLoadingPopupAsync();
                        viewModel.IsDeferredDeepLink = true;
                        await viewModel.InitializeAsync(null);
                    }
                    else if (uriPathGo is "setting_account")
                    {
                        // For "setting_account", only the close action is assigned. The popup
                        // stays until the account settings view model calls it.
                        var viewModel = (mainPage.FindByName(nameof(AccountSettingView)) as AccountSettingView).BindingContext as AccountSettingViewModel;
                        viewModel.CloseLoadingPopupAction = async () => await PopDeeplinkLoadingPopupAsync();
                    }
                    else if (uriPathGo is "plus_app" or "teaching_material" or "operation")
                    {
                        var viewModel = (mainPage.FindByName(nameof(HomeView)) as HomeView).BindingContext as HomeViewModel;
                        // If the home view model's IsPopAnswer is true, every popup is removed,
                        // including the loading one. Otherwise only the loading popup is closed,
                        // and the tutorial is shown after 100 ms.
                        if (viewModel.IsPopAnswer)
                        {
                            try
                            {
                                await Mopups.Services.MopupService.Instance.PopAllAsync(true);
                            }
                            catch (Exception ex)
                            {
                                DependencyService.Get<Services.Crashlytics.ICrashlyticsService>()?.RecordException(ex);
                            }
                        }
                        else
                        {
                            await PopDeeplinkLoadingPopupAsync();
                            await Task.Delay(100);
                            await viewModel.ShowTutorialAsync();
                        }
                    }
                    else
                    {
                        // Other targets with a deferred query close the popup themselves after one
                        // second.
                        await Task.Delay(1000);
                        await PopDeeplinkLoadingPopupAsync();
                    }
                }
                else
                {
                    // This is the path taken with no deferred query or no navigation view: wait
                    // one second, then close the loading popup.
                    await Task.Delay(1000);
                    await PopDeeplinkLoadingPopupAsync();
                }
            }
        }

        /// <summary>
        /// ビューモデルの型に対応するページの型を取得する。
        /// </summary>
        /// <param name="viewModelType">ビューモデルの型。</param>
        /// <returns>ページの型。</returns>
        private Type GetPageTypeForViewModel(Type viewModelType)
        {
            // Replace removes every "Model" in the full name. For example,
            // "ParentsApp.ViewModels.HomeViewModel" becomes "ParentsApp.Views.HomeView", which is
            // then qualified with the view model's assembly name. Type.GetType returns null if no
            // such type exists.
            string viewName = viewModelType.FullName.Replace("Model", string.Empty);

            var viewModelAssemblyName = viewModelType.GetTypeInfo().Assembly.FullName;
            var viewAssemblyName = string.Format(CultureInfo.InvariantCulture, "{0}, {1}", viewName, viewModelAssemblyName);

            return Type.GetType(viewAssemblyName);
        }

        /// <summary>
        /// ビューモデルの型に対応するページを生成する。
        /// </summary>
        /// <param name="viewModelType">ビューモデルの型。</param>
        /// <param name="parameter">パラメータ。</param>
        /// <returns>ページ。</returns>
        private Page CreatePage(Type viewModelType, object parameter)
        {
            Type pageType = GetPageTypeForViewModel(viewModelType);
            if (pageType == null)
            {
                throw new Exception($"Cannot locate page type for {viewModelType}");
            }

            // The as cast gives null when the located type is not a Page.
            return Activator.CreateInstance(pageType) as Page;
        }

        /// <summary>
        /// 処理状態Loadingのポップアップをクローズする。
        /// </summary>
        /// <returns>処理結果。</returns>
        private async Task PopDeeplinkLoadingPopupAsync()
        {
            // Only the first loading popup found is removed. The break also stops the loop from
            // going on over the stack that the removal has just changed. A failed removal is
            // recorded and not rethrown. If no loading popup is present, nothing happens.
            foreach (var page in Mopups.Services.MopupService.Instance.PopupStack)
            {
                if (page is DeeplinkLoadingPopupView)
                {
                    try
                    {
                        await Mopups.Services.MopupService.Instance.RemovePageAsync(page, true);
                    }
                    catch (Exception ex)
                    {
                        DependencyService.Get<Services.Crashlytics.ICrashlyticsService>()?.RecordException(ex);
                    }

                    break;
                }
            }
        }
    }
}
