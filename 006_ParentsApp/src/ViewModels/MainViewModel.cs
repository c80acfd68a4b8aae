/*
 * Prepares the main tabbed screen. On initialization it marks itself busy, hides the navigation
 * bar, and, when the navigation data is a TabParameter (the remote-notification route), broadcasts
 * a ChangeTabMessage with that tab index before handing off to the base initialization.
 */
using CommunityToolkit.Mvvm.Messaging;
using ParentsApp.ViewModels.Base;
using System.Threading.Tasks;
using ParentsApp.Models.Messenger;
using ParentsApp.Models.Navigation;

namespace ParentsApp.ViewModels
{
    public class MainViewModel : ViewModelBase
    {
        /// <summary>
        /// ナビゲーションバー表示フラグ
        /// </summary>
        private bool isNavigationBar = true;
        public bool IsNavigationBar
        {
            get { return isNavigationBar; }
            set
            {
                isNavigationBar = value;
                RaisePropertyChanged(() => IsNavigationBar);
            }
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        public override Task InitializeAsync(object navigationData)
        {
            IsBusy = true;

            // リモート通知からの遷移
            if (navigationData is TabParameter)
            {
                int tabIndex = ((TabParameter)navigationData).TabIndex;

                // Sends through the shared default messenger, so any recipient registered for
                // ChangeTabMessage switches tabs; with no recipient registered the message has no
                // effect.
                WeakReferenceMessenger.Default.Send(new ChangeTabMessage(tabIndex));
            }

            // NavigationBarを非表示にする
            IsNavigationBar = false;
            // The base task is returned rather than awaited, so callers await the base
            // initialization directly.
            return base.InitializeAsync(navigationData);
        }
    }
}
