/*
 * A MAUI view that holds which camera to use, defaulting to rear through a bindable property, and
 * a rotation angle that each set pushes into its own PrintCameraViewModel as PhotoRotation.
 */
using Microsoft.Maui.Controls;
using ParentsApp.ViewModels;

namespace ParentsApp.Views.CustomCamera;

public class CameraPreview : View
{
    public static readonly BindableProperty CameraProperty =
      BindableProperty.Create("Camera", typeof(CameraOptions), typeof(CameraPreview), CameraOptions.Rear);

    int rotationAngle = Common.Const.ANDROID_DEFAULT_ROTATION_ANGLE;
    public int RotationAngle
    {
        get => rotationAngle;
        set
        {
            rotationAngle = value;
            // The field's initial default reaches PhotoRotation only once this setter runs.
            CameraViewModelForCustomRenderer.PhotoRotation = value;
        }
    }

    public CameraOptions Camera
    {
        get => (CameraOptions)GetValue(CameraProperty);
        set => SetValue(CameraProperty, value);
    }
    public PrintCameraViewModel CameraViewModelForCustomRenderer = new PrintCameraViewModel();
}
