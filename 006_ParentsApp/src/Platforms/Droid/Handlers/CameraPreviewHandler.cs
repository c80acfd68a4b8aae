using Android.OS;
using AndroidX.Lifecycle;
using Microsoft.Maui.Handlers;
using ParentsApp.Droid;
using ParentsApp.Views.CustomCamera;

namespace ParentsApp.Platforms.Droid.Handlers;

public class CameraPreviewHandler : ViewHandler<CameraPreview, CameraPreviewRenderer>
{
    public CameraPreviewHandler() : base(PropertyMapper, CommandMapper)
    {
    }

    public static IPropertyMapper<CameraPreview, CameraPreviewHandler> PropertyMapper = new PropertyMapper<CameraPreview, CameraPreviewHandler>(ViewHandler.ViewMapper);

    public static CommandMapper<CameraPreview, CameraPreviewHandler> CommandMapper = new(ViewCommandMapper);

    protected override CameraPreviewRenderer CreatePlatformView()
    {
        return new CameraPreviewRenderer(Context);
    }

    protected override void ConnectHandler(CameraPreviewRenderer platformView)
    {
        base.ConnectHandler(platformView);
        // With no virtual view, the camera is neither attached nor started.
        if (VirtualView == null) return;
        platformView.Element = VirtualView;
        platformView.initCamera(VirtualView);
    }

    protected override void DisconnectHandler(CameraPreviewRenderer platformView)
    {
        // The renderer is disposed before disposeCamera runs on it, so disposeCamera works on an
        // object that has already been disposed.
        platformView.Dispose();
        base.DisconnectHandler(platformView);
        if (VirtualView != null)
            platformView.disposeCamera(VirtualView);
    }
}
