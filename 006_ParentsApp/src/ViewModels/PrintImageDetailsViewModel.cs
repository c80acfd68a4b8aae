/*
 * Drives a modal screen that shows one print photo from the PrintCameraModel passed in at
 * navigation. From this screen the user can keep the photo, delete it, retake it with the camera,
 * or replace it from the photo library. InitializeAsync must run first: it stores the model, works
 * out whether the screen was opened from the register/edit screen, and seeds StillSource from the
 * model's Photo. Replacing runs OpenAlbumView, which gets files from GetPhotosFromPhotoLib, checks
 * their count and extension, converts HEIC/HEIF to JPEG where supported, and writes the chosen
 * path into both PrintCameraModel.Photo and StillSource. Cancel and delete hand the result back to
 * the register/edit view model through UpdateItemsSource before closing the modal.
 */
using ParentsApp.Common;
using ParentsApp.Models.Print;
using ParentsApp.Services;
using ParentsApp.Services.Photo;
using ParentsApp.Services.Print;
using System.Collections.ObjectModel;
using System.Windows.Input;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.ViewModels
{
    public class PrintImageDetailsViewModel : ViewModelBase
    {
        /// <summary>
        /// Busy flag shared by every command. Each command can execute only while it is false, sets
        /// it true while running and false afterwards, so a second tap during the work is refused.
        /// </summary>
        private bool isTapped;
        /// <summary>
        /// Holds the answer from the delete confirmation only while DeletePhotoCommand runs. It is
        /// reset to false afterwards so it never carries over to the next tap.
        /// </summary>
        private bool isDeleteOk;
        //写真登録・編集場面に表示されたかどうか
        private bool isPrintRegisterEditViewMode;
        private ObservableCollection<string> addPhotos;
        /// <summary>
        /// Path of the photo currently shown. It mirrors PrintCameraModel.Photo and becomes an
        /// empty string after a delete.
        /// </summary>
        private string stillSource;
        /// <summary>
        /// Passed to UpdateItemsSource on cancel. It is set to false whenever the photo comes from
        /// the library.
        /// </summary>
        private bool isShootingItem;
        /// <summary>
        /// Navigation parameter; Photo is written in place on this object when the photo is
        /// replaced or deleted.
        /// </summary>
        private PrintCameraModel printCameraModel;
        /// <summary>
        /// Pick limit passed on iOS, so the library returns at most one image for this single-photo
        /// screen.
        /// </summary>
        private static readonly int MAX_PICTURE_AT_IMAGE_DETAIL = 1;
        public bool IsTapped
        {
            get
            {
                return isTapped;
            }
            set
            {
                isTapped = value;
                RaisePropertyChanged(() => IsTapped);
            }
        }

        public bool IsDeleteOk
        {
            get
            {
                return isDeleteOk;
            }
            set
            {
                isDeleteOk = value;
                RaisePropertyChanged(() => IsDeleteOk);
            }
        }

        public bool IsPrintRegisterEditViewMode
        {
            get
            {
                return isPrintRegisterEditViewMode;
            }
            set
            {
                isPrintRegisterEditViewMode = value;
                RaisePropertyChanged(() => IsPrintRegisterEditViewMode);
            }
        }
        public ObservableCollection<string> AddPhotos
        {
            get
            {
                return addPhotos;
            }
            set
            {
                addPhotos = value;
                RaisePropertyChanged(() => AddPhotos);
            }
        }

        public string StillSource
        {
            get
            {
                return stillSource;
            }

            set
            {
                stillSource = value;
                RaisePropertyChanged(() => StillSource);
            }
        }

        public bool IsShootingItem
        {
            get
            {
                return isShootingItem;
            }

            set
            {
                isShootingItem = value;
                RaisePropertyChanged(() => IsShootingItem);
            }
        }

        public PrintCameraModel PrintCameraModel
        {
            get
            {
                return printCameraModel;
            }

            set
            {
                printCameraModel = value;
                RaisePropertyChanged(() => PrintCameraModel);
            }
        }

        public ICommand AllCancelCommand
        {
            get
            {
                // Closes the modal. When the screen was opened from the register/edit screen, it
                // first pushes the current path and source flag back, so a photo replaced from the
                // library reaches that screen even though cancel was pressed.
                return new Command(async () =>
                {
                    IsTapped = true;

                    // 帰る前に登録、編集日画面を更新する処理
                    if (IsPrintRegisterEditViewMode)
                    {
                        PrintCameraModel.PrintRegistEditViewModel.UpdateItemsSource(StillSource, IsShootingItem);
                    }
                    await NavigationService.NavigateFromModalToPreviousPage();

                    IsTapped = false;
                }, () => !IsTapped);
            }
        }

        public ICommand DeletePhotoCommand
        {
            get
            {
                return new Command(async () =>
                {
                    IsTapped = true;

                    var message = new DialogMessage(ParentsApp.Common.Const.VERIFICATION_DELETE_IMAGE_MESSAGE);
                    // The call waits for the user's choice; the delete branch runs only when the
                    // delete button was chosen.
                    IsDeleteOk = await AppEssentialService.DisplayAlert(string.Empty, message.Message, "削除", "いいえ", false);

                    if (IsDeleteOk)
                    {
                        // The model's photo is cleared before it is copied into StillSource, so
                        // both end up empty. The register/edit screen is then told with false as
                        // the source flag, before the modal closes.
                        AddPhotos.Clear();
                        PrintCameraModel.Photo = string.Empty;
                        StillSource = PrintCameraModel.Photo;
                        PrintCameraModel.PrintRegistEditViewModel.UpdateItemsSource(StillSource, false);

                        await NavigationService.NavigateFromModalToPreviousPage();
                    }
                    IsDeleteOk = false;

                    IsTapped = false;

                    // The analytics event is sent after the dialog whether or not the user
                    // confirmed the delete.
                    TealiumSettings.TrackEvent("event_photo_detail_del", new System.Collections.Generic.Dictionary<string, object> { { "detail_photo_del_num", "1"},
                            { "detail_photo_del_sheets", "1"},
                            { "detail_photo_del_times", "+1" }
                    });

                }, () => !IsTapped);
            }
        }

        public ICommand StartCameraAnimeCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // Opens the camera modal with an empty photo list, marks the origin as the
                    // item detail view, and passes this instance in the PrintImageDetailsViewModel
                    // property.
                    IsTapped = true;
                    //撮り直しボタン押下イベント
                    TealiumSettings.TrackEvent("event_photo_detail_retake", null);

                    // カメラ画面を開く
                    await NavigationService.NavigateToModalAsync<PrintCameraViewModel>(new PrintCameraModel
                    {
                        Photos = new System.Collections.Generic.List<string>(),
                        PrintCameraTransitionSource = PrintCameraTransitionSource.PrintItemDetailView,
                        PrintImageDetailsViewModel = this,
                    });

                    ((Command)StartCameraAnimeCommand).ChangeCanExecute();

                    IsTapped = false;

                }, () => !IsTapped);
            }
        }

        public ICommand OpenAlbumCommand
        {
            get
            {
                return new Command(() =>
                {
                    IsTapped = true;
                    // OpenAlbumView returns at its first await, so the lines after it run while
                    // the picker is still open.
                    OpenAlbumView();
                    ((Command)OpenAlbumCommand).ChangeCanExecute();

                    IsTapped = false;
                }, () => !IsTapped);
            }
        }

        /// <summary>
        /// Replaces the shown photo with one from the library. A null or empty result means nothing
        /// was picked and ends silently. Too many files, an unsupported extension or a failed
        /// conversion each show an alert and stop. Any exception shows the storage failure dialog.
        /// </summary>
        public async void OpenAlbumView()
        {
            try
            {
                var fileResults = await GetPhotosFromPhotoLib();
                if (fileResults == null || fileResults.Count() == 0)
                {
                    return;
                }

                // ファイルが撮影枚数以上ある場合はエラーを返す
                if (fileResults.Count() > Const.MaximumNumberOfShots)
                {
                    await ShowAlert(Const.MAX_PHOTO_MESSAGE);
                    return;
                }

                var photoService = DependencyService.Get<IPhotoService>();

                // heifからjpegへの変換が行われるデバイスかどうか
                var isConvertableVersionHeicAsJpeg = photoService.CheckConvertableVersionHeicAsJpeg();

                // Each accepted file overwrites Photo and StillSource, so when several come back
                // the last accepted one is kept. A rejected file returns at once and leaves
                // earlier assignments in place.
                foreach (var imagefile in fileResults)
                {
                    // 拡張子取得
                    var fileExtension = System.IO.Path.GetExtension(imagefile.FullPath).ToLower();

                    // 選択可能な写真かどうかチェック
                    switch (isConvertableVersionHeicAsJpeg)
                    {
                        // Devices that can convert HEIC accept HEIC and HEIF as well as JPEG, JPG
                        // and PNG. The extension is lowercased before these comparisons.
                        case true:
                            if (fileExtension != Const.JPEG_EXTENSION && fileExtension != Const.JPG_EXTENSION
                                && fileExtension != Const.PNG_EXTENSION && fileExtension != Const.HEIC_EXTENSION
                                && fileExtension != Const.HEIF_EXTENSION)
                            {
                                await ShowAlert(Const.FAILURE_PRINT_FILE_EXTENTION_MESSAGE);
                                return;
                            }
                            break;
                        // Other devices accept only JPEG, JPG and PNG, and get the alert text for
                        // that case.
                        case false:
                            if (fileExtension != Const.JPEG_EXTENSION && fileExtension != Const.JPG_EXTENSION
                                && fileExtension != Const.PNG_EXTENSION)
                            {
                                await ShowAlert(Const.FAILURE_PRINT_FILE_EXTENTION_MESSAGE_UNDER_P);
                                return;
                            }
                            break;
                    }

                    if (fileExtension == Const.HEIC_EXTENSION || fileExtension == Const.HEIF_EXTENSION)
                    {
                        // The JPEG is written beside the source with only the extension changed.
                        // For example, a picked .../IMG_1.heic gives .../IMG_1 plus the JPG
                        // extension, and that new path becomes the photo.
                        var dstFile = System.IO.Path.ChangeExtension(imagefile.FullPath, Const.JPG_EXTENSION);
                        var convertedJpegImage = await photoService.SaveImageAsJpeg(imagefile.FullPath, dstFile);
                        if (convertedJpegImage)
                        {
                            PrintCameraModel.Photo = dstFile;
                            StillSource = dstFile;
                            IsShootingItem = false;
                        }
                        else
                        {
                            // A failed conversion reuses the alert message for devices that cannot
                            // convert.
                            await ShowAlert(Const.FAILURE_PRINT_FILE_EXTENTION_MESSAGE_UNDER_P);
                            return;
                        }
                    }
                    else
                    {
                        PrintCameraModel.Photo = imagefile.FullPath;
                        StillSource = imagefile.FullPath;
                        IsShootingItem = false;
                    }
                }
                // Sent only when every file was accepted, because each rejection returns before
                // reaching here.
                TealiumSettings.TrackEvent("event_photo_detail_reselect", null);

            }
            catch (Exception)
            {
                // Any exception from picking, checking or converting ends up here.
                await ShowFailureDirectory();
            }
        }
        public override async Task InitializeAsync(object navigationData)
        {
            await base.InitializeAsync(navigationData);

            // navigationData must be a PrintCameraModel; the cast throws for any other type.
            PrintCameraModel = (PrintCameraModel)navigationData;
            // Only the register/edit source turns on the write-back done by AllCancelCommand.
            IsPrintRegisterEditViewMode = PrintCameraModel.PrintCameraTransitionSource == PrintCameraTransitionSource.PrintRegistEditView;
            AddPhotos = new ObservableCollection<string>();
            StillSource = PrintCameraModel.Photo;

            //ページ遷移でprint_photo_detailに移動するイベントを送信する
            TealiumSettings.TrackViewIdName("41.1.7", "print_photo_detail");

            //ページ遷移でprint_photo_detailに移動するイベントを送信する
            var calmerexService = DependencyService.Get<ParentsApp.Services.Calmerex.ICalmerexService>();
            calmerexService.ViewIdName("41.1.7", "print_photo_detail");

        }
        /// <summary>
        /// アルバムから写真を取得する
        /// </summary>
        /// <returns></returns>
        private async Task<IEnumerable<FileResult>> GetPhotosFromPhotoLib()
        {
            // Stays null when access is refused or the platform is neither iOS nor Android, which
            // the caller treats as nothing picked.
            IEnumerable<FileResult> fileResults = null;

            var photoService = DependencyService.Get<IPhotoService>();

            // iOSの場合
            if (ParentsApp.Common.DeviceUtils.IsIOS())
            {

                // Without library access on iOS, the user is asked whether to open settings.
                // Either answer returns null, so no picker opens.
                if (photoService.AccessConfirmation() == false)
                {
                    var permission = new DialogMessage(Const.AccessConfirmMessage);
                    if (await AppEssentialService.DisplayAlert(string.Empty, permission.Message, "OK", "許可しない"))
                    {
                        photoService.SendSettingService();
                    }
                    return fileResults;
                }

                photoService.PhotoNum = 0;

                var pickedImages = await photoService.PickupImages(MAX_PICTURE_AT_IMAGE_DETAIL, true);
                // Each path from the service is wrapped as a FileResult so both platforms return
                // the same type. Select is deferred, so the wrapping happens when the caller
                // enumerates.
                fileResults = pickedImages.Select(x => new FileResult(x));
            }
            // Androidの場合
            else if (ParentsApp.Common.DeviceUtils.IsAndroid())
            {

                // On Android a missing access right returns null without any prompt.
                if (photoService.AccessConfirmation() == false)
                {
                    return fileResults;
                }

                // A null options argument uses the picker's defaults, and this picker allows
                // several files. The caller's count check is what limits them.
                fileResults = await FilePicker.PickMultipleAsync(null);
            }

            return fileResults;
        }
        private void ReturnPage()
        {
            NavigationService.NavigateFromModalToPreviousPage();
        }

        private async Task ShowFailureDirectory()
        {
            // Builds the storage failure text from location, screen and error code constants; the
            // final wording comes from DialogMessage.
            var alertMessage = new DialogMessage(
                Const.LOCATION_CLIANT,
                Const.VIEW_410100,
                Const.FAILURE_PRINT_DIRECTORY_0000,
                Const.FAILURE_PRINT_DIRECTORY_MESSAGE
            );

            await AppEssentialService.DisplayAlert(Const.URL_ERROR_POPUP_TITLE, alertMessage.Message, "OK");
        }
        //エラーメッセージ表示
        private async Task ShowAlert(string message)
        {
            // Alert with no title and a single OK button.
            var alertMessage = new DialogMessage(message);
            await AppEssentialService.DisplayAlert(string.Empty, alertMessage.Message, "OK");
        }
    }
}
