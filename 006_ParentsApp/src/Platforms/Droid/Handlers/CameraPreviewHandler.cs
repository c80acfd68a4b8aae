/*
 * Connects the cross-platform CameraPreview to an Android CameraPreviewRenderer. The renderer is
 * created in CreatePlatformView, then given its element and started in ConnectHandler. On
 * disconnect the camera is released before the renderer is disposed.
 */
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

    /// <summary>
    /// Built on ViewHandler.ViewMapper, so the standard view properties still map to the renderer,
    /// and no camera-specific properties are added.
    /// </summary>
    public static IPropertyMapper<CameraPreview, CameraPreviewHandler> PropertyMapper = new PropertyMapper<CameraPreview, CameraPreviewHandler>(ViewHandler.ViewMapper);

    public static CommandMapper<CameraPreview, CameraPreviewHandler> CommandMapper = new(ViewCommandMapper);

    protected override CameraPreviewRenderer CreatePlatformView()
    {
        return new CameraPreviewRenderer(Context);
    }

    protected override void ConnectHandler(CameraPreviewRenderer platformView)
    {
        base.ConnectHandler(platformView);
        if (VirtualView == null) return;
        // Element is assigned before initCamera, so the renderer already knows its element when
        // the camera starts.
        platformView.Element = VirtualView;
        platformView.initCamera(VirtualView);
    }

    protected override void DisconnectHandler(CameraPreviewRenderer platformView)
    {
        base.DisconnectHandler(platformView);
        if (VirtualView != null)
            platformView.disposeCamera(VirtualView);
        platformView.Dispose();
    }
}
