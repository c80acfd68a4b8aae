/*
 * View model for a caution modal that shows a message with an optional link and a checkbox.
 * InitializeCautionModal loads the message, link text, link target, browser mode and a URL to open
 * after closing, and the bound setters raise change notifications so the view updates. The close
 * command runs CloseCautionModal, which ends the pop-up state, saves the checkbox value and opens
 * the stored URL for one icon id, then re-initializes with isShown false to clear the modal data.
 * The link command opens the target either in the system browser or in the in-app web view. Both
 * async commands block repeat taps through IsTapped and their can-execute delegates.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using ParentsApp.Models;
using ParentsApp.Services.IconAction;
using ParentsApp.ViewModels.Base;

using Command = Microsoft.Maui.Controls.Command;

namespace ParentsApp.ViewModels.Home.Modal
{
    public class HomeCautionModalViewModel : ViewModelBase
    {
        /// <summary>
        /// Set true by the async commands while their work runs, so their can-execute delegates
        /// report false until it is reset.
        /// </summary>
        private bool isTapped;

        private bool isShownCautionModal;
        private bool isCheckedCautionModal;
        private bool isShowBrowserCautionModal;
        private string cautionModalMessage;
        private string linkTextCautionModal;
        private string urlCautionModalLink;
        /// <summary>
        /// Kept from InitializeCautionModal and passed back in when closing, so it survives the
        /// reset while the other modal data is cleared.
        /// </summary>
        private int iconId;

        /// <summary>
        /// Handed to CloseCautionModal by the close command, then set back to empty when the modal
        /// is re-initialized with defaults.
        /// </summary>
        private string openingUrl;

        private readonly IconActionFacade iconAction;

        /// <summary>
        /// The facade is created here rather than injected, and CloseCautionModal uses it to open
        /// the learning-state page.
        /// </summary>
        public HomeCautionModalViewModel()
        {
            iconAction = new IconActionFacade();
        }

        /**
         * プロパティ
         */

        // 連打防止用タップフラグ
        public bool IsTapped
        {
            get
            {
                return isTapped;
            }

            set
            {
                isTapped = value;
                RaisePropertyChanged(() => IsTapped);
            }
        }

        /**
         * メッセージとリンクページOpenモーダルプロパティ
         */

        // 表示フラグ
        public bool IsShownCautionModal
        {
            get { return isShownCautionModal; }
            set
            {
                isShownCautionModal = value;
                RaisePropertyChanged(() => IsShownCautionModal);
            }
        }

        // 今後表示しないチェック
        public bool IsCheckedCautionModal
        {
            get { return isCheckedCautionModal; }
            set
            {
                isCheckedCautionModal = value;
                RaisePropertyChanged(() => IsCheckedCautionModal);
            }
        }

        // 説明メッセージ文言
        public string CautionModalMessage
        {
            get { return cautionModalMessage; }
            set
            {
                cautionModalMessage = value;
                RaisePropertyChanged(() => CautionModalMessage);
            }
        }

        // リンク文字
        public string LinkTextCautionModal
        {
            get { return linkTextCautionModal; }
            set
            {
                linkTextCautionModal = value;
                RaisePropertyChanged(() => LinkTextCautionModal);
                // IsVisibleCautionModalLinkText is computed from this field, so its notification
                // must be raised here, or a bound link would keep its old visibility.
                RaisePropertyChanged(() => IsVisibleCautionModalLinkText);
            }
        }

        // リンクの表示非表示
        public bool IsVisibleCautionModalLinkText
        {
            get
            {
                // A null or empty link text hides the link, for example after closing, when
                // InitializeCautionModal passes the default "".
                return !string.IsNullOrEmpty(linkTextCautionModal);
            }
        }

        /**
         * アクション
         */

        // 閉じる
        public ICommand CloseViewCommand => new Command(async () =>
        {
            // Set before the await so the can-execute delegate returns false while closing is
            // still in progress.
            IsTapped = true;
            await CloseCautionModal(null, openingUrl);

            // ボタンを押せるよう変更フラグ初期化
            ((Command)CloseViewCommand).ChangeCanExecute();
            IsTapped = false;
        }, () =>
        {
            // 連打防止
            return !IsTapped;
        });

        // チェックボックス 今後表示しない
        public ICommand SwitchCheckBoxCautionModalCommand => new Command(() =>
        {
            SwitchCheckBoxCautionModal();
        });

        // リンクタップ
        public ICommand TappedLinkCautionModalCommand => new Command(async () =>
        {
            // The flag is raised before the await so a second tap during browser or web view
            // opening is refused.
            IsTapped = true;
            await TappedLinkCautionModal();

            // ボタンを押せるよう変更フラグ初期化
            ((Command)TappedLinkCautionModalCommand).ChangeCanExecute();
            IsTapped = false;
        }, () =>
        {
            // 連打防止
            return !IsTapped;
        });

        /**
         * 処理
         */
        // 初期表示
        public override async Task InitializeAsync(object navigationData)
        {
            await base.InitializeAsync(navigationData);
        }


        /**
         * モーダル制御メソッド
         */
        public void InitializeCautionModal(int originIconId, bool isShown, string modalMessage = "", string linkText = "",
            string urlLink = "", bool isShowBrowser = false, string url = "")
        {
            // 受け取り
            iconId = originIconId;
            // Every argument is overwritten on each call, so calling with only an icon id and
            // false hides the modal and empties the message, link, link URL and opening URL.
            IsShownCautionModal = isShown;
            // Writes the property, so a change notification is raised and a bound checkbox is
            // cleared as well.
            IsCheckedCautionModal = false;
            CautionModalMessage = modalMessage;
            LinkTextCautionModal = linkText;
            // These two are set as fields without notifications because no bound property reads
            // them; only TappedLinkCautionModal uses them.
            urlCautionModalLink = urlLink;
            isShowBrowserCautionModal = isShowBrowser;
            // ブラウザオープン先URL
            openingUrl = url;
        }

        /**
         * 注意モーダルを閉じる
         * @param openingUrl ブラウザオープン先URL
         */
        public async Task CloseCautionModal(string closeModalFlag = null, string openingUrl = "")
        {
            // The pop-up state is ended with false first, and only when iconId is 5 is the
            // checkbox value saved and a non-empty openingUrl opened; after that the modal is
            // cleared.
            await AppEssentialService.DisplayFinishPagePopUpView(false);

            // 学習状況アイコンの場合
            if (iconId == 5)
            {
                // 今後表示しない設定値を保存
                SettingsService.IsSkipLearningStateModal = IsCheckedCautionModal;

                // オープン先URL確認
                if (!string.IsNullOrEmpty(openingUrl))
                {
                    // URLを開く
                    await iconAction.IconActionService.OpenLearningStateWithoutModal(openingUrl);
                }
            }

            // モーダル非表示・関連データ破棄
            InitializeCautionModal(iconId, false);
        }

        /**
         * リンク周り
         */

        // チェックボックス切り替え
        private void SwitchCheckBoxCautionModal()
        {
            // Each call flips the current value, so two taps return the checkbox to its previous
            // state.
            IsCheckedCautionModal = !IsCheckedCautionModal;
        }

        // リンクタップ
        private async Task TappedLinkCautionModal()
        {
            // Unlike CloseCautionModal, this call passes no argument.
            await AppEssentialService.DisplayFinishPagePopUpView();

            // True sends the link to the external system browser with its title shown; false
            // pushes the app's own web view page.
            if (isShowBrowserCautionModal)
            {
                await AppEssentialService.OpenAsync(urlCautionModalLink, new Microsoft.Maui.ApplicationModel.BrowserLaunchOptions()
                {
                    LaunchMode = Microsoft.Maui.ApplicationModel.BrowserLaunchMode.External,
                    TitleMode = Microsoft.Maui.ApplicationModel.BrowserTitleMode.Show
                });
            }
            else
            {
                await ShowWebViewAsync(urlCautionModalLink);
            }
        }

        /// <summary>
        /// Webビュー表示処理
        /// </summary>
        /// <param name="url">遷移先のURL</param>
        /// <returns></returns>
        private async Task ShowWebViewAsync(string url)
        {
            // Only ContentUrl is set on the request before navigating.
            var requestModel = new WebViewRequestModel() { ContentUrl = url };
            await NavigationService.NavigateToWebViewAsync(requestModel, false, false);
        }
    }
}
