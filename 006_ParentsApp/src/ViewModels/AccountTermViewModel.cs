using ParentsApp.ViewModels.Base;

namespace ParentsApp.ViewModels
{
    /// <summary>
    /// 利用規約画面。規約は画面の HybridWebView が表示し、ここでは戻る操作だけを扱う
    /// </summary>
    public class AccountTermViewModel : ViewModelBase
    {
        private AccountSettingViewModel accountSettingViewModel;

        public AccountTermViewModel() { }

        public override async Task InitializeAsync(object navigationData)
        {
            await base.InitializeAsync(navigationData);

            // マイページから開いたときは、遅延ディープリンクの後のチュートリアル用に保持する
            if (navigationData is AccountSettingViewModel)
            {
                accountSettingViewModel = (AccountSettingViewModel)navigationData;
            }
        }

        public async Task BackPageAsync()
        {
            // After a deferred deep link the tutorial is shown once, then the reference is
            // released so it cannot be shown again.
            if (AppCacheService.IsFromDeferredDeepLink())
            {
                await (accountSettingViewModel?.ShowTutorialAsync() ?? Task.CompletedTask);
                accountSettingViewModel = null;
            }

            await NavigationService.NavigateToPreviousPage();
        }
    }
}
