/*
 * Handles deep links that target the account settings tab. It acts only when the navigation view's
 * current page is the main view. It finds the account settings view inside the main view, makes it
 * the selected page and initializes its view model. It then opens the sub-screen picked by the
 * "to" query value. When a value matches no sub-screen, or print settings are asked for while
 * unauthenticated, it only marks a pending deferred deep link on the view model. The base Process
 * calls Execute after the root page has been replaced with the main view.
 */
using ParentsApp.Common;
using ParentsApp.Services.AppCache;
using ParentsApp.Services.Settings;
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.Base;
using ParentsApp.Views;
using System;
using System.Collections.Specialized;
using System.Threading.Tasks;

namespace ParentsApp.Services.Deeplink
{
    /// <summary>
    /// アカウント設定画面DeeplinkPathを処理を処理するサービス。
    /// </summary>
    public class AccountSettingDeeplinkService : DeepLinkService
    {
        /// <inheritdoc/>
        public AccountSettingDeeplinkService() : base()
        {
        }

        /// <inheritdoc/>
        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <inheritdoc/>
        protected override async Task Execute(NameValueCollection query)
        {
            // When the current page is anything other than MainView, Execute does nothing and the
            // base class goes on to close the loading popup.
            if (CustomNavigationView.CurrentPage is MainView mainView)
            {
                var queryGo = query.Get("to");

                // The cast gives null if MainView has no element by this name, and the next line
                // then throws. Process catches that exception and records it.
                var accountSettingView = mainView.FindByName(nameof(AccountSettingView)) as AccountSettingView;
                var accountSettingViewModel = accountSettingView.BindingContext as AccountSettingViewModel;
                // Every routed value except "setting_account" sets the flag. For example,
                // "to=push_status" sets IsOpeningFromDeeplink to true.
                if (!(queryGo is "setting_account"))
                {
                    accountSettingViewModel.IsOpeningFromDeeplink = true;
                }

                // The tab is switched before the view model is initialized, so the sub-screen
                // below opens from an initialized account settings view model.
                mainView.CurrentPage = accountSettingView;

                await accountSettingViewModel.InitializeAsync(null);

                switch (queryGo)
                {
                    // The phone number, email and password targets all open the same account info
                    // screen.
                    case "setting_change_phonenumber":
                        await accountSettingViewModel.Helper.OpenAccountInfoAsync(accountSettingViewModel);
                        break;

                    case "setting_change_email":
                        await accountSettingViewModel.Helper.OpenAccountInfoAsync(accountSettingViewModel);
                        break;

                    case "setting_change_password":
                        await accountSettingViewModel.Helper.OpenAccountInfoAsync(accountSettingViewModel);
                        break;

                    case "setting_info":
                        await accountSettingViewModel.Helper.OpenDeliveryInfoAsync(accountSettingViewModel);
                        break;

                    case "push_status":
                        await accountSettingViewModel.Helper.OpenNotificationAsync(accountSettingViewModel);
                        break;

                    case "userpolicy":
                        await accountSettingViewModel.Helper.OpenTermAsync(accountSettingViewModel);
                        break;

                    case "print_setting":
                        // With no authenticated user, print settings are not opened. The handler
                        // falls back to the same deferred-link check as the default case.
                        if (ViewModelLocator.Resolve<IAppCacheService>().IsNoAuth)
                        {
                            CheckDeferredDeepLink(accountSettingViewModel);
                            break;
                        }

                        await accountSettingViewModel.Helper.OpenPrintSettingAsync(accountSettingViewModel);
                        break;

                    case "campaigncode_entry":
                        await accountSettingViewModel.Helper.OpenEntryCampaignCodeAsync(accountSettingViewModel);
                        break;

                    // "setting_account" and "setting_edit_child_member" land here, because both
                    // are routed to this service but have no case of their own.
                    default:
                        CheckDeferredDeepLink(accountSettingViewModel);
                        break;
                }

                // The task is not awaited, so Execute returns at once. About 2000 ms later, on a
                // thread-pool thread, the task clears the deeplink flag if it is still set. It
                // also requests the tutorial when settings show the my-page tutorial has not yet
                // been shown.
                Task.Run(async () =>
                {
                    await Task.Delay(2000);

                    if (accountSettingViewModel.IsOpeningFromDeeplink)
                    {
                        accountSettingViewModel.IsOpeningFromDeeplink = false;

                        if (ViewModelLocator.Resolve<ISettingsService>().IsBeforeTappingMyPageIcon == Const.IS_SHOWN_MYPAGE_TUTORIAL_NO)
                        {
                            accountSettingViewModel.IsTutorialRequired = true;
                        }
                    }
                });
            }
        }

        /// <inheritdoc/>
        protected override void Terminate()
        {
            base.Terminate();
        }

        /// <summary>
        /// Sets IsDeferredDeepLink only when the cache holds a non-empty deferred query. It never
        /// resets the flag.
        /// </summary>
        private void CheckDeferredDeepLink(AccountSettingViewModel viewModel)
        {
            if (!string.IsNullOrEmpty(ViewModelLocator.Resolve<IAppCacheService>().DeferredDeepLinkUriQuery))
            {
                viewModel.IsDeferredDeepLink = true;
            }
        }
    }
}
