using System.Linq;
using Android.Content.PM;
using Microsoft.Maui.Controls;
using ParentsApp.Common;
using ParentsApp.Services.Camera;
using ParentsApp.Services.CameraRoll;
using ParentsApp.Services.Photo;

namespace ParentsApp.Droid
{
    /// <summary>
    /// AndroidManifestで宣言した権限の要求結果を処理します。
    /// </summary>
    public static class AndroidManifestUtils
    {
        /// <summary>
        /// 権限の要求結果を、要求した機能の後処理に渡します。
        /// </summary>
        /// <param name="requestCode">権限要求コード</param>
        /// <param name="permissions">要求した権限</param>
        /// <param name="grantResults">要求の結果</param>
        /// <returns>拒否された場合に表示するメッセージ。許可された場合、または後処理のない要求の場合は null</returns>
        public static string OnRequestPermissionsResultProcess(int requestCode, string[] permissions, Permission[] grantResults)
        {
            var isGranted = grantResults.Length > 0 && grantResults.All(result => result == Permission.Granted);
            if (requestCode == Const.PERMISSION_REQUEST_CODE_STRAGE)
            {
                DependencyService.Get<IPhotoService>()?.RequireReadExternalStoragePermissionAfterProcess();
                return isGranted ? null : Const.FAILURE_PRINT_CANT_ACCESS_ALBAM_MESSAGE;
            }
            if (requestCode == Const.PERMISSION_REQUEST_CODE_CAMERA)
            {
                DependencyService.Get<ICameraService>()?.RequireCameraPermissionAfterProcess();
                return isGranted ? null : Const.FAILURE_PRINT_CANT_ACCESS_CAMERA_MESSAGE;
            }
            if (requestCode == Const.PERMISSION_REQUEST_CODE_WRITE_STORAGE)
            {
                DependencyService.Get<ICameraRollService>()?.RequireWriteExternalStoragePermissionAfterProcess(isGranted);
                return isGranted ? null : Const.FAILURE_PRINT_CANT_WRITE_ALBAM_MESSAGE;
            }
            return null;
        }
    }
}
