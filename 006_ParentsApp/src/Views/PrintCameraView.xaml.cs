/*
 * Builds a rear-camera preview when the view model invokes OnAddCamera, and places it first in
 * MainGrid so later children draw over it. A device-angle callback feeds PhotoRotation on the same
 * view model.
 */
using ParentsApp.Common;
using ParentsApp.Services.Camera;
using ParentsApp.ViewModels;
using ParentsApp.Views.CustomCamera;

namespace ParentsApp.Views;

public partial class PrintCameraView : ContentPage
{
    public CameraPreview Preview;
    private PrintCameraViewModel viewModel;

    public PrintCameraView()
    {
        InitializeComponent();

        // The binding context is set during InitializeComponent, so this must follow that call.
        viewModel = BindingContext as PrintCameraViewModel;
        viewModel.OnAddCamera = AddCamera;

        NavigationPage.SetHasNavigationBar(this, false);
    }

    private void AngleCallback(double angle)
    {
        // The cast truncates toward zero, so 89.7 becomes 89.
        viewModel.PhotoRotation = (int)angle;
    }

    /// <summary>
    /// カメラの向きを検知するセンサーが未開始であれば開始する
    /// </summary>
    public void ToggleOrientationSensor()
    {
        try
        {
            var cameraService = DependencyService.Resolve<ICameraService>();
            // This check keeps repeated calls from starting a second monitor.
            if (!cameraService.IsMonitoringAngle())
            {
                cameraService.StartMonitoringAngle(AngleCallback);
            }
        }
        catch (Exception)
        {
        }
    }

    public void AddCamera()
    {
        // インスタンスを作成
        Preview = new CameraPreview()
        {
            Camera = CameraOptions.Rear // 背面カメラがデフォルト
            , HorizontalOptions = LayoutOptions.FillAndExpand
            , VerticalOptions = LayoutOptions.FillAndExpand
        };

        Grid.SetRow(Preview, 1);

        // The custom renderer reaches the shared view model through this property.
        Preview.CameraViewModelForCustomRenderer = viewModel;

        // プレビューを追加
        MainGrid.Children.Insert(0, Preview);
    }
}
