/*
 * Saves an image file to the device gallery and handles the storage write permission that older
 * Android versions need. Below Android 10, the file is copied byte for byte into an app folder
 * under the public DCIM directory and registered with the MediaStore. From Android 10 on, the
 * image is decoded and re-encoded as JPEG into a new MediaStore entry under the same relative
 * folder. AccessConfirmation requests the permission when it is missing.
 * RequireWriteExternalStoragePermissionAfterProcess receives a grant or denial and picks which
 * screen to notify from the navigation and modal stack sizes.
 */
using Android;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Provider;

using AndroidX.Core.App;
using Microsoft.Maui.ApplicationModel;
using ParentsApp.Common;
using ParentsApp.Services.Settings;
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.Base;
using ParentsApp.Views;
using Java.IO;
using Java.Lang;
using Application = Microsoft.Maui.Controls.Application;
using File = Java.IO.File;
using Page = Microsoft.Maui.Controls.Page;
using Stream = System.IO.Stream;

namespace ParentsApp.Droid.Services.CameraRoll;
/// <summary>
/// 写真保存サービス Androidの実装です。
/// </summary>
public class CameraRollService : ParentsApp.Services.CameraRoll.ICameraRollService
{

    /// <summary>
    /// 写真を保存するディレクトリ名 DCIM配下
    /// </summary>
    const string AppDirName = "/zenvilia/";

    /// <summary>
    /// 画像をギャラリーに保存します。
    /// </summary>
    /// <param name="filepath">保存する画像のファイルパス</param>
    /// <returns>保存に成功した場合はtrue</returns>
    [Obsolete]
    public async Task<bool> SaveImageForGallery(string filepath)
    {        
        Context context = Android.App.Application.Context;
        // Android 10 (API 29, Q) is the split: older versions write the file directly and need
        // WriteExternalStorage, newer ones write through the MediaStore without it.
        if (Build.VERSION.SdkInt < BuildVersionCodes.Q)
        {
            //対象のファイルを外部ストレージ上にコピーし、ギャラリーに認識させるための処理
            File extrenalDcim = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDcim);
            FileInputStream fileInputStream = null;
            FileOutputStream fileOutputStream = null;
            // AppDirName starts and ends with a slash, so no separator is added. With DCIM at
            // /storage/emulated/0/DCIM and filepath /x/a.jpg, the target is
            // /storage/emulated/0/DCIM/zenvilia/a.jpg, and a file already there with that name is
            // overwritten.
            var outputDirPath = extrenalDcim.AbsolutePath + AppDirName;
            var outputFilePath = outputDirPath + System.IO.Path.GetFileName(filepath);
            try
            {
                if (!Directory.Exists(outputDirPath))
                {
                    Directory.CreateDirectory(outputDirPath); //アプリ名フォルダを作る
                }

                fileInputStream = new Java.IO.FileInputStream(filepath);
                fileOutputStream = new FileOutputStream(outputFilePath);
                // Copies in 512-byte chunks until Read returns 0 or less, so the source bytes
                // reach the gallery unchanged, whatever their format.
                byte[] buffer = new byte[512];
                int length;
                while ((length = fileInputStream.Read(buffer)) > 0)
                {
                    fileOutputStream.Write(buffer, 0, length);
                }

                fileOutputStream.Flush();
            }
            catch (System.Exception)
            {
                // Returning inside the catch still runs the finally block, so both streams are
                // closed on failure as well.
                return false;
            }
            finally
            {
                if (fileInputStream != null)
                {
                    fileInputStream.Close();
                }

                if (fileOutputStream != null)
                {
                    fileOutputStream.Close();
                }
            }

            var values = new ContentValues();
            // The MediaStore row points at the copied file through the _data path column and is
            // labelled image/jpeg whatever the source format. The Insert result is not checked, so
            // true follows once the copy succeeded.
            values.Put("_data", outputFilePath);
            values.Put(MediaStore.Images.Media.InterfaceConsts.MimeType, "image/jpeg");
            context.ContentResolver.Insert(MediaStore.Images.Media.ExternalContentUri, values);
        }
        else
        {
            ContentValues values = new ContentValues();
            //　RELATIVE_PATH 相対パスの指定
            values.Put(MediaStore.Images.ImageColumns.RelativePath, "DCIM/zenvilia/");
            //　DISPLAY_NAME ファイル名の指定
            values.Put(MediaStore.Images.ImageColumns.DisplayName, System.IO.Path.GetFileName(filepath));
            // DateTaken is the time of saving in milliseconds, not when the photo was taken.
            values.Put(MediaStore.Images.Media.InterfaceConsts.DateTaken, JavaSystem.CurrentTimeMillis());
            
            try
            {
                // URIを作成する
                Android.Net.Uri uri = context.ContentResolver.Insert(MediaStore.Images.Media.ExternalContentUri, values);
                // The image is decoded and compressed again as JPEG at quality 80, so the gallery
                // copy is a re-encoding of the source; any exception from the insert, decode or
                // write makes the method return false.
                Android.Graphics.Bitmap bitmap = BitmapFactory.DecodeFile(filepath);
                // URIを指定してデータ出力用ストリームを取得
                Stream stream = context.ContentResolver.OpenOutputStream(uri);
                //URIを指定して画像を保存
                bitmap.Compress(Bitmap.CompressFormat.Jpeg, 80, stream);
                stream.Close();
            }
            catch (System.Exception)
            {
                return false;
            }
        }
        // Nothing here is awaited, so the method runs synchronously and its task completes with
        // true after either branch succeeds.
        return true;
        
    }

    /// <summary>
    /// アクセス権の確認
    /// </summary>
    /// <returns></returns>
    public async Task<bool> AccessConfirmation()
    {
        //Android9以下の場合はパーミッション確認が必須
        if (Build.VERSION.SdkInt >= BuildVersionCodes.Q)
        {
            // From Android 10 on, no permission is needed and true is returned at once.
            return true;
        }
        string[] writePermission = new string[] {Manifest.Permission.WriteExternalStorage};
        Context context = Android.App.Application.Context;
        try
        {
            foreach (var permission in writePermission)
            {
                // When WriteExternalStorage is missing, the system dialog is requested through
                // MainActivity.context with PERMISSION_REQUEST_CODE_WRITE_STORAGE and false is
                // returned at once; the user's answer does not come back to this method.
                if (context.CheckSelfPermission(permission) != Permission.Granted)
                {
                    ActivityCompat.RequestPermissions((Android.App.Activity)MainActivity.context, writePermission,
                        Const.PERMISSION_REQUEST_CODE_WRITE_STORAGE);
                    return false;
                }
            }
        }
        catch (System.Exception)
        {
        }
        // An exception while checking or requesting is swallowed and reported as true.
        return true;
    }

    /// <summary>
    /// StoragePermissiongに関するActivityResultが発生したあと「印刷設定画面で印刷登録完了」「印刷登録で登録を実施」した際の後処理を
    /// 行うメソッドです。特に注釈がない場合はすべて同じ処理を行います。
    /// </summary>
    /// <param name="isGranted"></param>
    public void RequireWriteExternalStoragePermissionAfterProcess(bool isGranted)
    {
        //PrintSetting画面まではNavigationStack上に積まれているので
        //これから直前の画面判定をし、処理を変更していく
        IReadOnlyList<Page> navigatioinStack = Application.Current.MainPage.Navigation.NavigationStack;
        // The branch is picked by stack sizes, checked in this order: two navigation pages means
        // the print settings screen, one modal page means the registration screen, and three
        // navigation pages means registration reached from the camera choice dialog. Anything else
        // takes the home screen path. Because a two-page stack is tested first, a modal over two
        // pages goes to the first branch.
        IReadOnlyList<Page> modalStack = Application.Current.MainPage.Navigation.ModalStack;

        //印刷画面遷移時
        if (navigatioinStack.Count == 2)
        {
            //File/PrintSettingを処理
            if (navigatioinStack[1] is PrintSettingView)
            {
                // Granted or denied, the result is written to the view model's
                // IsEnablePrintSaveCameraRoll on the main thread.
                PrintSettingView dialog = (PrintSettingView)navigatioinStack[1];
                PrintSettingViewModel viewModel = dialog.BindingContext as PrintSettingViewModel;

                if (viewModel != null)
                {
                    //UIスレッドでフラグの反映を実施する
                    MainThread.BeginInvokeOnMainThread(() => { viewModel.IsEnablePrintSaveCameraRoll = isGranted; });
                }
            }
        }
        else if (modalStack.Count == 1)//印刷登録画面
        {
            //同意した場合だけ処理をすることにして、同意しなかったら何もしない
            if (!isGranted)
            {
                // A denial does nothing here; a grant runs the registration again through
                // OnRegister.
                return;
            }
            //PrintRegistEdit
            if (modalStack[0] is PrintRegistEditView)
            {
                PrintRegistEditView dialog = (PrintRegistEditView)modalStack[0];
                PrintRegistEditViewModel viewModel = dialog.BindingContext as PrintRegistEditViewModel;
                if (viewModel != null)
                {
                    //UIスレッドで実行
                    MainThread.BeginInvokeOnMainThread(async () => { await viewModel.OnRegister(); });
                }
            }
        }
        else if (navigatioinStack.Count == 3) //カメラ選択ダイアログで印刷登録画面
        {

            //同意した場合だけ処理をすることにして、同意しなかったら何もしない
            if (!isGranted)
            {
                return;
            }
            //PrintRegistEdit
            if (navigatioinStack[2] is PrintRegistEditView)
            {
                // Same as the modal case, except that the registration view is the third page of
                // the navigation stack.
                PrintRegistEditView dialog = (PrintRegistEditView)navigatioinStack[2];
                PrintRegistEditViewModel viewModel = dialog.BindingContext as PrintRegistEditViewModel;
                if (viewModel != null)
                {
                    //UIスレッドで実行
                    MainThread.BeginInvokeOnMainThread(async () => { await viewModel.OnRegister(); });
                }
            }
        }
        else //ホーム画面から印刷を実施した場合の処理
        {
            // Only a one-page navigation stack is handled on this path: a denial turns the saved
            // IsEnablePrintSaveCameraRoll setting off, and a grant lets a PrintItemsView on the
            // current tab stop waiting. Any other stack size does nothing.
            if (!isGranted && navigatioinStack.Count == 1)
            {
                ISettingsService settings = ViewModelLocator.Resolve<ISettingsService>();
                // アクティビティリザルトで拒否されたら設定をOFFにする
                settings.IsEnablePrintSaveCameraRoll = false;
                return;
            }

            if (isGranted && navigatioinStack.Count == 1)
            {
                MainView mainviewpage = navigatioinStack[0] as MainView;

                if (mainviewpage != null)
                {
                    PrintItemsView nextPage = mainviewpage.CurrentPage as PrintItemsView;

                    if (nextPage != null)
                    {
                        PrintItemsViewModel viewModel = nextPage.BindingContext as PrintItemsViewModel;
                        if (viewModel != null)
                        {
                            MainThread.BeginInvokeOnMainThread(() => { viewModel.FinishWaitingAndroid9Permission(); });
                        }
                    }
                }
            }

        }
    }

    /// <summary>
    /// Has an empty body and does nothing when called.
    /// </summary>
    public void SendSettingService()
    {

    }
}
