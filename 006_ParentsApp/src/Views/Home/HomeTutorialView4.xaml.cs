/*
 * Slides the fourth home tutorial panel in and out. On show, the panel's image and its text
 * component are chosen by the style code of the child currently displayed; then the frame slides
 * up by the Android navigation bar height. On hide, the frame slides down to a fixed offset before
 * the grid is hidden. The constructor sets the binding context and passes the layout elements to
 * the base class.
 */
using ParentsApp.Models.Types;
using ParentsApp.Services.Settings;
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.Base;
using ParentsApp.Common;

namespace ParentsApp.Views.Home;

public partial class HomeTutorialView4 : Controls.TutorialViewBase
{
    #region 定数定義

    // アニメーション時間
    private const uint ANIMATION_TIME = 150;

    // 次の表示ページ
    private const int NEXT_VIEW = 4;
    // チュートリアルの表示位置
    private const double POSITION_Y = 452;
    // 非活性
    private const int ZERO = 0;
    // 無料学年画像
    private const string SOURCE_TUTORIAL_IMAGE = "home_tutorial.png";

    // 小学生の時の画像比率
    private const double RATE_TUTORIAL_IMAGE_D = 1.2;
    // 小学生の時の画像
    private const string SOURCE_TUTORIAL_IMAGE_D = "home_tutorial_4d.png";
    // 中学生の時の画像比率
    private const double RATE_TUTORIAL_IMAGE_Q = 1.2;
    // 中学生の時の画像
    private const string SOURCE_TUTORIAL_IMAGE_Q = "home_tutorial_4q.png";
    // きみまなの時の画像比率
    private const double RATE_TUTORIAL_IMAGE_K = 1.2;
    // きみまなの時の画像
    private const string SOURCE_TUTORIAL_IMAGE_K = "home_tutorial_4k.png";
    #endregion 定数定義

    #region メンバ変数
    // viewModel
    private HomeViewModel viewModel;
    /// <summary>
    /// Resolved in the constructor; its DisplayChildren value selects which child's style code
    /// decides the image.
    /// </summary>
    private readonly ISettingsService settingsService;
    #endregion

    #region 機能メソッド
    // コンストラクタ
    public HomeTutorialView4(
        HomeViewModel model)
    {
        InitializeComponent();

        BindingContext = model;
        viewModel = model;
        // Gives the base class these XAML elements, so they must be assigned after
        // InitializeComponent creates them.
        base.PageView = PageView;
        base.LowerSafeArea = LowerSafeArea;
        base.ViewGrid = ViewGrid;

        settingsService = ViewModelLocator.Resolve<ISettingsService>();
    }

    // 表示処理
    public async Task ShowTutorialViewAsync()
    {
        ViewGrid.IsVisible = true;

        double positionY = 0;
        // If the converted bar height is 48, the frame ends at Y = -48, which raises it by the
        // bar's height.
        double navigationHeight =
            Droid.Helpers.ScreenHelper.ConvertAndroidCoordToXamCoord(
                Droid.Helpers.ScreenHelper.GetNavigationBarHeight());
        positionY = 0 - navigationHeight;

        var familyKeyInfo = await AccountUtil.PopFamilyKeyInfoAsync();
        // DisplayChildren is used directly as the index into Children, without a range check.
        int displayIndex = settingsService.DisplayChildren;
        string styleCode = familyKeyInfo.Children[displayIndex].StyleCode;

        // 小学生の場合
        if (StyleType.IsShogakuStyle(styleCode))
        {
            // Height scales with the view's width: with a width of 360, the height is 1.2 × 360 =
            // 432.
            TutorialImage.HeightRequest = RATE_TUTORIAL_IMAGE_D * this.Width;
            TutorialImage.Source = SOURCE_TUTORIAL_IMAGE_D;
            ComponentStyle.IsVisible = true;
        }
        // 中学生の場合
        else if (StyleType.IsChugakuStyle(styleCode))
        {
            TutorialImage.HeightRequest = RATE_TUTORIAL_IMAGE_Q * this.Width;
            TutorialImage.Source = SOURCE_TUTORIAL_IMAGE_Q;
            ComponentStyle.IsVisible = true;

        }
        // きみまなの場合
        else if (styleCode == StyleType.KBasic.Value)
        {
            TutorialImage.HeightRequest = RATE_TUTORIAL_IMAGE_K * this.Width;
            TutorialImage.Source = SOURCE_TUTORIAL_IMAGE_K;
            ComponentStyle.IsVisible = true;
        }
        else
        {
            // コース不明の場合
            TutorialImage.Source = SOURCE_TUTORIAL_IMAGE;
            // An unknown style sets no HeightRequest, so AspectFit keeps the image's own
            // proportions, and ComponentNoStyle is shown instead.
            TutorialImage.Aspect = Aspect.AspectFit;

            ComponentNoStyle.IsVisible = true;
        }

        await FrameTutorial4.TranslateTo(0, positionY, ANIMATION_TIME);
    }

    // 非表示処理
    public async Task HideTutorialViewAsync()
    {
        // Slides the frame down to 452 first, so the slide-out finishes before the grid
        // disappears.
        await FrameTutorial4.TranslateTo(0, POSITION_Y, ANIMATION_TIME);

        ViewGrid.IsVisible = false;
    }
    #endregion 機能メソッド
}
