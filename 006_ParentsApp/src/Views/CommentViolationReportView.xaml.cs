/*
 * Code-behind for a report-entry page that, on Android, keeps its scroll position steady while the
 * soft keyboard opens and closes. The first instance created on Android registers a single
 * process-wide handler for keyboard layout messages. That handler checks whether the topmost modal
 * page is this view, then calls SetScrollLocationY when the keyboard opens and RefreshViewSize
 * when it closes. The nowScrollY field links the two: opening saves the scroll position and
 * closing restores it, so the expected order is open, then close.
 */
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using ParentsApp.Common;
using ParentsApp.Models.Messenger;
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.Views
{
    public partial class CommentViolationReportView : ContentPage
    {
        // ViewModelの初期化処理についてはAndroidのみ行うか否か
        private static bool isViewModelInitializedForAndroid = false;

        // キーボードメッセージの受信者（プロセス中保持される）
        private static readonly object keyboardMessageRecipient = new object();

        /// <summary>
        /// SetScrollLocationYで取得したScrollView.ScrollYの値を保持する
        /// </summary>
        private double nowScrollY = 0;

        private CommentViolationReportViewModel viewModel;

        public CommentViolationReportView()
        {
            InitializeComponent();

            // InitializeComponent must run first, because it loads the XAML that provides
            // BindingContext.
            viewModel = BindingContext as CommentViolationReportViewModel;
            // ViewModelフィールドのセットアップ
            viewModel.OnLooseFocusFromInputView = LooseFocusFromInputView;

            // The flag is static, so registration happens once per process; the static handler
            // finds whichever page is current, so later instances are covered too.
            if (!isViewModelInitializedForAndroid
                && DeviceUtils.IsAndroid())
            {
                // WeakReferenceMessenger throws if the same recipient registers twice for a
                // message type. The recipient is a static object, so it is never collected.
                if (!WeakReferenceMessenger.Default.IsRegistered<AndroidKeyBoardLayoutMessage>(keyboardMessageRecipient))
                {
                    WeakReferenceMessenger.Default.Register<AndroidKeyBoardLayoutMessage>(
                        keyboardMessageRecipient,
                        (r, isOpened) =>
                        {
                            KeyboardEventHandler(isOpened.Value);
                        });
                }

                isViewModelInitializedForAndroid = true;
            }
        }

        /// <summary>
        /// InputView以外がタップされたとき、InputView以外からフォーカスを外す
        /// </summary>
        public void LooseFocusFromInputView()
        {
            ControlUtils.LooseFocusFromInputView(ReportedReasonEditor);
        }

        private void Container_Tapped(object sender, TappedEventArgs e)
        {
            LooseFocusFromInputView();
        }

        /// <summary>
        /// 通報情報入力画面のサイズを修正する
        /// 本来、この画面がキーボードでスクロールされないようにするために行っている処理だが、
        /// この画面がキーボードの表示に応じて上方向にスクロールされる事象が存在しているため、
        /// スクロールを強制するための対応のため、このメソッド内の処理を実行する方法を取っている
        /// </summary>
        public async void RefreshViewSize()
        {
            // Nudging HeightRequest by small amounts forces a re-layout, for example 800 → 800.1 →
            // 800.05 → 800 over about 300 ms.
            var currentHeight = this.Height;
            this.HeightRequest = currentHeight + 0.1;
            await Task.Delay(100);
            this.HeightRequest = currentHeight + 0.05;
            await Task.Delay(200);

            // This restores the position saved by SetScrollLocationY. If the keyboard never
            // opened, nowScrollY is still 0.
            this.HeightRequest = currentHeight;
            // ここまでの処理でMainViewコンテンツが一度リセットされ、キーボード表示位置によって少し上にスクロールされた状態で表示されるため、再度画面位置をセットする
            await this.MainView.ScrollToAsync(0, nowScrollY, false);
        }

        /// <summary>
        /// キーボードの表示に応じてコンテンツの適正位置を調整して、現状の表示位置を保持しておく
        /// </summary>
        public async void SetScrollLocationY()
        {
            // 現在のスクロール位置を保持
            nowScrollY = this.MainView.ScrollY;

            // キーボードの表示に応じて更新
            await this.MainView.ScrollToAsync(0, this.RadioLayout.Y + this.RadioButton4.Y, false);
        }

        private static void KeyboardEventHandler(bool isOpened)
        {
            // 通報画面表示中かどうかを最前画面から特定し、通報画面表示中のときだけ処理を実行する
            if (Microsoft.Maui.Controls.Application.Current.MainPage is CustomNavigationView navigationView
                && 0 < navigationView.Navigation.ModalStack.Count)
            {
                // The last entry in ModalStack is the page shown in front.
                var page = navigationView.Navigation.ModalStack[navigationView.Navigation.ModalStack.Count - 1];
                if (page is CommentViolationReportView commentViolationReportView)
                {
                    if (isOpened) { commentViolationReportView.SetScrollLocationY(); }
                    else { commentViolationReportView.RefreshViewSize(); }
                }
            }
        }
    }
}
