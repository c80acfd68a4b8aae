using ParentsApp.Common;
using ParentsApp.Droid.Helpers;
using ParentsApp.Controls;
using ParentsApp.ViewModels;

namespace ParentsApp.Views.Home
{
    /// <summary>
    /// ホーム画面のチュートリアル2
    /// </summary>
    public partial class HomeTutorialView2 : TutorialViewBase
    {
        /// <summary>
        /// Adjust View Margin
        /// </summary>
        private const int ADJUST_MARGIN = -1;
        
        /// <summary>
        /// Adjust View Margin
        /// </summary>
        private const int ADJUST_LOWER_MARGIN = 60;
        /// <summary>
        /// Adjust Right View Margin
        /// </summary>
        private const int ADJUST_RIGHT_MARGIN = 10;
        /// <summary>
        /// Next View
        /// </summary>
        private const int NEXT_VIEW = 2;
        /// <summary>
        /// Zero
        /// </summary>
        private const int ZERO = 0;

        /// <summary>
        /// LottieView animation duration in milliseconds
        /// </summary>
        private const int ANIMATION_DURATION_MS = 2000;

        /// <summary>
        /// ViewModel
        /// </summary>
        HomeViewModel viewModel;

        /// <summary>
        /// Flag to indicate if page is disappearing
        /// </summary>
        private bool isDisappearing = false;

        /// <summary>
        /// Data
        /// </summary>
        private class HomeTutorialData
        {
            /// <summary>
            /// Margin for ShortcutMenuArea
            /// </summary>
            public Thickness ShortcutAreaMargin { get; set; }

            /// <summary>
            /// Height for ShortcutMenuArea
            /// </summary>
            public double ShortcutAreaHeight { get; set; }
        }

        /// <summary>
        /// ホーム画面のチュートリアル2
        /// </summary>
        public HomeTutorialView2(HomeViewModel model)
        {
            // Set BindingContext
            SetupBindingContext();
            // The binding context is set before InitializeComponent so the XAML bindings resolve
            // against the tutorial data when it loads. It reads the home view's Height and Y, so
            // the home shortcut menu must already be laid out.
            InitializeComponent();
            
            // Set properties
            this.viewModel = model;
            // These named elements exist only after InitializeComponent, so they are handed to the
            // base class here and not earlier.
            base.PageView = PageView;
            base.LowerSafeArea = LowerSafeArea;
            base.ViewGrid = ViewGrid;
        }
        
        /// <summary>
        /// Show the TutorialView
        /// </summary>
        public override void ShowTutorialView()
        {
            base.ShowTutorialView();
            
            int animationTimeMs = ANIMATION_DURATION_MS;
            
            // Lottieアニメーションを完全に再生するため、一定時間後にアニメーションを停止する
            Task.Run(async () => 
            {
                // RepeatCount is -1, so the hint animation would loop forever. It is stopped after
                // 2000 ms instead.
                await Task.Delay(animationTimeMs);
                // Changing a view property must happen on the main thread, not on the thread-pool
                // thread that ran the delay.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // If the page has already been left, the animation view is not touched after
                    // the delay.
                    if (isDisappearing)
                    {
                        return;
                    }
                    AnimationView.IsAnimationEnabled = false;
                });
            });
        }
        
        /// <summary>
        /// Mark the page as disappearing
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // This flag is set after the base call. The delayed callback in ShowTutorialView
            // checks it.
            isDisappearing = true;
        }
        
        /// <summary>
        /// Adjust Lower SafeArea
        /// </summary>
        /// <param name="value">Margin value</param>
        public override void SetLowerSafeArea(double value)
        {
            // A zero or negative height hides the strip, but the tutorial frame below is still
            // offset by the value.
            if (value <= ZERO)
            {
                LowerSafeArea.IsVisible = false;
            }
            else
            {
                LowerSafeArea.HeightRequest = value;
                // ADJUST_MARGIN is -1, so the bottom margin is the negative height. For example, a
                // value of 24 gives a margin of -24.
                double margiValue = ADJUST_MARGIN * value;
                LowerSafeArea.Margin = new Thickness(0, 0, 0, margiValue);
            }

            // For example, a value of 24 lifts the frame by 24 + 60 = 84.
            FrameTutorial2.Margin = new Thickness(0, 0, 0, value + ADJUST_LOWER_MARGIN);
        }
        
        /// <summary>
        /// Close Popup to Next View
        /// </summary>
        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // A tap anywhere on the overlay moves on to tutorial step 2.
            await viewModel.ShowTutorialViewAsync(NEXT_VIEW);
        }
        
        /// <summary>
        /// Set Binding Context
        /// </summary>
        private void SetupBindingContext()
        {
            // ホーム画面を取得
            var homeView = ViewUtil.GetHomeView();
            double homeShortcutMenuAreaHeight = homeView.HomeShortcutMenuAreaView.Height;
            double statusBarHeight = 0;
            double homeShortcutMenuAreaPositionY = homeView.HomeShortcutMenuAreaView.Y;

            // ステータスバーの高さを取得
            statusBarHeight = ScreenHelper.ConvertAndroidCoordToXamCoord(ScreenHelper.GetStatusBarHeight());
            
            // The highlight is placed under the status bar. The status bar height is converted
            // from Android pixels. For example, Y 120 plus a status bar of 24 gives a top margin
            // of 144.
            BindingContext = new HomeTutorialData
            {
                ShortcutAreaMargin = new Thickness(8, homeShortcutMenuAreaPositionY + statusBarHeight, 8, 0), 
                ShortcutAreaHeight = homeShortcutMenuAreaHeight
            };
        }
    }
}
