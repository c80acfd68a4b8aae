/*
 * Third home tutorial overlay: it binds an icon margin from the Android navigation bar height,
 * sizes its bottom strip and frame from a given inset, and on tap asks the view model for tutorial
 * view 3.
 */
using ParentsApp.Controls;
using ParentsApp.ViewModels;
using Microsoft.Maui.Controls.Shapes;

namespace ParentsApp.Views.Home;
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class HomeTutorialView3 : TutorialViewBase
{
    private const int ADJUST_MARGIN = -1;
    private const int ADJUST_LOWER_MARGIN = 60;
    private const int ADJUST_RIGHT_MARGIN = 10;
    private const int NEXT_VIEW = 3;
    private const int ZERO = 0;

    private class HomeTutorialData
    {
        public Thickness MyPageIconMargin { get; set; }
    }

    HomeViewModel viewModel;
    public HomeTutorialView3(HomeViewModel model)
    {
        // The binding context is set before the XAML loads, so bindings resolve at once.
        SetupBindingContext();
        InitializeComponent();
        viewModel = model;
        // Named elements exist only after InitializeComponent, so the base fields are set last.
        base.PageView = PageView;
        base.LowerSafeArea = LowerSafeArea;
        base.ViewGrid = ViewGrid;
    }
    public override void SetLowerSafeArea(double value)
    {
        if(value <= ZERO)
        {
            LowerSafeArea.IsVisible = false;
        }
        else
        {
            LowerSafeArea.HeightRequest = value;

            // A negative bottom margin equal to the height, e.g. 20 gives -20, offsets the strip
            // by its own height.
            double adjustValue = ADJUST_MARGIN * value;
            LowerSafeArea.Margin = new Thickness(0, 0, 0, adjustValue);
        }
        // This runs even when the strip is hidden; an inset of 20 gives a bottom margin of 80.
        FrameTutorial3.Margin = new Thickness(0, 0, ADJUST_RIGHT_MARGIN, value + ADJUST_LOWER_MARGIN);
    }

    private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        await viewModel.ShowTutorialViewAsync(NEXT_VIEW);
    }

    private void SetupBindingContext()
    {
        double convertedNavigationBarHeight = Droid.Helpers.ScreenHelper.ConvertAndroidCoordToXamCoord(Droid.Helpers.ScreenHelper.GetNavigationBarHeight());
        Thickness pageIconMargin = new Thickness(0, 0, 3, convertedNavigationBarHeight);

        BindingContext = new HomeTutorialData()
        {
            MyPageIconMargin = pageIconMargin
        };
    }
}
