/*
 * Handles navigation from the account settings screen. Each Open, Add or Edit method pushes one
 * view model through INavigationService and passes the AccountSettingViewModel or transfer data
 * where the target needs it. OpenPrintSettingAsync skips navigation for unauthenticated users.
 * IsInputDeliveryInfo decides whether the delivery details count as entered.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ParentsApp.Services.Settings;
using ParentsApp.Services.Navigation;
using ParentsApp.Services.AppEssential;
using ParentsApp.Services.AppCache;
using ParentsApp.ViewModels.Base;
using ParentsApp.ViewModels;

namespace ParentsApp.ViewModelHelpers
{
    /// <summary>
    /// AccountSettingViewModelのヘルパー。
    /// </summary>
    public class AccountSettingViewModelHelper
    {
        private ISettingsService _settingsService;
        private INavigationService _navigationService;
        private IAppEssentialService _appEssentialService;
        private IAppCacheService _appCacheService;

        /// <summary>
        /// Services are resolved here, so ViewModelLocator must already be configured when this
        /// helper is created.
        /// </summary>
        public AccountSettingViewModelHelper()
        {
            _settingsService = ViewModelLocator.Resolve<ISettingsService>();
            _navigationService = ViewModelLocator.Resolve<INavigationService>();
            _appEssentialService = ViewModelLocator.Resolve<IAppEssentialService>();
            _appCacheService = ViewModelLocator.Resolve<IAppCacheService>();
        }

        /// <summary>
        /// The transfer object is handed to the child edit view model as its navigation parameter.
        /// </summary>
        public async Task ChildEditAsync(TransferAccountSetting transferAccountSetting)
        {
            await _navigationService.NavigateToAsync<ChildEditViewModel>(transferAccountSetting);
        }
        public async Task AddChildAsync()
        {
            await _navigationService.NavigateToAsync<AddChildViewModel>();
        }

        public async Task OpenDeliveryInfoAsync(AccountSettingViewModel viewModel)
        {
            await _navigationService.NavigateToAsync<AccountDeliveryInfoViewModel>(viewModel);
        }

        public async Task OpenAccountInfoAsync(AccountSettingViewModel viewModel)
        {
            await _navigationService.NavigateToAsync<AccountInformationChangeViewModel>(viewModel);
        }
        public async Task OpenEntryCampaignCodeAsync(AccountSettingViewModel viewModel)
        {
            await _navigationService.NavigateToAsync<EntryCampaignCodeViewModel>(viewModel);
        }

        public async Task OpenNotificationAsync(AccountSettingViewModel viewModel)
        {
            await _navigationService.NavigateToAsync<AccountNotificationViewModel>(viewModel);
        }

        public async Task OpenPrintSettingAsync(AccountSettingViewModel viewModel)
        {
            /* 未認証ユーザーは遷移しない。 */
            if (!_appCacheService.IsNoAuth)
            {
                await _navigationService.NavigateToAsync<PrintSettingViewModel>(viewModel);
            }
        }

        public async Task OpenOpinionsAndRequestsAsync()
        {
            await _navigationService.NavigateToAsync<OpinionsAndRequestsViewModel>();
        }

        public async Task OpenTermAsync(AccountSettingViewModel viewModel)
        {
            await _navigationService.NavigateToAsync<AccountTermViewModel>(viewModel);
        }

        public async Task OpenLicenseAsync()
        {
            await _navigationService.NavigateToAsync<AccountLicenseViewModel>();
        }

        public async Task AccountDeletionAsync()
        {
            await _navigationService.NavigateToAsync<AccountDeletionViewModel>();
        }
        /// <summary>
        /// Only the first interest entry is examined. The result is false for a null or empty list,
        /// an empty interest code or prefecture code, or when both are NotSelect. If only one of
        /// them is NotSelect the result is still true, e.g. an interest of NotSelect with a chosen
        /// prefecture.
        /// </summary>
        public bool IsInputDeliveryInfo(List<Models.InterestTypeModel> interest, string prefCode)
        {
            if (interest == null || interest.Count == 0)
            {
                return false;
            }

            if (string.IsNullOrEmpty(interest[0].InterestTypeCode) || string.IsNullOrEmpty(prefCode))
            {
                return false;
            }

            if (interest[0].InterestTypeCode == Models.Types.InterestType.NotSelect.Value
                && prefCode == Models.Types.PrefectureType.NotSelect.Value)
            {
                return false;
            }

            return true;
        }
    }
}
