/*
 * Android photo service, with three members doing real work. AccessConfirmation checks the
 * image-read permission and requests it when it is missing, setting a private flag. When that flag
 * is on, RequireReadExternalStoragePermissionAfterProcess reopens the album from the print edit
 * view at the bottom of the modal stack. SaveImageAsJpeg converts a file to JPEG on API level 28
 * and later. Photo picking returns empty lists, and the remaining members do nothing or return
 * fixed values.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Provider;
using Android.Webkit;
using Java.IO;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using ParentsApp.Common;
using ParentsApp.Exceptions;
using ParentsApp.Services.Photo;
using ParentsApp.ViewModels;
using ParentsApp.Views;

namespace ParentsApp.Droid.Services.Photo
{
    /// <summary>
    /// 印刷データ閲覧、端末設定を行うサービス
    /// </summary>
    public class PhotoService : IPhotoService
    {
        /// <summary>
        /// Set when AccessConfirmation has to request permission;
        /// RequireReadExternalStoragePermissionAfterProcess reads it and always resets it.
        /// </summary>
        private bool isRequredFilePickerForAndroid;
        /// <summary>
        /// JPEG quality on the 0 to 100 scale that Bitmap.Compress takes.
        /// </summary>
        private static readonly int COMPESSION_JPEG = 80;

        /// <summary>
        /// 写真枚数
        /// Const.SELECT_PHOTO_MAX_COUNT からの差分
        /// 0の場合は添付可能な最大枚数
        /// </summary>
        public int PhotoNum { get; set; }

        /// <summary>
        /// 写真のアクセス状況を確認します
        /// </summary>
        public bool IsAllowedPhotoAccess()
        {
            //---- プロダクトで使用しないので一律falseを返す
            return false;
        }

        /// <summary>
        /// 写真を選択する
        /// </summary>
        /// <param name="isHighQuality">作成する写真を、加工していない画質にする場合はtrue</param>
        /// <returns></returns>
        public Task<List<string>> PickupImages(bool isHighQuality = true)
        {
            return Task.Run(() =>
            {
                List<string> paths = new List<string>();
                return paths;
            });
        }

        /// <summary>
        /// 写真格納ディレクトを削除する
        /// </summary>
        public void ClearFileDirectory()
        {
        }

        /// <summary>
        /// パーミッションの許諾を確認する
        /// </summary>
        public bool AccessConfirmation()
        {
            string[] permissions;

            // From API level 33, image access uses READ_MEDIA_IMAGES; lower levels use
            // READ_EXTERNAL_STORAGE.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 33)
            {
                permissions = new string[] { Android.Manifest.Permission.ReadMediaImages };
            }
            else
            {
                permissions = new string[] { Android.Manifest.Permission.ReadExternalStorage };
            }

            var context = Android.App.Application.Context;
            try
            {
                foreach (string s in permissions)
                {
                    // The first permission not granted triggers a request for the whole list and a
                    // false result; the user's answer comes later, not within this call.
                    if ((int)context.CheckSelfPermission(s) != (int)Android.Content.PM.Permission.Granted)
                    {
                        this.isRequredFilePickerForAndroid = true;
                        ActivityCompat.RequestPermissions(MainActivity.context, permissions, Const.PERMISSION_REQUEST_CODE_STRAGE);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // 特に捕捉しない
            }
            // Returns true when every permission is already granted, and also when the check
            // threw.
            return true;
        }

        public void SendSettingService()
        {
        }

        public void RequireReadExternalStoragePermissionAfterProcess()
        {
            var stackPage = Microsoft.Maui.Controls.Application.Current.MainPage.Navigation.ModalStack;
            // Acts only if a request was made and the first page on the modal stack is the print
            // edit view.
            if (isRequredFilePickerForAndroid && stackPage.Count > 0 && stackPage[0] is PrintRegistEditView)
            {
                PrintRegistEditView printRegistEditView = stackPage[0] as PrintRegistEditView;

                if (printRegistEditView.BindingContext is PrintRegistEditViewModel viewModel)
                {
                    // The album is opened on the main thread because it drives the UI.
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        await viewModel.OpenAlbumView();
                    });
                }
            }

            // Cleared in every case, so later calls do nothing until AccessConfirmation requests
            // permission again.
            isRequredFilePickerForAndroid = false;
        }

        public Task<List<string>> PickupImages(int maxcount, bool isHighQuality = true)
        {
            return Task.Run(() =>
            {
                List<string> paths = new List<string>();
                return paths;
            });
        }

        public bool CheckConvertableVersionHeicAsJpeg()
        {
            // ImageDecoder, which SaveImageAsJpeg uses, exists from API level 28, so lower levels
            // report that conversion is not possible.
            if ((int)Android.OS.Build.VERSION.SdkInt < 28)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public async Task<bool> SaveImageAsJpeg(string srcFile, string dstFile)
        {
            if ((int)Android.OS.Build.VERSION.SdkInt < 28)
            {
                // Same level check as CheckConvertableVersionHeicAsJpeg; below 28 it returns false
                // without touching either file.
                return await Task.FromResult(false);
            }

            try
            {
                var testsource = Android.Graphics.ImageDecoder.CreateSource(new Java.IO.File(srcFile));
                var testdrawable = Android.Graphics.ImageDecoder.DecodeDrawable(testsource);
                // The source is decoded to a bitmap and written as JPEG at quality 80;
                // FileMode.Create overwrites any existing destination file.
                Android.Graphics.Bitmap bmp = Android.Graphics.ImageDecoder.DecodeBitmap(testsource);
                System.IO.FileStream fs = new System.IO.FileStream(dstFile, System.IO.FileMode.Create);
                bmp.Compress(Android.Graphics.Bitmap.CompressFormat.Jpeg, COMPESSION_JPEG, fs);
                fs.Close();
                return await Task.FromResult(true);
            }
            catch (Exception ex)
            {
                // Any decode or write failure gives false.
                return await Task.FromResult(false);
            }
        }
    }
}
