/*
 * Drives the screen for registering a new print or editing a saved one, with its photos, tags,
 * children, priority, memo and reminder, and saves the result through IPrintInfoService.
 * InitializeAsync must run first: it takes the request, loads the print or empty defaults, builds
 * the tag and child lists, and fills the photo carousel. Photos arrive from the camera (via a
 * messenger message), the photo library, or the image-detail screen (via UpdateItemsSource), and
 * they collect in shared lists of pending paths until OnRegister copies them under the print's
 * folder, makes a thumbnail and writes the print list. Commands share the IsTapped flag as a tap
 * guard, and platform permission checks run on background tasks that the awaiting methods poll
 * every 100 ms.
 */
using System.Threading.Tasks;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Storage;
using ParentsApp.Common;
using ParentsApp.Models;
using ParentsApp.Models.Messenger;
using ParentsApp.Models.Print;
using ParentsApp.Services.CameraRoll;
using ParentsApp.Services.LocalPush;
using ParentsApp.Services.Notification;
using ParentsApp.Services.Photo;
using ParentsApp.Services.Print;
using ParentsApp.ViewModels.Base;
using SkiaSharp;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Input;
using Command = Microsoft.Maui.Controls.Command;
using CommunityToolkit.Mvvm.Messaging;
using ParentsApp.Services.Calmerex;

namespace ParentsApp.ViewModels
{
    /// <summary>
    /// InitializeAsync must run before any command or public method, because they dereference
    /// request, photoItems and itemModel, which only initialization sets.
    /// </summary>
    public class PrintRegistEditViewModel : ViewModelBase
    {

        /// <summary>
        /// JPEG encoding quality (0–100) used only when MakeThumbnail writes the thumbnail file.
        /// </summary>
        private const int Quality = 80;
        /// <summary>
        /// The thumbnail is always a 159×159 square; MakeThumbnail crops to a square before
        /// resizing, so the aspect ratio holds.
        /// </summary>
        private const int ThumbnailSizeWidth = 159;
        private const int ThumbnailSizeHight = 159;

        //個別マネージャー共通データ保持用
        private readonly IPrintInfoService printInfoService;
        /// <summary>
        /// Not injected; TagListConverter resolves it from ViewModelLocator each time the tag list
        /// is rebuilt.
        /// </summary>
        private ITagMasterService tagMasterService;

        //個別マネージャー画面
        private PrintRegistEditRequestModel request;
        /// <summary>
        /// A copy of the request state taken at initialization; UpdatePhotos passes it to
        /// TitleDisplay to restore the header after the camera screen returns.
        /// </summary>
        private PrintRegistEditRequestModel.RequestState previousPageFromCamera;

        //Footerボタンの色
        private const string registerOkButtonColor = "#FFBC0A";
        private const string printDarkColor = "#D6E4EF";
        /// <summary>
        /// Set by the view; the setters for IsImageDisplay, TagList and ChildList invoke it so the
        /// scroll view is measured again after content changes.
        /// </summary>
        public Action RecalcScrollViewSize { get; set; }
        /// <summary>
        /// Read only on iOS, in OpenTagEditView, to store the scroll position in ScrollY before the
        /// tag editor opens.
        /// </summary>
        public Func<double> GetParentScrollY { get; set; }

        /// <summary>
        /// OpenAlbumView compares extensions case-insensitively through ToLower; jpegExtention also
        /// ends every saved photo copy, and jpgExtention ends thumbnails and HEIC/HEIF conversions.
        /// </summary>
        readonly string jpegExtention = ".jpeg";
        readonly string jpgExtention = ".jpg";
        readonly string pngExtention = ".png";
        readonly string heicExtention = ".heic";
        readonly string heifExtention = ".heif";
        readonly string thumbnailAddName = "_thumb";
        /// <summary>
        /// Combined with viewId in OnRegister into an error code of the form "CL_{viewId}_{code}"
        /// that is shown after "(CR)" in the unknown-error message.
        /// </summary>
        readonly string errorCodePrefix = "CL";
        readonly string viewId = Const.VIEW_040201;

        /// <summary>
        /// IsBusy starts true and is cleared only by TitleDisplay, so the busy state lasts until
        /// initialization chooses a title.
        /// </summary>
        public PrintRegistEditViewModel(IPrintInfoService printInfoService)
        {
            IsBusy = true;
            this.printInfoService = printInfoService;
        }

        /// <summary>
        /// Absolute paths of photos added in this session and not yet saved; SetPhotoModel copies
        /// each into the print folder, and BackPage and CloseView clear the list.
        /// </summary>
        private List<string> temporaryItems = new List<string>();  //保存前に設定した画像データ
        /// <summary>
        /// Handed by reference to the camera screen model for each shooting session; cleared before
        /// a session and after initialization, and UpdatePhotos reads this same list instance.
        /// </summary>
        private List<string> photosFromCamera = new List<string>(); //カメラから取得した画像データ
        /// <summary>
        /// Grows for the life of the screen with every path known to come from the camera; only
        /// these paths are written to the camera roll on save, and only they trigger the
        /// camera-roll permission check.
        /// </summary>
        private List<string> temporaryPhotosFromCamera = new List<string>(); //保存前に設定した、カメラから取得した画像データ
        /// <summary>
        /// Replacement paths for already saved photos, filled by UpdateItemsSource; SetPhotoModel
        /// copies these files under new names instead of keeping the stored file name.
        /// </summary>
        private List<string> temporaryChangePhotoItems = new List<string>();//編集登録のみ、差し替え用データ

        #region publicField

        public bool IsInitialized = false;
        public double ScrollY = 0; //画面共有の為にscrollViewの位置を保持する
        /// <summary>
        /// Set true only in the Regist branch of initialization; nothing in this class resets it.
        /// </summary>
        public bool RegistMode = false;

        #endregion

        #region BindableProperty

        // 編集画面・登録画面追加フィールド
        private string modeTitle;
        public string ModeTitle
        {
            get => modeTitle;
            set
            {
                modeTitle = value;
                RaisePropertyChanged(() => ModeTitle);
            }
        }

        private bool isRegister;
        /// <summary>
        /// Besides raising the change, the setter picks the footer color from one of two hex
        /// constants, and RegistTapCommand can execute only while this is true. Edit mode starts
        /// true; Regist mode turns true once a photo is added.
        /// </summary>
        public bool IsRegister
        {
            get => isRegister;
            set
            {
                isRegister = value;
                if (isRegister)
                {
                    FooterColor = Color.FromArgb(registerOkButtonColor);
                }
                else
                {
                    FooterColor = Color.FromArgb(printDarkColor);
                }
                RaisePropertyChanged(() => IsRegister);
            }
        }

        private Color footerColor;
        public Color FooterColor
        {
            get => footerColor;
            set
            {
                footerColor = value;
                RaisePropertyChanged(() => FooterColor);
            }
        }

        private bool isTapped;
        /// <summary>
        /// Shared tap guard: every command sets it before its work and clears it after, and each
        /// CanExecute requires it to be false.
        /// </summary>
        public bool IsTapped
        {
            get => isTapped;
            set
            {
                isTapped = value;
                RaisePropertyChanged(() => IsTapped);
            }
        }

        /// <summary>
        /// TitleDisplay sets it true for Edit and false for Regist; OnRegister reads the backing
        /// field to decide whether to append the item and which analytics event to send.
        /// </summary>
        private bool isEditHeder;
        public bool IsEditHeder
        {
            get => isEditHeder;
            set
            {
                isEditHeder = value;
                RaisePropertyChanged(() => IsEditHeder);
            }
        }

        private bool isImageDisplay;
        /// <summary>
        /// Shows or hides the photo carousel; setting it also triggers RecalcScrollViewSize.
        /// </summary>
        public bool IsImageDisplay
        {
            get => isImageDisplay;
            set
            {
                isImageDisplay = value;
                RaisePropertyChanged(() => IsImageDisplay);
                RecalcScrollViewSize?.Invoke();
            }
        }

        private bool isImportantEnabled;
        public bool IsImportantEnabled
        {
            get => isImportantEnabled;
            set
            {
                isImportantEnabled = value;
                RaisePropertyChanged(() => IsImportantEnabled);
            }
        }

        //自由記入タグの情報保持用
        private bool isTagEdit;
        /// <summary>
        /// False after initialization and true once ReloadTags runs; CloseView then writes the
        /// chosen tags back and goes through BackPage instead of simply closing.
        /// </summary>
        public bool IsTagEdit
        {
            get => isTagEdit;
            set
            {
                isTagEdit = value;
                RaisePropertyChanged(() => IsTagEdit);
            }
        }

        private bool isExistsTags;
        public bool IsExistsTags
        {
            get => isExistsTags;
            set
            {
                isExistsTags = value;
                RaisePropertyChanged(() => IsExistsTags);
            }
        }

        private ObservableCollection<TagSelectData> tagList;
        public ObservableCollection<TagSelectData> TagList
        {
            get { return tagList; }
            set
            {
                tagList = value;
                RaisePropertyChanged(() => TagList);
                RecalcScrollViewSize?.Invoke();
            }
        }

        private bool isReminderEnabled;
        public bool IsReminderEnabled
        {
            get => isReminderEnabled;
            set
            {
                isReminderEnabled = value;
                RaisePropertyChanged(() => IsReminderEnabled);
            }
        }

        /// <summary>
        /// Re-entry guard for OnRegister: set before any storage work and reset only on failure of
        /// register or delete, so a second tap during or after a save does nothing. CloseView also
        /// sets it.
        /// </summary>
        private bool isRegisterNow;

        private List<string> photoViewItemsSource;
        /// <summary>
        /// Absolute file paths shown in the carousel, ordered as saved photos first and then
        /// temporaryItems. Callers assign null before the new list so the bound view sees two
        /// changes and rebuilds.
        /// </summary>
        public List<string> PhotoViewItemsSource
        {
            get => photoViewItemsSource;
            set
            {
                photoViewItemsSource = value;
                RaisePropertyChanged(() => PhotoViewItemsSource);
            }
        }

        private string memoText;
        public string MemoText
        {
            get => memoText;
            set
            {
                memoText = value;
                RaisePropertyChanged(() => MemoText);
            }
        }

        private DateTime reminderDate;
        /// <summary>
        /// Only the date part is used when the reminder is saved; the time of day comes from
        /// ReminderTime.
        /// </summary>
        public DateTime ReminderDate
        {
            get => reminderDate;
            set
            {
                reminderDate = value;
                RaisePropertyChanged(() => ReminderDate);
            }
        }

        private TimeSpan reminderTime;
        public TimeSpan ReminderTime
        {
            get => reminderTime;
            set
            {
                reminderTime = value;
                RaisePropertyChanged(() => ReminderTime);
            }
        }

        /// <summary>
        /// Root folder for print photos; stored photo paths are relative, as "/{Id}/{file}", and
        /// become usable file paths by appending them to this value.
        /// </summary>
        private string photoDir;
        /// <summary>
        /// Path of the photo last opened in the image-detail screen; UpdateItemsSource replaces or
        /// removes the entry equal to it.
        /// </summary>
        private string imageTempPath;
        private ParentsApp.ViewModelHelpers.PrintRegistEditViewModelHelper helper = new ();

        /// <summary>
        /// Saved photos of the print. During editing their paths are absolute; SetPhotoModel turns
        /// them back into relative paths and appends the new photos.
        /// </summary>
        private List<PhotoModel> photoItems;    //状況により入力となる変更前データ
        /// <summary>
        /// In Edit mode the request's own PrintItemModel, in Regist mode a new one; OnRegister may
        /// swap it for the instance loaded from storage.
        /// </summary>
        private ParentsApp.Models.Print.PrintItemModel itemModel;   //状況により入力となる変更前データ

        /// <summary>
        /// Result of the last tag-master load; only isSuccess and the tag list are read in
        /// TagListConverter.
        /// </summary>
        private (TagMasterModel tagMasterData, bool isSuccess) tagData;

        #endregion

        #region Command

        /// <summary>
        /// Each command below follows the same shape: set IsTapped, await the action, ask for
        /// CanExecute to be re-evaluated, clear IsTapped.
        /// </summary>
        public ICommand CloseViewCommand => new Command(async () =>
        {
            IsTapped = true;
            await CloseView();
            ((Command)CloseViewCommand).ChangeCanExecute();
            IsTapped = false;
        }, () => !IsTapped);

        //削除ボタンコマンド
        public ICommand DeletePrintInfoCommand => new Command(async () =>
        {
            IsTapped = true;
            await OnDelete();
            ((Command)DeletePrintInfoCommand).ChangeCanExecute();
            IsTapped = false;
        }, () => !IsTapped);

        public ICommand ImageTapCommand => new Command<string>(async path =>
        {
            IsTapped = true;
            await OpenImageView(path);
            ((Command)PrintInformationTapCommand).ChangeCanExecute();
            IsTapped = false;
        }, path => !IsTapped);

        /// <summary>
        /// The two web-page commands also need IsConnected, so they cannot run offline.
        /// </summary>
        public ICommand PrintInformationTapCommand => new Command(async () =>
        {
            IsTapped = true;
            await OpenWebViewViewAsync(App.AppConfigs.AboutPrintManagementUrl);
            ((Command)PrintInformationTapCommand).ChangeCanExecute();
            IsTapped = false;
        }, () => IsConnected && !IsTapped);

        public ICommand AboutReminderTapCommand => new Command(async () =>
        {
            IsTapped = true;
            await OpenWebViewViewAsync(App.AppConfigs.AboutReminderUrl);
            ((Command)AboutReminderTapCommand).ChangeCanExecute();
            IsTapped = false;
        }, () => IsConnected && !IsTapped);

        public ICommand OpenShootingCommand => new Command(async () =>
        {
            IsTapped = true;
            await OpenPrintShootingView();
            ((Command)OpenShootingCommand).ChangeCanExecute();
            IsTapped = false;
        }, () => !IsTapped);

        public ICommand OpenAlbumCommand => new Command(async () =>
        {
            IsTapped = true;
            await OpenAlbumView();
            ((Command)OpenAlbumCommand).ChangeCanExecute();
            IsTapped = false;
        }, () => !IsTapped);

        public ICommand TagEditTapCommand => new Command(async () =>
        {
            IsTapped = true;
            await OpenTagEditView();
            ((Command)TagEditTapCommand).ChangeCanExecute();
            IsTapped = false;
        }, () => !IsTapped);

        /// <summary>
        /// Runs synchronously; tapping a tag row toggles its selection through UpdateTags.
        /// </summary>
        public ICommand TagTapCommand => new Command<TagSelectData>(selectTagData =>
        {
            IsTapped = true;
            UpdateTags(selectTagData);
            ((Command)TagTapCommand).ChangeCanExecute();
            IsTapped = false;
        }, path => !IsTapped);

        /// <summary>
        /// Runs only while IsRegister is true, i.e. once the print has at least one photo or is
        /// being edited.
        /// </summary>
        public ICommand RegistTapCommand => new Command(async () =>
        {
            IsTapped = true;
            await OnRegister();
            ((Command)RegistTapCommand).ChangeCanExecute();
            IsTapped = false;
        }, () => !IsTapped && IsRegister);

        #endregion


        #region DataList

        private ObservableCollection<TagModel> tags;
        public ObservableCollection<TagModel> Tags
        {
            get { return tags; }
            set
            {
                tags = value;
                RaisePropertyChanged(() => Tags);
            }
        }

        private IReadOnlyList<ChildSelectData> childList;

        public IReadOnlyList<ChildSelectData> ChildList
        {
            get { return childList; }
            set
            {
                childList = value;
                RaisePropertyChanged(() => ChildList);
                RecalcScrollViewSize?.Invoke();
            }
        }

        /// <summary>
        /// Toggles the tapped child's selection; the match is by value through
        /// ChildSelectData.Equals.
        /// </summary>
        public ICommand ChildTapCommand => new Command<ChildSelectData>(selectedChildData =>
        {
            IsTapped = true;
            UpdateChild(selectedChildData);
            ((Command)ChildTapCommand).ChangeCanExecute();
            IsTapped = false;
        }, path => !IsTapped);

        /// <summary>
        /// One selectable tag row: id and name come from the tag master, and IsRegister marks the
        /// tag as chosen for this print; its change notifications let a toggle redraw the row.
        /// </summary>
        public class TagSelectData : ExtendedBindableObject
        {
            public int id { get; set; }

            private string _name;
            public string name
            {
                get { return _name; }
                set
                {
                    _name = value;
                    RaisePropertyChanged(() => name);
                }
            }
            private bool _isRegister;
            public bool IsRegister
            {
                get { return _isRegister; }
                set
                {
                    _isRegister = value;
                    RaisePropertyChanged(() => IsRegister);
                }
            }
        }

        /// <summary>
        /// One selectable child row; IsSelected is the bound selection state that
        /// helper.RegisterChildList later reads from ChildList.
        /// </summary>
        public class ChildSelectData : ExtendedBindableObject
        {
            public string Serial { get; set; }

            public string Name { get; set; }

            private bool isSelected;
            public bool IsSelected
            {
                get => isSelected;
                set
                {
                    isSelected = value;
                    RaisePropertyChanged(() => IsSelected);
                }
            }

            /// <summary>
            /// Value equality on Serial and Name, so UpdateChild finds the instance held in
            /// ChildList even when the tapped object is a different one with the same values.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (!(obj is ChildSelectData otherChild))
                {
                    return false;
                }
                else
                {
                    return Serial == otherChild.Serial &&
                            Name == otherChild.Name;

                }
            }
        }


        #endregion

        #region Initialize

        /// <summary>
        /// Navigation data that is not a PrintRegistEditRequestModel leaves request unchanged, and
        /// InitializeViewAsync dereferences it.
        /// </summary>
        public override async Task InitializeAsync(object navigationData)
        {
            await base.InitializeAsync(navigationData);
            if (navigationData is PrintRegistEditRequestModel)
            {
                request = (PrintRegistEditRequestModel)navigationData;
                previousPageFromCamera = request.RegistState;
            }
            await InitializeViewAsync();
        }

        /// <summary>
        /// Called from outside after tag editing; it rebuilds TagList from itemModel.Tags, so the
        /// rows show whatever selection itemModel holds, and it marks IsTagEdit for CloseView.
        /// </summary>
        public void ReloadTags()
        {

            IsTagEdit = true;
            TagListConverter();

        }

        /// <summary>
        /// Resets the save guard, loads the photo folder, fills the fields for Regist or Edit, then
        /// builds the carousel, tags and children and reports the screen view.
        /// </summary>
        private async Task InitializeViewAsync()
        {
            isRegisterNow = false;
            photoDir = await printInfoService.GetPhotoDirPathAsync();
            // Collects the carousel paths; in Regist mode it stays empty.
            List<string> carViewItem = new List<string> { };

            // Regist starts from a blank item with every option off, no photos and the reminder
            // preset to now.
            if (request.RegistState == PrintRegistEditRequestModel.RequestState.Regist)
            {
                TitleDisplay(request.RegistState);
                RegistMode = true;
                IsRegister = false;
                IsImageDisplay = false;
                IsImportantEnabled = false;
                IsExistsTags = false;
                IsReminderEnabled = false;
                itemModel = new PrintItemModel();
                photoItems = new List<PhotoModel>();
                ReminderDate = DateTime.Now;
                ReminderTime = DateTime.Now.TimeOfDay;

            }
            else if (request.RegistState == PrintRegistEditRequestModel.RequestState.Edit)
            {
                TitleDisplay(request.RegistState);
                IsRegister = true;
                //受け取ったデータで初期化
                itemModel = request.PrintItemModel;

                // Stored paths are relative, so each is prefixed with photoDir: "/7/a.jpeg"
                // becomes photoDir + "/7/a.jpeg". If cloning or prefixing throws, editing starts
                // with an empty photo list.
                try
                {
                    photoItems = request.PrintItemModel.Photos.DeepClone();

                    foreach (PhotoModel item in photoItems)
                    {
                        item.FileFullPath = photoDir + item.FileFullPath;
                        item.ThumbnailFileFullPath = photoDir + item.ThumbnailFileFullPath;
                    }
                }
                catch
                {
                    photoItems = new List<PhotoModel>();
                }

                // The important switch is on only when Priority equals PRIORITY_IMPORTANT_ON; any
                // other value shows it off.
                IsImportantEnabled = itemModel.Priority == Const.PRIORITY_IMPORTANT_ON;
                IsReminderEnabled = itemModel.IsRemind;
                // Date and time pickers both come from the single stored RemindDateTime.
                ReminderDate = itemModel.RemindDateTime;
                ReminderTime = itemModel.RemindDateTime.TimeOfDay;
                MemoText = itemModel.Text;
                bool isExistsPhoto = false;
                // Only files that still exist go into the carousel, while photoItems keeps every
                // entry.
                foreach (PhotoModel item in photoItems)
                {
                    if (File.Exists(item.FileFullPath))
                    {
                        isExistsPhoto = true;
                        carViewItem.Add(item.FileFullPath);
                    }
                }
                // If no saved file is found, the carousel is hidden and an alert is shown, but
                // IsRegister stays true.
                if (isExistsPhoto)
                {
                    IsImageDisplay = true;
                }
                else
                {
                    IsImageDisplay = false;
                    //編集登録の場合、保持していた写真が一つもない
                    await AppEssentialService.DisplayAlert(Const.URL_ERROR_POPUP_TITLE, Const.FAILURE_PRINT_NON_PHOTOS_MESSAGE, Const.POPUP_OK);
                }

            }

            IsInitialized = true; //一度でも初期化がかかったのならtrueにしてsetterを有効化しない
            PhotoViewItemsSource = carViewItem;
            IsTagEdit = false;
            // TagListConverter is async void and is not awaited, so the tag list and any
            // load-error dialog may arrive after this method has moved on.
            TagListConverter();

            // The child rows and their initial selection come from the helper, based on itemModel.
            ChildList = await helper.CreateChildList(itemModel);

            // Drops any leftover camera results so the first shooting session starts empty.
            photosFromCamera.Clear();

            // Reports this screen view to the two analytics services.
            TealiumSettings.TrackViewIdName("41.1.2", "print_regist");
            DependencyService.Get<ICalmerexService>().ViewIdName("41.1.2", "print_regist");

            if (DeviceUtils.IsIOS())
            {
                // On iOS, asks for push permission without awaiting the result.
                DependencyService.Get<INotificationService>().RequirePushPermissionForiOSAsync(true);
            }
        }

        /// <summary>
        /// Loads the tag master into Tags, then builds TagList with rows preselected for tags that
        /// the current item already has. An empty folder path or a failed load gives an empty Tags
        /// and an error dialog.
        /// </summary>
        private async void TagListConverter()
        {
            // Keeps the item reference taken at entry, so later awaits use the same model for
            // preselection.
            PrintItemModel model = itemModel;
            tagMasterService = ViewModelLocator.Resolve<ITagMasterService>();
            var dir = await tagMasterService.GetDirPathAsync();
            if (string.IsNullOrEmpty(dir))
            {
                Tags = new ObservableCollection<TagModel>();
                await ShowFailureDirectory();
            }
            else
            {
                var fileNumbers = tagMasterService.GetFileNumbers(dir);
                // Reads all tag files found in the folder; the tuple says whether loading
                // succeeded.
                tagData = tagMasterService.LoadTagInfo(dir, fileNumbers);


                if (!tagData.isSuccess)
                {
                    Tags = new ObservableCollection<TagModel>();
                    await ShowFailureJson();
                }
                else
                {
                    Tags = new ObservableCollection<TagModel>(tagData.tagMasterData.Tags);
                }
            }
            // With no tags, TagList keeps its previous value, which may be null; TagListRegister
            // allows for that. Example: master ids 1, 2, 3 and an item tagged with id 2 give three
            // rows with only row 2 selected.
            if (Tags != null && Tags.Count != 0)
            {
                TagList = new ObservableCollection<TagSelectData>();
                foreach (var tagItem in Tags)
                {
                    var tag = new TagSelectData();
                    tag.name = tagItem.Text;
                    tag.id = tagItem.Id;
                    tag.IsRegister = false;

                    // A new item or one without tags lists every tag unselected.
                    if (model == null || model.Tags == null || model.Tags.Count == 0)
                    {
                        TagList.Add(tag);
                    }
                    else
                    {
                        if (model.Tags.Find(x => x.Id == tagItem.Id) != null)
                        {
                            tag.IsRegister = true;
                        }
                        TagList.Add(tag);
                    }

                }
                // IsExistsTags decides whether the tag area is shown.
                IsExistsTags = true;
            }
            else
            {
                IsExistsTags = false;
            }
        }

        /// <summary>
        /// Flips IsRegister on every row whose id matches the tapped row; ids are expected to be
        /// unique, so normally one row changes.
        /// </summary>
        private void UpdateTags(TagSelectData data)
        {
            foreach (var tagItem in TagList)
            {
                if (tagItem.id == data.id)
                {
                    if (tagItem.IsRegister)
                    {
                        tagItem.IsRegister = false;
                    }
                    else
                    {
                        tagItem.IsRegister = true;
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the matching row by value and flips its IsSelected.
        /// </summary>
        private void UpdateChild(ChildSelectData data)
        {
            var selectedItem = childList.FirstOrDefault(x => x.Equals(data));
            if (selectedItem.IsSelected)
            {
                selectedItem.IsSelected = false;
            }
            else
            {
                selectedItem.IsSelected = true;
            }
        }

        #endregion

        #region AddMethod

        /// <summary>
        /// Opens the full-size view of one photo; it records the path first so UpdateItemsSource
        /// can later find the entry to replace or remove.
        /// </summary>
        private async Task OpenImageView(string path)
        {
            PrintCameraModel printCameraModel = new PrintCameraModel()
            {
                PrintCameraTransitionSource = PrintCameraTransitionSource.PrintRegistEditView,
                Photo = path,
                PrintRegistEditViewModel = this
            };
            imageTempPath = path;
            await NavigationService.NavigateToModalAsync<PrintImageDetailsViewModel>(printCameraModel);
        }

        /// <summary>
        /// Opens the given URL in the in-app web view; the two boolean arguments are passed as they
        /// are.
        /// </summary>
        private async Task OpenWebViewViewAsync(string requestUrl)
        {
            var request = new WebViewRequestModel
            {
                ContentUrl = requestUrl
            };

            await NavigationService.NavigateToWebViewAsync(request, false, true);
        }

        /// <summary>
        /// Opens the camera after a photo-count check, then waits for one result message to merge
        /// the shots.
        /// </summary>
        private async Task OpenPrintShootingView()
        {
            // Saved plus pending photos are counted; if the total has already reached
            // MaximumNumberOfShots, no camera opens. With a limit of L, 3 saved and 2 pending
            // block the camera when 5 ≥ L.
            if (photoItems.Count + temporaryItems.Count >= Const.MaximumNumberOfShots)
            {
                await ShowAlert(Const.MAX_PHOTO_MESSAGE);
                return;
            }

            // Counts a shooting attempt for analytics.
            TealiumSettings.TrackEvent("event_print_photo", new Dictionary<string, object>
            {
                {"print_photo_times","+1" }
            });

            // Cleared so that only this session's shots are in the list UpdatePhotos merges.
            photosFromCamera.Clear();

            //登録画面にwhenを渡しているため、所得が完了したことを認知する前に、その前の所得を保持したユーザーセンドメッセージが流れるため、Unregisterしている
            WeakReferenceMessenger.Default.Unregister<PrintManagerTakePhotosFromRegistMessage>(this);

            // ExistPhotoCount tells the camera how many photos the carousel already holds.
            var photoModel = new PrintCameraModel()
            {
                PrintCameraTransitionSource = PrintCameraTransitionSource.PrintRegistEditView,
                Photos = photosFromCamera,
                ExistPhotoCount = this.PhotoViewItemsSource.Count
            };
            // Registration below happens only after this await returns, and the earlier Unregister
            // drops any handler from a previous session.
            await NavigationService.NavigateToModalAsync<PrintCameraViewModel>(photoModel);

            // Takes one message: unless it reports cancellation, the shots are merged, and the
            // handler then removes itself so later messages are ignored.
            WeakReferenceMessenger.Default.Register<PrintManagerTakePhotosFromRegistMessage>(this, async (r, m) =>
            {
                //プリント管理画面でカメラロールから戻ったタイミングで登録が完了していない場合がある(直前にカメラロールが開かれていた場合、それ以前に表示されていた画面に一瞬戻るのが確認されたため)
                if (!m.Value.isCancelled)
                {
                    await UpdatePhotos();
                }

                //登録が完了しないうちに画面から切り替わることがあるため、その場合投げられたメッセージを受け取らないようにする
                WeakReferenceMessenger.Default.Unregister<PrintManagerTakePhotosFromRegistMessage>(this);
            });
        }

        /// <summary>
        /// Merges the latest camera shots into the pending photos and rebuilds the carousel,
        /// refusing the merge when the total would go over the limit.
        /// </summary>
        private async Task UpdatePhotos()
        {
            // Restores the header, because returning from the camera may have changed it.
            TitleDisplay(previousPageFromCamera);

            // With no saved, new or pending photos, the carousel is hidden and IsRegister below
            // turns false.
            if (photoItems.Count == 0 && photosFromCamera.Count == 0 && temporaryItems.Count == 0)
            {
                IsImageDisplay = false;
            }
            else if (photoItems.Count + photosFromCamera.Count + temporaryItems.Count > Const.MaximumNumberOfShots)
            {
                await ShowAlert(Const.MAX_PHOTO_MESSAGE);
                return;
            }
            else
            {
                List<string> carViewItem = new List<string> { };

                // Camera shots become pending photos and are also marked as camera photos for the
                // camera-roll save.
                foreach (var item in photosFromCamera)
                {
                    temporaryItems.Add(item);
                    temporaryPhotosFromCamera.Add(item);
                }
                foreach (PhotoModel item in photoItems)
                {
                    carViewItem.Add(item.FileFullPath);
                }
                foreach (string item in temporaryItems)
                {
                    carViewItem.Add(item);
                }

                IsImageDisplay = true;
                // A short delay after showing the carousel, then null followed by the new list, so
                // the view is rebuilt with its final size.
                await Task.Delay(100);
                PhotoViewItemsSource = null;
                PhotoViewItemsSource = carViewItem;
            }
            // Registration is allowed exactly when the carousel has photos.
            IsRegister = IsImageDisplay;
        }

        /// <summary>
        /// Called after the image-detail screen closes: the entry equal to imageTempPath is
        /// replaced by resultPath, or removed when resultPath is empty. isShootingItem marks a
        /// non-empty result as a camera photo.
        /// </summary>
        public void UpdateItemsSource(string resultPath, bool isShootingItem)
        {
            List<string> carViewItem = new List<string> { };

            //撮影結果保持
            if (isShootingItem
                && !string.IsNullOrEmpty(resultPath))
            {
                temporaryPhotosFromCamera.Add(resultPath);
            }


            //state==out-regist || edit
            List<PhotoModel> photoItems_new = new List<PhotoModel>();

            // Rebuilds the saved photo list, dropping or replacing the matched entry; a
            // replacement also goes into temporaryChangePhotoItems so saving copies the new file.
            foreach (PhotoModel item in photoItems)
            {
                if (item.FileFullPath == imageTempPath)
                {
                    if (string.IsNullOrEmpty(resultPath)) //結果パスが空（カメラ撮影でキャンセルボタンが押下された場合など）は配列に追加しない
                        continue;

                    item.FileFullPath = resultPath;
                    temporaryChangePhotoItems.Add(resultPath);
                    // The registration time of a replaced photo is reset to now.
                    item.RegisterDateTime = DateTime.Now;
                }
                photoItems_new.Add(item);
                carViewItem.Add(item.FileFullPath);
            }

            photoItems = photoItems_new;

            //state -> in-regist
            List<string> temporaryItems_new = new List<string>();

            // The same replace-or-drop rule applies to pending photos; both loops add to one
            // carousel list, saved photos first.
            foreach (string item in temporaryItems)
            {
                string temporaryItems_new_item;
                if (item == imageTempPath)
                {
                    if (string.IsNullOrEmpty(resultPath))//結果パスが空（カメラ撮影でキャンセルボタンが押下された場合など）は配列に追加しない
                        continue;

                    temporaryItems_new_item = resultPath;
                }
                else
                {
                    temporaryItems_new_item = item;
                }

                temporaryItems_new.Add(temporaryItems_new_item);
                carViewItem.Add(temporaryItems_new_item);
            }

            temporaryItems = temporaryItems_new;

            //すべて削除された場合はimageディスプレイフラグ削除と、リスト転送
            if (carViewItem.Count == 0)
            {
                // Removing the last photo hides the carousel and disables registration.
                IsImageDisplay = false;
                PhotoViewItemsSource = carViewItem;
                IsRegister = false;
            }
            //削除されずに残る写真がある場合は空リストを設定し、更新させる
            else
            {
                // Otherwise the list is set to null first so the carousel rebuilds.
                IsImageDisplay = true;
                PhotoViewItemsSource = null;
                PhotoViewItemsSource = carViewItem;
            }
        }

        /// <summary>
        /// Lets the user pick photos from the library, checks the count and extensions, converts
        /// HEIC/HEIF to JPEG where possible, and appends the results to the pending photos. Any
        /// exception ends in the folder-failure dialog.
        /// </summary>
        public async Task OpenAlbumView()
        {
            //アルバムを開く
            try
            {
                // Same limit check as the camera path, before the picker opens.
                if (photoItems.Count + temporaryItems.Count >= Const.MaximumNumberOfShots)
                {
                    await ShowAlert(Const.MAX_PHOTO_MESSAGE);
                    return;
                }


                TealiumSettings.TrackEvent("event_album_select", new Dictionary<string, object>
                {
                    {"print_select_times","+1" }
                });

                // Blocks until the background permission and picker task finishes; null means no
                // access or nothing picked.
                var fileResults = await GetPhotosFromPhotoLib();

                if (fileResults == null || fileResults.Count() <= 0)
                {
                    return;
                }

                if (fileResults.Count() + photoItems.Count == 0)
                {
                    IsImageDisplay = false;
                    return;
                }

                //check extention
                if (fileResults.Count() + photoItems.Count + temporaryItems.Count
                    > Const.MaximumNumberOfShots)
                {
                    await ShowAlert(Const.MAX_PHOTO_MESSAGE);
                    return;
                }

                // The carousel is rebuilt from scratch: saved photos, then every pending photo,
                // including the ones just picked.
                var carViewItem = new ObservableCollection<string> { };
                foreach (PhotoModel item in photoItems)
                {
                    carViewItem.Add(item.FileFullPath);
                }

                var photoService = DependencyService.Get<IPhotoService>();
                // When the device can convert HEIC to JPEG, .heic and .heif are accepted along
                // with .jpeg, .jpg and .png; otherwise only the last three are, with a different
                // message.
                bool isConvertableVersionHeicAsJpeg = photoService.CheckConvertableVersionHeicAsJpeg();
                bool isImage = false;

                foreach (FileResult result in fileResults)
                {
                    // The first file with a rejected extension ends the method with an alert.
                    string extension = Path.GetExtension(result.FullPath);

                    if (isConvertableVersionHeicAsJpeg)
                    {
                        if (extension.ToLower() != jpegExtention.ToLower()
                                && extension.ToLower() != jpgExtention.ToLower()
                                && extension.ToLower() != pngExtention.ToLower()
                                && extension.ToLower() != heicExtention.ToLower()
                                && extension.ToLower() != heifExtention.ToLower())
                        {
                            await ShowAlert(Const.FAILURE_PRINT_FILE_EXTENTION_MESSAGE);
                            return;
                        }
                    }
                    else
                    {
                        if (extension.ToLower() != jpegExtention.ToLower()
                                && extension.ToLower() != jpgExtention.ToLower()
                                && extension.ToLower() != pngExtention.ToLower())
                        {
                            await ShowAlert(Const.FAILURE_PRINT_FILE_EXTENTION_MESSAGE_UNDER_P);
                            return;
                        }
                    }
                    isImage = true;
                    // HEIC/HEIF files are converted to a JPEG beside the source, so "IMG_1.HEIC"
                    // becomes "IMG_1.jpg", and the converted copy becomes the pending path. A
                    // failed conversion ends the method with an alert.
                    if (extension.ToLower() == heicExtention.ToLower() || extension.ToLower() == heifExtention.ToLower())
                    {
                        var dstFile = Path.ChangeExtension(result.FullPath, jpgExtention);
                        var result2 = await photoService.SaveImageAsJpeg(result.FullPath, dstFile);
                        if (!result2)
                        {
                            await ShowAlert(Const.FAILURE_PRINT_FILE_EXTENTION_MESSAGE_UNDER_P);
                            return;
                        }

                        temporaryItems.Add(dstFile);
                    }
                    else
                    {
                        temporaryItems.Add(result.FullPath);
                    }
                }

                foreach (string item in temporaryItems)
                {
                    carViewItem.Add(item);
                }

                // Set true once any file is accepted, so the carousel and registration are enabled
                // together.
                IsImageDisplay = isImage;
                await Task.Delay(100);
                PhotoViewItemsSource = null;
                PhotoViewItemsSource = carViewItem.ToList();
                IsRegister = isImage;
                return;
            }
            catch (Exception e)
            {
                // The exception is discarded; the user sees only the folder-failure dialog.
                _ = e;
                await ShowFailureDirectory();
            }
        }

        /// <summary>
        /// These two fields are shared with the background task in PhotoAccessConfirmation: it
        /// writes fileResults and then sets the flag that GetPhotosFromPhotoLib polls.
        /// </summary>
        private bool isAccessConfirmationFinishedPhoto = false;
        private IEnumerable<FileResult> fileResults;
        /// <summary>
        /// Starts the permission check and picker, then polls every 100 ms until the task reports
        /// it is finished, and returns whatever it stored.
        /// </summary>
        private async Task<IEnumerable<FileResult>> GetPhotosFromPhotoLib()
        {
            fileResults = null;
            isAccessConfirmationFinishedPhoto = false;
            PhotoAccessConfirmation();
            while (!isAccessConfirmationFinishedPhoto)
            {
                await Task.Delay(100);
            }
            return fileResults;
        }

        /// <summary>
        /// Runs on a background task. On iOS the dialog and picker run on the main thread while the
        /// task polls for them; on Android the file picker is awaited on this task. Any path
        /// through it ends by setting the finished flag.
        /// </summary>
        private void PhotoAccessConfirmation()
        {
            Task.Run(async () =>
            {
                if (DeviceUtils.IsIOS())
                {
                    // Without photo access on iOS a dialog is shown; choosing OK opens the
                    // settings, and either answer returns with no files.
                    if (!Microsoft.Maui.Controls.DependencyService.Get<IPhotoService>().AccessConfirmation())
                    {
                        bool isFinishDialog = false;
                        Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            DialogMessage dialog = new DialogMessage(Const.AccessConfirmMessage);
                            var result = await AppEssentialService
                                    .DisplayAlert(string.Empty, dialog.Message, Const.POPUP_OK, "許可しない");
                            if (result)
                            {
                                var photoService = DependencyService.Get<IPhotoService>();
                                photoService.SendSettingService();
                            }

                            isFinishDialog = true;
                        });
                        while (!isFinishDialog)
                        {
                            await Task.Delay(100);
                        }
                        isAccessConfirmationFinishedPhoto = true;
                        return;
                    }

                    bool isPickupImages = false;

                    // The picker is told how many photos are already saved, and its paths are
                    // wrapped as FileResult items.
                    Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        var photoService = DependencyService.Get<IPhotoService>();
                        photoService.PhotoNum = photoItems.Count;
                        var result = await photoService.PickupImages(true);
                        fileResults = result.Select(x => new FileResult(x));
                        isPickupImages = true;
                    });

                    // Waits for the main-thread picker before the finished flag is set below.
                    while (!isPickupImages)
                    {
                        await Task.Delay(100);
                    }
                }
                else if (DeviceUtils.IsAndroid())
                {
                    // Without access on Android, the method returns with no files and no dialog.
                    if (!Microsoft.Maui.Controls.DependencyService.Get<IPhotoService>().AccessConfirmation())
                    {
                        isAccessConfirmationFinishedPhoto = true;
                        return;
                    }
                    //addonActivity:UWP,Androidはメインスレッドで動かすとタイムアウトするので固定
                    fileResults = await FilePicker.PickMultipleAsync();
                }

                isAccessConfirmationFinishedPhoto = true;
                return;
            });
        }

        /// <summary>
        /// Shared with CameraRollAccessConfirmation: the background task can clear the granted flag
        /// and sets the finished flag that CheckCameraRollAccessConfirmation polls.
        /// </summary>
        private bool isAccessConfirmationFinishedCameraRoll = false;
        private bool isCameraRollGranted = false;
        /// <summary>
        /// Returns true unless camera-roll saving is on and at least one saved or pending photo
        /// came from the camera; in that case it returns the result of the platform permission
        /// check.
        /// </summary>
        private async Task<bool> CheckCameraRollAccessConfirmation()
        {
            if (!SettingsService.IsEnablePrintSaveCameraRoll)
            {
                return true;
            }

            bool isPhotoFromCamera = false;

            // A replaced saved photo counts as a camera photo when its replacement path was shot
            // with the camera.
            foreach (PhotoModel item in photoItems)
            {
                if (temporaryPhotosFromCamera.Contains(item.FileFullPath))
                {
                    isPhotoFromCamera = true;
                    break;
                }
            }
            foreach (string item in temporaryItems)
            {
                if (temporaryPhotosFromCamera.Contains(item))
                {
                    isPhotoFromCamera = true;
                    break;
                }
            }
            if (!isPhotoFromCamera)
            {
                return true;
            }

            // Starts as granted; the background task sets it false when access is missing.
            isCameraRollGranted = true;
            isAccessConfirmationFinishedCameraRoll = false;

            CameraRollAccessConfirmation();

            while (!isAccessConfirmationFinishedCameraRoll)
            {
                await Task.Delay(100);
            }

            return isCameraRollGranted;
        }

        /// <summary>
        /// Checks camera-roll write access on a background task; on iOS a missing permission also
        /// shows a dialog that can open the settings.
        /// </summary>
        private void CameraRollAccessConfirmation()
        {
            Task.Run(async () =>
            {
                if (DeviceUtils.IsIOS())
                {
                    // On iOS, missing access always ends in a refusal, whichever dialog button is
                    // chosen, so saving does not go ahead.
                    if (!await Microsoft.Maui.Controls.DependencyService.Get<ICameraRollService>().AccessConfirmation())
                    {
                        bool isFinishDialog = false;
                        Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            DialogMessage dialog = new DialogMessage(Const.WriteConfirmMessage);
                            var result = await AppEssentialService
                                    .DisplayAlert(string.Empty, dialog.Message, Const.POPUP_OK, "許可しない");
                            if (result)
                            {
                                var cameraRollService = DependencyService.Get<ICameraRollService>();
                                cameraRollService.SendSettingService();
                            }

                            isCameraRollGranted = false;
                            isFinishDialog = true;
                        });
                        while (!isFinishDialog)
                        {
                            await Task.Delay(100);
                        }
                    }
                }
                else if (DeviceUtils.IsAndroid())
                {
                    // On Android a missing permission just refuses, without a dialog.
                    if (!await Microsoft.Maui.Controls.DependencyService.Get<ICameraRollService>().AccessConfirmation())
                    {
                        isCameraRollGranted = false;
                    }

                }

                isAccessConfirmationFinishedCameraRoll = true;
                return;
            });
        }

        /// <summary>
        /// On iOS the parent scroll position is kept in ScrollY before the tag editor opens; the
        /// editor gets this view model itself.
        /// </summary>
        private async Task OpenTagEditView()
        {
            if (DeviceUtils.IsIOS())
            {
                ScrollY = GetParentScrollY.Invoke();
            }
            await NavigationService.NavigateToModalAsync<PrintTagEditViewModel>(this);
        }

        /// <summary>
        /// Saves the item: chooses its id and photo folder, copies photos, applies options and
        /// writes the whole print list, then sends analytics and leaves the screen. Failures show a
        /// dialog and allow another try.
        /// </summary>
        public async Task OnRegister()
        {
            // A save in progress, a finished save or a closed screen makes this a no-op.
            if (isRegisterNow)
            {
                return;
            }

            // Refused camera-roll access cancels the save before anything is written.
            if (!await CheckCameraRollAccessConfirmation())
            {
                return;
            }
            isRegisterNow = true;

            // fileNumbers null is treated as "no print data yet".
            string dirPath = await printInfoService.GetDirPathAsync();
            var fileNumbers = printInfoService.GetFileNumbers(dirPath);
            try
            {
                //個別管理データがない場合
                if (fileNumbers == null)
                {
                    // The first print ever gets id 1 and its own folder photoDir + "/1".
                    itemModel.Id = 1;
                    itemModel.RegisterDateTime = DateTime.Now;

                    string photoSubDirPath = $"{this.photoDir}/{itemModel.Id}";
                    Directory.CreateDirectory(photoSubDirPath);

                    // In this branch options are applied before the photos are copied; the other
                    // branch does the reverse.
                    OptionalSetting();

                    await SetPhotoModel(photoSubDirPath);

                    var printItems = new List<PrintItemModel>();
                    printItems.Add(itemModel);

                    PrintInfoModel printInfoData = new PrintInfoModel();
                    printInfoData.Prints = printItems;

                    // A new print list holding only this item is written.
                    printInfoService.SavePrintInfoData(printInfoData, dirPath);
                }
                else
                {
                    var data = printInfoService.LoadPrintInfo(dirPath, fileNumbers);
                    // An item is looked up by id in the stored list; a new item has no match.
                    var updatedItem = data.printInfo.Prints.Find(x => x.Id == itemModel.Id);

                    string photoSubDirPath = string.Empty;
                    if (updatedItem == null)
                    {
                        if (data.printInfo.Prints.Count == 0)
                        {
                            itemModel.Id = 1;
                        }
                        else
                        {
                            // A new id is one above the largest stored id, so ids 1, 3 and 4 give
                            // 5; gaps are not reused.
                            itemModel.Id = data.printInfo.Prints.Max(x => x.Id) + 1;
                        }
                        photoSubDirPath = $"{this.photoDir}/{itemModel.Id}";
                        Directory.CreateDirectory(photoSubDirPath);
                    }
                    else
                    {
                        // For an existing item the stored instance is used from here on, so the
                        // changes below land inside data.printInfo and are saved with it.
                        itemModel = updatedItem;
                        // The folder comes from the first stored photo: "/7/a.jpeg" gives "/7", so
                        // the folder is photoDir + "/7".
                        photoSubDirPath = this.photoDir + Path.GetDirectoryName(updatedItem.Photos[0].FileFullPath);
                    }

                    await SetPhotoModel(photoSubDirPath);

                    OptionalSetting();

                    // Only in Regist mode is the item appended; in Edit mode the found item is
                    // already in the list.
                    if (!isEditHeder)
                    {
                        data.printInfo.Prints.Add(itemModel);
                    }
                    printInfoService.SavePrintInfoData(data.printInfo, dirPath);

                    //通知設定は個別-一覧で行うため、登録画面では行わない
                }
            }
            catch (Exception e)
            {
                // Failure re-enables saving. IO errors show the storage message; anything else
                // shows the unknown-error message with a code.
                isRegisterNow = false;
                if(e is IOException)
                {
                    await ShowAlert(Const.FAILURE_PRINT_STRAGE_MESSAGE);
                }
                else
                {
                    var errorCode = $"{ errorCodePrefix}_{viewId}_{Const.FAILURE_UNEXPECTED_ERROR_0002}";    
                    string message = Const.UNKNOWN_ERROR_MESSAGE + $"(CR){errorCode}";

                    await ShowAlert(message, Const.URL_ERROR_POPUP_TITLE);
                }


                return;
            }

            // タグを統計用に加工
            List<string> default_tag_list = new List<string>(Const.DEFAULT_TAGS);
            // Builds the analytics data for the save, using only the item as saved.
            Dictionary<string, object> statsData = new Dictionary<string, object>();

            string default_tag_names = string.Empty;
            // Only tags whose text is among the default tags are reported: "A" and "B" give
            // "A,B,", and the last comma is cut to leave "A,B".
            foreach (var item in itemModel.Tags)
            {
                if (default_tag_list.Contains(item.Text))
                {
                    default_tag_names += item.Text + ",";
                }
            }
            if (default_tag_names.Length > 0)
            {
                statsData.Add("regist_tag_name", default_tag_names.Substring(0, default_tag_names.Length - 1));
            }
            statsData.Add("regist_times", "+1");
            // The sheet count is the photo count after new photos were added by SetPhotoModel.
            statsData.Add("regist_print_sheets", itemModel.Photos.Count);
            statsData.Add("regist_important", isImportantEnabled ? "ON" : "OFF");
            statsData.Add("regist_tag_num", itemModel.Tags.Count);
            statsData.Add("regist_reminder", itemModel.IsRemind ? "ON" : "OFF");

            // 保育のろく子供を取得
            helper.GetTealiumChildNames(childList);

            // The event name depends on Edit versus Regist mode.
            TealiumSettings.TrackEvent(isEditHeder ? "event_print_edit" : "event_print_regist", statsData);

            // BackPage is async void and is not awaited, so OnRegister returns before navigation
            // ends.
            BackPage();
        }

        /// <summary>
        /// Copies the screen's options into itemModel: register time, priority, tags, children,
        /// reminder and memo. It also schedules the reminder notification under the item's id.
        /// </summary>
        private void OptionalSetting()
        {
            itemModel.RegisterDateTime = DateTime.Now;
            itemModel.Priority = isImportantEnabled ? Const.PRIORITY_IMPORTANT_ON : Const.PRIORITY_IMPORTANT_OFF;
            TagListRegister();
            helper.RegisterChildList(itemModel, childList);
            itemModel.IsRemind = IsReminderEnabled;
            var id = itemModel.Id;
            var service = DependencyService.Get<ILocalPushService>();
            // A print keeps one pending reminder, the one saved last.
            service.CancelLocalRichPush(id);

            if (IsReminderEnabled)
            {
                // The reminder is the picked day plus the picked hour and minute, with seconds set
                // to 0; now is cut to the minute the same way.
                DateTime setTime = new DateTime(ReminderDate.Year, ReminderDate.Month, ReminderDate.Day, ReminderTime.Hours, ReminderTime.Minutes, 0);
                DateTime now = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, 0);

                itemModel.RemindDateTime = setTime;
                // A notification is scheduled only for a strictly later minute; a time in the
                // current minute or in the past is stored but gets no notification.
                if(setTime > now)
                {
                    service.SendLocalRichPush(id, Const.PRINT_MANEGER＿NAME, Const.PRINT_MANAGE＿REMIND_MESSAGE, null, setTime);
                }
            }
            else
            {
                // With the reminder off, the stored time is reset to now.
                itemModel.RemindDateTime = DateTime.Now;
            }

            // A null memo keeps the stored text; an empty string replaces it.
            if (MemoText != null)
            {
                itemModel.Text = MemoText;
            }
        }

        /// <summary>
        /// Rebuilds itemModel.Tags from the selected rows of TagList, stamping each with now as its
        /// last use; with no TagList the item ends up with no tags.
        /// </summary>
        private void TagListRegister()
        {
            if (itemModel.Tags == null)
            {
                itemModel.Tags = new List<TagModel>();
            }
            itemModel.Tags.Clear();
            if (tagList == null)
            {
                return;
            }

            foreach (var item in tagList)
            {
                if (item.IsRegister)
                {
                    TagModel addTagItem = new TagModel();
                    addTagItem.Id = item.id;
                    addTagItem.Text = item.name;
                    addTagItem.LastUsedDateTime = DateTime.Now;
                    itemModel.Tags.Add(addTagItem);

                }
            }
        }

        /// <summary>
        /// Copies new and replaced photos into the print folder under random names, turns every
        /// photo path into the stored form "/{Id}/{file}", and makes a fresh thumbnail for the
        /// first photo. Camera-roll failures are collected and reported once at the end.
        /// </summary>
        private async Task SetPhotoModel(string photoSubDirPath)
        {
            var cameraRollService = Microsoft.Maui.Controls.DependencyService.Get<ICameraRollService>();
            bool result = true;

            foreach (PhotoModel item in photoItems)
            {
                // Replaced photos are copied under new names, so the old stored file is not
                // overwritten.
                if (temporaryChangePhotoItems.Contains(item.FileFullPath))
                {
                    //編集から登録
                    //保存機能でのファイルパス
                    String fileName = Path.GetRandomFileName() + Path.GetRandomFileName() + this.jpegExtention;
                    //保存先
                    var regFile = System.IO.Path.Combine(photoSubDirPath, fileName);
                    //保存
                    if (!File.Exists(regFile))
                    {
                        // A copy happens only when no file of that random name exists yet.
                        File.Copy(item.FileFullPath, regFile);
                    }

                    //カメラロール処理
                    if (SettingsService.IsEnablePrintSaveCameraRoll)
                    {
                        //判断
                        bool isPhotoFromCamera = temporaryPhotosFromCamera.Contains(item.FileFullPath);
                        if (isPhotoFromCamera)
                        {
                            // Each camera-shot copy is saved to the gallery, and one failure makes
                            // the combined result false.
                            result &= await cameraRollService.SaveImageForGallery(regFile);
                        }
                    }

                    // The stored path is relative: id 7 and "x.jpeg" give "/7/x.jpeg".
                    item.FileFullPath = $"/{itemModel.Id}/{fileName}";
                }
                else
                {
                    // Unchanged saved photos keep their file name; only the path becomes relative
                    // again.
                    item.FileFullPath = $"/{itemModel.Id}/{Path.GetFileName(item.FileFullPath)}";
                }
            }

            // Every pending photo becomes a new PhotoModel with a random .jpeg name in the print
            // folder, appended after the saved photos.
            foreach (string item in temporaryItems)
            {
                //保存機能でのファイルパス
                String fileName = Path.GetRandomFileName() + Path.GetRandomFileName() + this.jpegExtention;
                //保存先
                var regFile = System.IO.Path.Combine(photoSubDirPath, fileName);
                PhotoModel addPhotoData = new PhotoModel();
                addPhotoData.FileFullPath = $"/{itemModel.Id}/{Path.GetFileName(regFile)}";
                addPhotoData.RegisterDateTime = DateTime.Now;
                photoItems.Add(addPhotoData);

                //写真保存
                if (!File.Exists(regFile))
                {
                    File.Copy(item, regFile);
                }

                //カメラロール処理
                if (SettingsService.IsEnablePrintSaveCameraRoll)
                {
                    //判断
                    bool isPhotoFromCamera = temporaryPhotosFromCamera.Contains(item);
                    if (isPhotoFromCamera)
                    {
                        result &= await cameraRollService.SaveImageForGallery(regFile);
                    }
                }
            }

            //サムネイル削除・作成
            var mainPhoto = photoItems.FirstOrDefault();
            // The first photo in the list becomes the main photo and gets the thumbnail.
            mainPhoto.IsMainPhoto = true;

            // The previous thumbnail file is deleted when the stored path exists as a file; a new
            // item has none, and File.Exists returns false for null.
            if (File.Exists(mainPhoto.ThumbnailFileFullPath))
            {
                File.Delete(mainPhoto.ThumbnailFileFullPath);
            }
            // The thumbnail is read from the main photo's copied file, built from photoDir plus
            // its relative path.
            mainPhoto.ThumbnailFileFullPath = MakeThumbnail(photoDir + mainPhoto.FileFullPath, photoSubDirPath);
            itemModel.Photos = photoItems;

            // Photos are saved even when the camera-roll copy fails; only an alert is shown.
            if (!result)
            {
                await ShowAlert(Const.FAILURE_SAVE_CAMERAROLL);
            }
        }

        /// <summary>
        /// Writes a 159×159 JPEG thumbnail into dstPath and returns its relative path. A 4032×3024
        /// photo gives a side of 3024, is cropped to 3024×3024 from the top-left corner and is then
        /// resized to 159×159 at quality 80.
        /// </summary>
        private string MakeThumbnail(string srcFilePath, string dstPath)
        {
            String addFilePath = $"{dstPath}/"
                                + Path.GetRandomFileName()
                                + Path.GetRandomFileName()
                                + thumbnailAddName
                                + jpgExtention;

            var image = SKImage.FromEncodedData(srcFilePath);
            var imageInfo = new SKImageInfo(ThumbnailSizeWidth, ThumbnailSizeHight);
            var bitmap = SKBitmap.FromImage(image);
            // The shorter side is the crop size, so the crop always fits inside the image.
            int size = (bitmap.Width < bitmap.Height) ? bitmap.Width : bitmap.Height;
            bitmap = ClipBitmap(bitmap, size, size);
            using (var resizedImage = SKImage.FromBitmap(bitmap.Resize(imageInfo, SKFilterQuality.Medium)))
            using (var data = resizedImage.Encode(SKEncodedImageFormat.Jpeg, Quality))
            using (var stream = File.OpenWrite(addFilePath))
            {
                data.SaveTo(stream);
            }

            return $"/{itemModel.Id}/{Path.GetFileName(addFilePath)}";
        }

        /// <summary>
        /// Returns a new bitmap of the given size holding the top-left part of the source, drawn
        /// without scaling because source and target rectangles are equal.
        /// </summary>
        private SKBitmap ClipBitmap(SKBitmap bitmap, int width, int hight)
        {
            var imageRect = new SKRect(0, 0, width, hight);
            SKBitmap baseBitmap = new SKBitmap((int)imageRect.Width, (int)imageRect.Height);
            var srcRect = new SKRect(0, 0, imageRect.Width, imageRect.Height);
            var dstRect = new SKRect(imageRect.Left, imageRect.Top, imageRect.Right, imageRect.Bottom);
            using (var canvas = new SKCanvas(baseBitmap)) { canvas.DrawBitmap(bitmap, dstRect, srcRect); }
            return baseBitmap;
        }

        /// <summary>
        /// After confirmation, deletes the print through the service, reports it, closes this
        /// screen and the detail screen, and then shows the finish popup; on failure it shows an
        /// error with a code.
        /// </summary>
        private async Task OnDelete()
        {
            if (!await ShowConfirmDeletionAsync()) { return; }

            // The photo count is read before the delete so analytics can report it.
            int del_sheet_num = itemModel.Photos.Count;
            PrintInfoDeleteResult deleteResult = await printInfoService.DeletePrintInfoAsync(itemModel.Id);

            if (deleteResult.IsOk)
            {
                // 統計用
                Dictionary<string, object> statsData = new Dictionary<string, object>();
                statsData.Add("regist_del_num", "1");
                statsData.Add("regist_print_del_sheets", del_sheet_num.ToString());
                statsData.Add("regist_print_del_times", "+1");

                TealiumSettings.TrackEvent("event_print_regist_del", statsData);

                // Shows the page popup, returns from this screen, marks the detail screen as
                // edited and lets it go back too, then waits one second before the finish popup.
                await NavigationService.DisplayPagePopUpView();
                await NavigationService.NavigateToPreviousPage();
                request.PrintItemDetailViewModel.IsEdited = true;
                request.PrintItemDetailViewModel.BackPage();

                await System.Threading.Tasks.Task.Delay(1000);
                await AppEssentialService.DisplayFinishPagePopUpView();
            }
            else
            {
                // Failure re-enables the save guard and shows the service's error code.
                isRegisterNow = false;
                DialogMessage dialogMessage = new DialogMessage
                    (Const.LOCATION_CLIANT, viewId, deleteResult.ErrorCode, Const.FAILURE_DELETE_PRINT_MESSAGE);

                await ShowAlert(dialogMessage.Message, Const.URL_ERROR_POPUP_TITLE);
            }
        }

        /// <summary>
        /// Sets the header text and edit flag for the given state; any other state leaves them as
        /// they are. It always clears IsBusy.
        /// </summary>
        private void TitleDisplay(PrintRegistEditRequestModel.RequestState state)
        {
            if (state == PrintRegistEditRequestModel.RequestState.Regist)
            {
                ModeTitle = "登録";
                IsEditHeder = false;
            }
            else if (state == PrintRegistEditRequestModel.RequestState.Edit)
            {
                ModeTitle = "変更を保存する";
                IsEditHeder = true;
            }
            IsBusy = false;
        }

        /// <summary>
        /// Clears the temporary print folder and pending photos, refreshes the previous screen and
        /// navigates back: in Regist mode the list screen is re-initialized and the modal closes,
        /// in Edit mode the detail screen gets the saved item and the page is popped.
        /// </summary>
        private async void BackPage()
        {
            FileUtils.DeletePrintTempDirectory();
            temporaryItems.Clear();

            if (request.RegistState == PrintRegistEditRequestModel.RequestState.Regist)
            {
                await request.PrintItemViewModel.InitializeAsync(request.PrintItemViewModel.IsReminderTab);
                await NavigationService.NavigateFromModalToPreviousPage();
            }
            else if (request.RegistState == PrintRegistEditRequestModel.RequestState.Edit)
            {
                var navigationData = new PrintItemDetailRequestModel() { printItemModel = this.itemModel, PrintItemViewModel = request.PrintItemViewModel, IsEdited = true };
                await request.PrintItemDetailViewModel.InitializeAsync(navigationData);
                await NavigationService.NavigateToPreviousPage();
            }
        }

        /// <summary>
        /// Asks for confirmation, reports the cancellation, and leaves either through BackPage
        /// (after tag editing) or by discarding temporary photos and navigating back. A confirmed
        /// close also blocks any later OnRegister.
        /// </summary>
        public async Task CloseView()
        {
            //ユーザーが戻る操作を行った際のDialog表示
            if (!await AppEssentialService.DisplayAlert
                    (string.Empty, Const.CANCEL_EDIT_MESSAGE, Const.POPUP_ACCEPT, Const.POPUP_REJECT))
            {
                return;
            }

            TealiumSettings.TrackEvent("event_print_regist_cancel", new Dictionary<string, object>
            {
                {"regist_print_cancel", "" },
            });

            //自由記入タグ編集へ遷移する場合、遷移前の記入中の情報を渡す
            //画像はリストで渡って来たタイミングで編集保持を行ったため、ここでは渡さない
            if (IsTagEdit)
            {
                // The chosen tags are written into itemModel and, when present, the request's
                // item, so the previous screen shows them after BackPage refreshes it.
                TagListRegister();

                if (request.PrintItemModel != null)
                {
                    request.PrintItemModel.Tags = itemModel.Tags;
                }

                BackPage();
            }
            else
            {
                // Temporary files are discarded; Edit mode leaves by popping the page and Regist
                // mode by closing the modal.
                FileUtils.DeletePrintTempDirectory();
                temporaryItems.Clear();
                if (IsEditHeder)
                {
                    await NavigationService.NavigateToPreviousPage();
                }
                else
                {
                    await NavigationService.NavigateFromModalToPreviousPage();
                }
            }
            // Set after navigation so that a save can no longer run from this screen.
            isRegisterNow = true;
        }


        /// <summary>
        /// Returns true only when the user picks the delete button.
        /// </summary>
        private async Task<bool> ShowConfirmDeletionAsync()
        {
            DialogMessage dialogMessage = new DialogMessage(Const.FAILURE_CONFIRM_DELETION_MESSAGE);
            return await AppEssentialService.DisplayAlert(Const.FAILURE_CONFIRM_DELETION_TITLE, dialogMessage.Message, Const.POPUP_DELETION, Const.POPUP_REJECT);
        }

        /// <summary>
        /// Shows a one-button alert with the message passed through DialogMessage; the title
        /// defaults to empty.
        /// </summary>
        private async Task ShowAlert(string message, string title = "")
        {
            DialogMessage dialogMessage = new DialogMessage(message);
            await AppEssentialService.DisplayAlert(title, dialogMessage.Message, Const.POPUP_OK);
        }

        /// <summary>
        /// Shows the folder-failure error with its fixed code for this view.
        /// </summary>
        private async Task ShowFailureDirectory()
        {
            DialogMessage dialogMessage = new DialogMessage
                (Const.LOCATION_CLIANT, viewId, Const.FAILURE_PRINT_DIRECTORY_0000, Const.FAILURE_PRINT_DIRECTORY_MESSAGE);
            await AppEssentialService.DisplayAlert(Const.URL_ERROR_POPUP_TITLE, dialogMessage.Message, Const.POPUP_OK);
        }

        /// <summary>
        /// Shows the tag-data load error with its fixed code for this view.
        /// </summary>
        private async Task ShowFailureJson()
        {
            DialogMessage dialogMessage = new DialogMessage
                (Const.LOCATION_CLIANT, viewId, Const.FAILURE_PRINT_JSON_0001, Const.FAILURE_PRINT_JSON_MESSAGE);
            await AppEssentialService.DisplayAlert(Const.URL_ERROR_POPUP_TITLE, dialogMessage.Message, Const.POPUP_OK);
        }



        #endregion

    }

}
