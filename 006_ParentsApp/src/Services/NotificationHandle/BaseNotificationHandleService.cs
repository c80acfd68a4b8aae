using Mopups.Services;
using ParentsApp.Common;
using ParentsApp.Models.Payloads;
using ParentsApp.Services.AppEssential;
using ParentsApp.Services.FamilyKey;
using ParentsApp.Services.Navigation;
using ParentsApp.Services.Settings;
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.Base;
using ParentsApp.Views;

namespace ParentsApp.Services.NotificationHandle
{
    /// <summary>
    /// プッシュ通知のタップで画面を開く処理の基底。ペイロードの種類ごとにサブクラスが NavigateToPage で
    /// 遷移先を開く。種類が分からないペイロードでは何もしない。
    /// </summary>
    public class BaseNotificationHandleService
    {
        public BaseNotificationHandleService(PayloadModel payload, string appFrom)
        {
            Payload = payload;
            AppFrom = appFrom;
        }

        /// <summary>
        /// 通知のペイロード
        /// </summary>
        protected PayloadModel Payload { get; }

        /// <summary>
        /// 通知の送出元
        /// </summary>
        protected string AppFrom { get; }

        protected INavigationService NavigationService => ViewModelLocator.Resolve<INavigationService>();

        protected IAppEssentialService AppEssentialService => ViewModelLocator.Resolve<IAppEssentialService>();

        protected IFamilyKeyService FamilyKeyService => ViewModelLocator.Resolve<IFamilyKeyService>();

        protected ISettingsService SettingsService => ViewModelLocator.Resolve<ISettingsService>();

        /// <summary>
        /// 通知から画面を開くかどうか。開く画面が書かれたペイロードのときだけ開く。
        /// </summary>
        public bool IsNavigateToPage()
        {
            return !string.IsNullOrEmpty(Payload?.Page);
        }

        /// <summary>
        /// 通知の画面を開く。isSkipManualLogin はログイン画面から呼ぶときに true。
        /// </summary>
        public virtual Task NavigateToPage(bool isSkipManualLogin)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// ログイン画面が表示されているかどうか
        /// </summary>
        protected bool IsVisibleSignInView()
        {
            return (Application.Current.MainPage as CustomNavigationView)?.CurrentPage is SignInView;
        }

        /// <summary>
        /// メンテナンス画面が表示されているかどうか
        /// </summary>
        protected bool IsVisibleMaintenanceView()
        {
            return Application.Current.MainPage?.Navigation.ModalStack.Any(page => page is MaintenanceView) ?? false;
        }

        /// <summary>
        /// 画面を開くまでの読み込み中表示を出す
        /// </summary>
        protected Task OpenPopup()
        {
            return MopupService.Instance.PushAsync(new DeeplinkLoadingPopupView());
        }

        /// <summary>
        /// 読み込み中表示を閉じる
        /// </summary>
        protected Task ClosePopup()
        {
            return NavigationUtil.PopRgPluginPopupAsync<DeeplinkLoadingPopupView>();
        }

        /// <summary>
        /// 表示する子どもを切り替えて、ホームを読み込み直す
        /// </summary>
        protected async Task UpdateChildAndHomeViewModel(int childIndex)
        {
            SettingsService.DisplayChildren = childIndex;
            if (ViewUtil.GetHomeView()?.BindingContext is HomeViewModel homeViewModel)
            {
                await homeViewModel.InitializeAsync(null);
            }
        }
    }
}
