using Android.Views;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using Microsoft.Maui.ApplicationModel;
using ParentsApp.Services.Camera;
using ParentsApp.ViewModels;
using ParentsApp.Views;

namespace ParentsApp.Droid.Services
{
    /// <summary>
    /// カメラサービス Androidの実装です。
    /// The angle comes from the device's orientation sensor, in degrees clockwise from the natural
    /// position (0-359).
    /// </summary>
    public class CameraService : ICameraService
    {
        /// <summary>
        /// 角度のモニタリング中のリスナー。モニタリングしていない場合はnull
        /// </summary>
        private AngleListener angleListener;

        /// <summary>
        /// カメラの使用許可状況
        /// </summary>
        public bool IsAllowedCameraAccess()
        {
            return ContextCompat.CheckSelfPermission(Android.App.Application.Context, Android.Manifest.Permission.Camera) == Android.Content.PM.Permission.Granted;
        }

        /// <summary>
        /// カメラの使用拒否状況
        /// Android asks for a rationale only after the user has refused the permission once, so that
        /// is when the camera counts as denied.
        /// </summary>
        public bool IsDeniedCameraAccess()
        {
            return !IsAllowedCameraAccess()
                && ActivityCompat.ShouldShowRequestPermissionRationale(MainActivity.context, Android.Manifest.Permission.Camera);
        }

        /// <summary>
        /// カメラの設定(アプリの設定画面)を開く
        /// </summary>
        public void OpenCameraPermissionSettings()
        {
            AppInfo.ShowSettingsUI();
        }

        /// <summary>
        /// モニタリング状態であるかどうか
        /// </summary>
        public bool IsMonitoringAngle()
        {
            return angleListener != null;
        }

        /// <summary>
        /// 角度をモニタリング開始する
        /// </summary>
        /// <param name="callback">角度によって起動するコールバック</param>
        public void StartMonitoringAngle(CameraServiceParam.AngleCallback? callback)
        {
            if (angleListener != null)
            {
                return;
            }

            angleListener = new AngleListener(callback);
            // A device without an orientation sensor never calls the listener.
            if (angleListener.CanDetectOrientation())
            {
                angleListener.Enable();
            }
        }

        /// <summary>
        /// 角度をモニタリング終了する
        /// </summary>
        public void StopMonitoringAngle()
        {
            angleListener?.Disable();
            angleListener = null;
        }

        /// <summary>
        /// カメラ使用のパーミッション要求後の処理
        /// Without the camera permission the camera screen can't be used, so it is closed as its
        /// cancel button does.
        /// </summary>
        public void RequireCameraPermissionAfterProcess()
        {
            var modalStack = Microsoft.Maui.Controls.Application.Current.MainPage.Navigation.ModalStack;
            if (IsAllowedCameraAccess() || modalStack.Count == 0)
            {
                return;
            }

            var page = modalStack[modalStack.Count - 1];
            if (page is Microsoft.Maui.Controls.NavigationPage navigationPage)
            {
                page = navigationPage.CurrentPage;
            }

            if (page is PrintCameraView && page.BindingContext is PrintCameraViewModel viewModel)
            {
                MainThread.BeginInvokeOnMainThread(() => viewModel.AllCancelCommand.Execute(null));
            }
        }

        /// <summary>
        /// 端末の向きをコールバックに渡すリスナー
        /// </summary>
        private class AngleListener : OrientationEventListener
        {
            private readonly CameraServiceParam.AngleCallback? callback;

            public AngleListener(CameraServiceParam.AngleCallback? callback)
                : base(Android.App.Application.Context)
            {
                this.callback = callback;
            }

            public override void OnOrientationChanged(int orientation)
            {
                // Unknown when the device lies flat.
                if (orientation != OrientationUnknown)
                {
                    callback?.Invoke(orientation);
                }
            }
        }
    }
}
