/*
 * Drives a modal camera screen for print photos. InitializeAsync checks iOS camera permission,
 * seeds the photo list and shot-number label from the navigation model, and registers an
 * application-wide handler that receives each captured photo. Each capture becomes the still
 * preview and the last entry of AddPhotos, and rotated copies are cached by angle so the user can
 * turn the photo in 90° steps. Retake, shoot-another, accept and cancel commands adjust the list,
 * delete rotation files that are no longer needed and switch between the preview and still views.
 * Leaving the screen stops angle monitoring and, for the registration-edit source, sends the
 * result back by messenger.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Maui.Controls;
using ParentsApp.Common;
using ParentsApp.Models.Messenger;
using ParentsApp.Models.Print;
using ParentsApp.Services;
using ParentsApp.Services.Camera;
using ParentsApp.Services.Calmerex;
using ParentsApp.Services.Navigation;
using ParentsApp.ViewModels.Base;
using Reactive.Bindings;

namespace ParentsApp.ViewModels
{
    public class PrintCameraViewModel : ViewModelBase
    {
        //ユーザー設定のビュー情報
        readonly string viewIdConfirmation = Const.VIEW_410106;

        /// <summary>
        /// Shared CanExecute guard for the Command-based handlers; it is set while a handler runs
        /// and reset at its end.
        /// </summary>
        private bool isTapped;

        /// <summary>
        /// Shot-counter label text, or the reshooting title when the screen was opened from the
        /// item detail view.
        /// </summary>
        private string addPhotosCount;

        /// <summary>
        /// Session photo paths. A new capture and each rotation append the current photo at the
        /// end, and PhotoCancelCommand relies on this when it removes the last entry.
        /// </summary>
        private ObservableCollection<string> addPhotos;

        private bool isPreviewVisible = true;

        private bool isStillVisible = false;

        private bool isStartVisible = true;

        private bool isOneMoreVisible = true;

        /// <summary>
        /// Skips RaisePropertyChanged when the value is unchanged; RotateFileByOrientation reads it
        /// on iOS.
        /// </summary>
        public int PhotoRotation
        {
            get { return this.photoRotation; }
            set
            {
                if (this.photoRotation == value)
                    return;

                this.photoRotation = value;
                RaisePropertyChanged(() => PhotoRotation);
            }
        }
        /// <summary>
        /// Starts at the Android default angle constant; a value of 0 means captured files are used
        /// without rotation.
        /// </summary>
        private int photoRotation = Const.ANDROID_DEFAULT_ROTATION_ANGLE;

        SkService sk = new SkService();

        /// <summary>
        /// Path shown in the still view; DeleteRotateImageFile keeps this file, and
        /// RotateImageAsync swaps it in AddPhotos.
        /// </summary>
        private string stillSource;

        private PrintCameraModel printCameraModel;

        /// <summary>
        /// Maps an angle of 0, 90, 180 or 270 to the file rendered at that angle; key 0 is the
        /// unrotated capture, and the map is rebuilt for each capture.
        /// </summary>
        private Dictionary<int,String> rotateImage;

        /// <summary>
        /// Current rotation in degrees, always a key present in rotateImage.
        /// </summary>
        private int angle;

        public PrintCameraViewModel()
        {
        }

        public bool IsTapped
        {
            get { return isTapped; }
            set
            {
                isTapped = value;
                RaisePropertyChanged(() => IsTapped);
            }
        }

        public string AddPhotosCount
        {
            get { return addPhotosCount; }
            set
            {
                addPhotosCount = value;
                RaisePropertyChanged(() => AddPhotosCount);
            }
        }

        public ObservableCollection<string> AddPhotos
        {
            get { return addPhotos; }
            set
            {
                addPhotos = value;
                RaisePropertyChanged(() => AddPhotos);
            }
        }

        public bool IsPreviewVisible
        {
            get { return isPreviewVisible; }
            set
            {
                isPreviewVisible = value;
                RaisePropertyChanged(() => IsPreviewVisible);
            }
        }

        public bool IsStillVisible
        {
            get { return isStillVisible; }
            set
            {
                isStillVisible = value;
                RaisePropertyChanged(() => IsStillVisible);
            }
        }

        public bool IsStartVisible
        {
            get { return isStartVisible; }
            set
            {
                isStartVisible = value;
                RaisePropertyChanged(() => IsStartVisible);
            }
        }

        public bool IsOneMoreVisible
        {
            get { return isOneMoreVisible; }
            set
            {
                isOneMoreVisible = value;
                RaisePropertyChanged(() => IsOneMoreVisible);
            }
        }

        public string StillSource
        {
            get { return stillSource; }
            set
            {
                stillSource = value;
                RaisePropertyChanged(() => StillSource);
            }
        }

        public PrintCameraModel PrintCameraModel
        {
            get { return printCameraModel; }
            set
            {
                printCameraModel = value;
                RaisePropertyChanged(() => PrintCameraModel);
            }
        }

        /// <summary>
        /// Accepts the session photos and closes the screen; its handler is attached in
        /// InitialzeAddAsyncReactiveCommand.
        /// </summary>
        public AsyncReactiveCommand OkCommand { get; } = new AsyncReactiveCommand();

        /// <summary>
        /// Each get creates a new Command; it keeps the reviewed photo and returns to the live
        /// preview for another shot.
        /// </summary>
        public ICommand ChangeViewCommand => new Command(async () =>
        {
            IsTapped = true;

            await ChangeViewToTakePhotoAsync();

            ((Command)ChangeViewCommand).ChangeCanExecute();
            IsTapped = false;
        }, () => !IsTapped);

        public ICommand PhotoCancelCommand => new Command(async () =>
        {
            IsTapped = true;

            // Drops the photo under review, which is the last entry added.
            if (AddPhotos.Count > 0)
            {
                AddPhotos.RemoveAt(AddPhotos.Count - 1);
            }

            StillSource = null;
            if (this.PrintCameraModel.PrintCameraTransitionSource == PrintCameraTransitionSource.PrintItemDetailView)
            {
                // Reshooting from item detail shows a fixed title instead of a shot number.
                AddPhotosCount = Const.TITLE_CAMERA_RESHOOTING;
            }
            else
            {
                // For example, ExistPhotoCount 3 with one remaining session photo gives 3 + 1 +
                // NewNumberOfShots.
                AddPhotosCount = $"{PrintCameraModel.ExistPhotoCount+AddPhotos.Count+Const.NewNumberOfShots}枚目";
            }
            //画像の回転処理
            DeleteRotateImageFile(false);

            // DeleteRotateImageFile(false) above has removed every cached angle of the discarded
            // photo, including the one shown, before the view goes back to preview.
            IsPreviewVisible = true;
            IsStillVisible = false;
            IsTapped = false;

            // Teliumトラッキング
            TealiumSettings.TrackEvent("event_photo_conf_retake");

        }, () => !IsTapped);

        public ICommand AllCancelCommand => new Command(() =>
        {
            IsTapped = true;

            // Discards every photo taken in this session.
            AddPhotos.Clear();

            // Not awaited, so refreshAndDoAfterProcess(true) runs straight after.
            NavigationService.NavigateFromModalToPreviousPage();

            // Unregister and do after process.
            refreshAndDoAfterProcess(true);

            IsTapped = false;

        }, () => !IsTapped);
        /// <summary>
        /// 最大登録枚数の確認
        /// </summary>
        public async Task<bool> CheckAddPhotosCount()
        {
            // Counts saved photos plus session photos; reaching the maximum, not only exceeding
            // it, blocks another shot.
            if ((PrintCameraModel.ExistPhotoCount + AddPhotos.Count) >= Const.MaximumNumberOfShots)
            {
                await AppEssentialService.DisplayAlert(string.Empty, Const.MAX_PHOTO_MESSAGE, Const.POPUP_OK);
                return false;

            }
            return true;
        }

        /// <summary>
        /// Invoked at the end of InitializeAsync to open the camera, but only when another shot is
        /// allowed.
        /// </summary>
        public Action OnAddCamera { get; set; }

        public override async Task InitializeAsync(object navigationData)
        {
            await base.InitializeAsync(navigationData);

            // Only iOS is checked. Accepting the dialog opens the settings screen and
            // initialization continues, while refusing closes the modal and skips all setup.
            if (DeviceUtils.IsIOS())
            {
                var cameraService  = DependencyService.Resolve<ICameraService>();
                if (cameraService != null && cameraService.IsDeniedCameraAccess())
                {
                    // ユーザー設定のカメラアクセス許可がNGの場合、アイホンの設定画面に行くようにダイアログ表示
                    if (await AppEssentialService.DisplayAlert(string.Empty, Const.TO_SETTING_MESSAGE, Const.POPUP_ACCEPT, Const.POPUP_REJECT))
                    {
                        cameraService.OpenCameraPermissionSettings();
                    }
                    else
                    {
                        await NavigationService.NavigateFromModalToPreviousPage();
                        return;
                    }
                }
            }

            //navigationData チェック
            PrintCameraModel = (PrintCameraModel)navigationData;

            //ビュー初期設定
            //カメラで撮った写真を格納したリスト
            AddPhotos = new ObservableCollection<string>();
            // Seeds the session list with any photos the model already carries.
            if (PrintCameraModel!=null && PrintCameraModel.Photos!=null && PrintCameraModel.Photos.Count > 0)
            {
                foreach (var item in PrintCameraModel.Photos)
                {
                    AddPhotos.Add(item);
                }
                this.AddPhotosCount = $"{this.PrintCameraModel.Photos.Count+AddPhotos.Count+Const.NewNumberOfShots}枚目";
            }
            else if (PrintCameraModel.PrintCameraTransitionSource == PrintCameraTransitionSource.PrintItemDetailView)
            {
                AddPhotosCount = Const.TITLE_CAMERA_RESHOOTING;
            }
            else
            {
                // For example, ExistPhotoCount 3 with an empty list gives 3 + 0 +
                // NewNumberOfShots.
                AddPhotosCount = $"{PrintCameraModel.ExistPhotoCount+AddPhotos.Count+Const.NewNumberOfShots}枚目";
            }

            // The capture handler is registered here, before the camera is opened below.
            InitializeView();

            //構図合わせカメラを開く
            var canAddPhoto = await CheckAddPhotosCount();
            // Attaches the Ok and rotate handlers, once per InitializeAsync run.
            InitialzeAddAsyncReactiveCommand();
            IsStartVisible = false;
            if (canAddPhoto)
            {
                // When the limit is reached, the user sees only the maximum-photo alert and no
                // camera is opened.
                OnAddCamera?.Invoke();
            }

            if (PrintCameraModel.PrintCameraTransitionSource == PrintCameraTransitionSource.PrintItemDetailView)
            {
                IsOneMoreVisible = false;
            }
        }

        /// <summary>
        /// Forwards to the base handler, with the dialog shown by default.
        /// </summary>
        public async Task HandleException(Exception ex, bool isDialogDisplay = true)
        {
            await base.HandleException(ex, isDialogDisplay);
        }

        /// <summary>
        /// 追加するの非同期コマンドを追加
        /// </summary>
        private void InitialzeAddAsyncReactiveCommand()
        {
            // AsyncReactiveCommand stays disabled until its async handler completes, so the delay
            // keeps repeat taps from navigating twice.
            OkCommand.Subscribe(async _ =>
            {
                NavigateToNextViewAsync();

                await Task.Delay(Const.DELAY_DOUBLE_TAP_MILLI_SECOND);

            });

            // The short delay likewise keeps rotation disabled briefly after each turn.
            RotateImageCommand.Subscribe(async _ =>
            {
                await RotateImageAsync();

                await Task.Delay(50);

            });
        }

        /// <summary>
        /// 次の画面に遷移する
        /// </summary>
        private void NavigateToNextViewAsync()
        {
            // For the registration-edit source, the session photos are appended to the model's
            // list, which refreshAndDoAfterProcess then sends back.
            if (this.PrintCameraModel.PrintCameraTransitionSource == PrintCameraTransitionSource.PrintRegistEditView)
            {
                PrintCameraModel.Photos.AddRange(AddPhotos);
            }
            else if (this.PrintCameraModel.PrintCameraTransitionSource == PrintCameraTransitionSource.PrintItemDetailView)
            {
                // For the item-detail source, only the first session photo goes to the details
                // view model, flagged as newly shot; an empty list changes nothing.
                if (AddPhotos.Count > 0)
                {
                    this.PrintCameraModel.PrintImageDetailsViewModel.StillSource = AddPhotos[0];
                    this.PrintCameraModel.PrintImageDetailsViewModel.IsShootingItem = true;
                }
            }

            //画像の回転処理
            DeleteRotateImageFile(true);

            // Navigate back to Print Item Detail View.
            NavigationService.NavigateFromModalToPreviousPage();

            // Unregister and do process after modalpage.
            refreshAndDoAfterProcess();
        }

        /// <summary>
        /// Rotates by PhotoRotation degrees through SkService and blocks on Result; the returned
        /// string is used as the new path, and a PhotoRotation of 0 returns the input unchanged.
        /// </summary>
        private string RotateFileByOrientation(string filepath)
        {
            //Android device is programmed to perform rotation on init.
            if (PhotoRotation == 0)
            {
                return filepath;
            }
            var ByteArray = System.IO.File.ReadAllBytes(filepath);

            return sk.RotateSave(PhotoRotation, ByteArray, 1f, 90).Result;
        }

        /// <summary>
        /// 写真の回転
        /// </summary>
        /// <returns></returns>
        private async Task RotateImageAsync()
        {
            // Advances a quarter turn and wraps around, for example 270 becomes 0.
            var tempangle =  (angle + 90) % 360;

            //写真の回転
            if (rotateImage.ContainsKey(tempangle) == false)
            {
                // Each angle is rendered from the key-0 original by the full angle, not by turning
                // the previous output; cached angles reuse their file.
                var ByteArray = System.IO.File.ReadAllBytes(rotateImage[0]); 
                var rotateImg = await sk.RotateSave(tempangle, ByteArray, 1f, 90);
                
                // On failure, angle and StillSource stay unchanged, so the photo keeps its
                // previous orientation.
                if (string.IsNullOrEmpty(rotateImg))
                {
                    await ShowFailureTempFileMessage();
                    return;
                }
                else
                    rotateImage[tempangle] = rotateImg;
            }

            angle = tempangle;

            // Replaces the old path with the new one, which goes to the end of the list.
            AddPhotos.Remove(this.StillSource);
            StillSource = rotateImage[angle];
            AddPhotos.Add(this.StillSource);

            // Forces a collection after the full image bytes have been read and rotated.
            GC.Collect();
        }

        /// <summary>
        /// 写真の回転ための一時ファイルを消す
        /// </summary>
        private void DeleteRotateImageFile(bool isKeepStillSource)
        {
            // Null before the first capture, so there is nothing to delete yet.
            if (rotateImage == null) 
                return;

            foreach (var image in rotateImage.Values)
            {
                // With isKeepStillSource true, the shown file survives because it is the one in
                // AddPhotos; every other angle is deleted, including key 0 when it is not the one
                // shown.
                if (isKeepStillSource && image == StillSource)
                {
                    continue;
                }
                //一時ファイルの使用が中止するので、ファイルを消してください
                FileUtils.DeleteFile(image);
            }
        }

        /// <summary>
        /// 写真の再撮影
        /// </summary>
        /// <returns></returns>
        private async Task ChangeViewToTakePhotoAsync()
        {
            // The accepted photo stays in AddPhotos, so the counter advances; for example,
            // ExistPhotoCount 2 with one session photo gives 2 + 1 + NewNumberOfShots.
            if(await CheckAddPhotosCount())
            {
                AddPhotosCount = $"{PrintCameraModel.ExistPhotoCount+AddPhotos.Count+Const.NewNumberOfShots}枚目";
                //画像の回転処理
                DeleteRotateImageFile(true);

                // The unkept rotation files of the accepted photo have already been deleted above.
                IsPreviewVisible = true;
                IsStillVisible = false;
            }
        }

        /// <summary>
        /// Unregister, Stop and Start process.
        /// </summary>
        private void refreshAndDoAfterProcess(bool isCancelled = false)
        {
            // Stop camera rotation.
            DependencyService.Resolve<ICameraService>().StopMonitoringAngle();

            // From Registration_051.
            if(PrintCameraModel.PrintCameraTransitionSource == PrintCameraTransitionSource.PrintRegistEditView)
            {
                //Send phs message.
                PrintCameraResponse resp = new PrintCameraResponse
                {
                    isCancelled = isCancelled,
                    model = PrintCameraModel
                };
                // Only the registration-edit source gets a result message, carrying the model and
                // the cancel flag.
                WeakReferenceMessenger.Default.Send(new PrintManagerTakePhotosFromRegistMessage(resp));
            }

        }

        /// <summary>
        /// ビュー初期設定
        /// </summary>
        private void InitializeView()
        {
            //カメラから写真のタグをもらうのメッセージイベント
            WeakReferenceMessenger.Default.Unregister<CapturedPhotoTagByCameraMessage>(Microsoft.Maui.Controls.Application.Current);
            // Unregistering first makes this check pass, so exactly one handler is registered for
            // this instance, replacing any handler from an earlier instance.
            if (!WeakReferenceMessenger.Default.IsRegistered<CapturedPhotoTagByCameraMessage>(Microsoft.Maui.Controls.Application.Current))
            {
                // Registered on Application.Current rather than on this view model; each message
                // switches to the still view for the new photo.
                WeakReferenceMessenger.Default.Register<CapturedPhotoTagByCameraMessage>(Microsoft.Maui.Controls.Application.Current, (r, m) =>
                {
                    //写真を撮るの後、写真の大きさは4:3で表示して確認する
                    // print_photo_conf Tealium Track
                    TealiumSettings.TrackViewIdName("41.1.6", "print_photo_conf");
                    // kate log
                    DependencyService.Get<ICalmerexService>().ViewIdName("41.1.6", "print_photo_conf");

                    PhotoData resp = m.Value;
                    IsPreviewVisible = false;
                    IsStillVisible = true;

                    //Android device is programmed to perform rotation on init.
                    if (DeviceUtils.IsIOS())
                    {
                        //Trimming iamge in case of iOS
                        try
                        {
                            // On iOS the capture is trimmed using the tag's trimRatioY and then
                            // rotated by PhotoRotation, with both steps blocking on Result.
                            var trimingFilePath = sk.TrimmingImage(resp.filePath, 1f,
                                resp.trimRatioY).Result;

                            var resultPath = RotateFileByOrientation(trimingFilePath);

                            StillSource = resultPath;
                            //追加した写真のリストにtrimingFilePath追加
                            AddPhotos.Add(resultPath);

                            //画像の回転処理
                            rotateImage = new Dictionary<int,string>();
                            // Each capture starts a fresh rotation cache whose key 0 is the file
                            // now shown.
                            rotateImage[0] = resultPath;
                            angle = 0;
                        }
                        catch(Exception)
                        {
                            // Not awaited; StillSource and AddPhotos are not updated for this
                            // capture.
                            ShowFailureRotation();
                            return;
                        }
                    }
                    else
                    {
                        // On Android the received file is used as delivered, with no trimming or
                        // rotation.
                        StillSource = resp.filePath;

                        //追加した写真のリストにtrimingFilePath追加
                        AddPhotos.Add(resp.filePath);

                        //画像の回転処理
                        rotateImage = new Dictionary<int, string>();
                        rotateImage[0] = resp.filePath;
                        angle = 0;
                    }

                });
            }
        }

        /// <summary>
        /// 写真の回転
        /// </summary>
        public AsyncReactiveCommand RotateImageCommand { get; } = new AsyncReactiveCommand();

        private async Task ShowFailureRotation()
        {
            // Builds the text from location, screen and code constants and shows only its Message.
            var message = new DialogMessage(Const.LOCATION_CLIANT, "CAMERA_VIEW", Const.FAILURE_PRINT_PHOTO_ROTATE_0002, Const.FAILURE_PRINT_PHOTO_ROTATE_MESSAGE);
            await AppEssentialService.DisplayAlert(Const.URL_ERROR_POPUP_TITLE, message.Message, "OK");
        }

        private async Task ShowFailureTempFileMessage()
        {
            // Same as ShowFailureRotation, but with this screen's view id and the temporary-file
            // code.
            var message = new DialogMessage(Const.LOCATION_CLIANT, viewIdConfirmation, Const.FAILURE_PRINT_TEMP_FILE_05, Const.FAILURE_PRINT_PHOTO_ROTATE_MESSAGE);
            await AppEssentialService.DisplayAlert(Const.URL_ERROR_POPUP_TITLE, message.Message, "OK");
        }

    }
}
