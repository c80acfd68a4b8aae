/*
 * Shows the stored details of one print item: register date, photos in a carousel, tags, children,
 * importance flag, reminder and memo. InitializeAsync takes the request model and loads the photo
 * folder path, then InitializeView fills every bound property from the item. The page must assign
 * PhotoView before that, because InitializeView writes its ItemsSource. Commands open the image
 * detail modal, the edit screen or a web page, or toggle importance, which rewrites the stored
 * print data file and marks the item edited. BackPage uses IsEdited or IsLocalPush to decide
 * whether the list view model from the request is reinitialized before going back.
 */
using PhotoPrintModelC = ParentsApp.Models.Print.PhotoModel;
using ParentsApp.Common;
using ParentsApp.Models;
using ParentsApp.Models.Print;
using ParentsApp.Services.Print;
using ParentsApp.ViewModelHelpers;
using System.Collections.ObjectModel;
using System.Windows.Input;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.ViewModels
{
    public class PrintItemDetailViewModel : ViewModelBase
    {
        /// <summary>
        /// Set from the navigation data. Its list view model is read later in BackPage and
        /// OpenPrintRegistEditView.
        /// </summary>
        private PrintItemDetailRequestModel request;
        private readonly IPrintInfoService _printInfoService;
        /// <summary>
        /// Assigned by the page. It must be set before InitializeAsync runs, since InitializeView
        /// sets its ItemsSource.
        /// </summary>
        public CarouselView PhotoView;
        PrintItemDetailViewModelHelper helper = new PrintItemDetailViewModelHelper();
        /// <summary>
        /// Text shown in the reminder field when no reminder time is set.
        /// </summary>
        private const string NOTSET = "未設定";

        private bool isTapped;
        private bool isPushingNavigation;
        private bool isShowIndicatorsEnabled;
        private bool isImportantEnabled;
        private bool isImportantToggled;
        /// <summary>
        /// Starts true and is cleared at the end of InitializeView. While it is true,
        /// SwitchImportant only clears it and returns.
        /// </summary>
        private bool isInitToggled = true;
        private bool isExistsTags;
        private bool isExistsChildren;
        /// <summary>
        /// Taken from the request and set again after importance is saved. When true, BackPage
        /// reinitializes the list screen.
        /// </summary>
        private bool isEdited;
        private bool isLocalPush;
        /// <summary>
        /// Folder of the print data file, fetched again on every importance save.
        /// </summary>
        string jsonDir;

        private string memoText;
        private string headerDateText;
        private string reminderDate;

        private string photoDirPath;
        private List<string> tagList;
        private IReadOnlyList<string> childList;
        private PrintItemModel itemModel;

        public PrintItemDetailViewModel(IPrintInfoService printInfoService)
        {
            _printInfoService = printInfoService;
        }
        public PrintItemModel ItemModel
        {
            get
            {
                return itemModel;
            }
            set
            {
                itemModel = value;
                RaisePropertyChanged(() => ItemModel);
            }
        }
        public string HeaderDateText
        {
            get
            {
                return headerDateText;
            }
            set
            {
                headerDateText = value;
                RaisePropertyChanged(() => HeaderDateText);
            }
        }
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
        public bool IsPushingNavigation
        {
            get
            {
                return isPushingNavigation;
            }
            set
            {
                isPushingNavigation = value;
                RaisePropertyChanged(() => IsPushingNavigation);
            }
        }
        public bool IsShowIndicatorsEnabled
        {
            get
            {
                return isShowIndicatorsEnabled;
            }
            set
            {
                isShowIndicatorsEnabled = value;
                RaisePropertyChanged(() => IsShowIndicatorsEnabled);
            }
        }
        public bool IsImportantEnabled
        {
            get
            {
                return isImportantEnabled;
            }
            set
            {
                isImportantEnabled = value;
                RaisePropertyChanged(() => IsImportantEnabled);
            }
        }
        public bool IsImportantToggled
        {
            get
            {
                return isImportantToggled;
            }
            set
            {
                isImportantToggled = value;
                RaisePropertyChanged(() => IsImportantToggled);
            }
        }
        public bool IsInitToggled
        {
            get
            {
                return isInitToggled;
            }
            set
            {
                isInitToggled = value;
                RaisePropertyChanged(() => IsInitToggled);
            }
        }
        public bool IsExistsTags
        {
            get
            {
                return isExistsTags;
            }
            set
            {
                isExistsTags = value;
                RaisePropertyChanged(() => IsExistsTags);
            }
        }
        public bool IsExistsChildren
        {
            get
            {
                return isExistsChildren;
            }
            set
            {
                isExistsChildren = value;
                RaisePropertyChanged(() => IsExistsChildren);
            }
        }
        public bool IsEdited
        {
            get
            {
                return isEdited;
            }
            set
            {
                isEdited = value;
                RaisePropertyChanged(() => IsEdited);
            }
        }
        public bool IsLocalPush
        {
            get
            {
                return isLocalPush;
            }
            set
            {
                isLocalPush = value;
                RaisePropertyChanged(() => IsLocalPush);
            }
        }
        public string ReminderDate
        {
            get
            {
                return reminderDate;
            }
            set
            {
                reminderDate = value;
                RaisePropertyChanged(() => ReminderDate);
            }
        }
        public List<string> TagList
        {
            get
            {
                return tagList;
            }
            set
            {
                tagList = value;
                RaisePropertyChanged(() => TagList);
            }
        }
        public IReadOnlyList<string> ChildList
        {
            get
            {
                return childList;
            }
            set
            {
                childList = value;
                RaisePropertyChanged(() => ChildList);
            }
        }
        public string MemoText
        {
            get
            {
                return memoText;
            }
            set
            {
                memoText = value;
                RaisePropertyChanged(() => MemoText);
            }
        }
        /// <summary>
        /// Invoked at the end of InitializeAsync, after every bound property has been filled.
        /// </summary>
        public Action OnInitialized { get; set; }
        /// <summary>
        /// Invoked at the start of each importance save, before the toggle is disabled. It is not
        /// called for a switch swallowed during initial load.
        /// </summary>
        public Action OnSwitchingImportant { get; set; }

        private void PopModalAsync()
        {
            NavigationService.NavigateFromModalToPreviousPage();
        }

        /**
         * =====================================================================
         *  ボタン
         * =====================================================================
         */
        /// 編集ボタン
        public ICommand PrintItemEditCommand
        {
            get
            {
                return new Command(async () =>
                {
                    IsTapped = true;
                    await OpenPrintRegistEditView();
                    ((Command)PrintItemEditCommand).ChangeCanExecute();
                    IsTapped = false;
                }, () => !IsTapped);
            }
        }

        /// <summary>
        /// 写真をタップしたとき、画像詳細ページを開く
        /// </summary>
        public ICommand ImageTapCommand
        {
            get
            {
                // The tapped photo path arrives as the command parameter and is passed on to the
                // image detail modal.
                return new Command<string>(async (path) =>
                {
                    IsTapped = true;
                    await OpenImageView(path);
                    ((Command)PrintInformationTapCommand).ChangeCanExecute();
                    IsTapped = false;
                }, (path) => !IsTapped);
            }
        }

        /// 印刷連絡管理についてリンク
        public ICommand PrintInformationTapCommand
        {
            get
            {
                // Runs only while the device is connected and no other command is busy.
                return new Command(async () =>
                {
                    IsTapped = true;
                    await OpenPrintInformationViewAsync();
                    ((Command)PrintInformationTapCommand).ChangeCanExecute();
                    IsTapped = false;
                }, () => IsConnected && !IsTapped);
            }
        }

        /// 重要/お知らせトグル変更
        public ICommand SwitchImportantCommand
        {
            get
            {
                return new Command(async () =>
                {
                    IsTapped = true;
                    await SwitchImportant();
                    ((Command)SwitchImportantCommand).ChangeCanExecute();
                    IsTapped = false;
                }, () => !IsTapped);
            }
        }

        /// <summary>
        /// Reads the request, then the photo folder path, then builds the view, in that order.
        /// </summary>
        public override async Task InitializeAsync(object navigationData)
        {
            await base.InitializeAsync(navigationData);

            if (navigationData is PrintItemDetailRequestModel)
            {
                request = (PrintItemDetailRequestModel)navigationData;
            }

            ItemModel = request.printItemModel;
            IsEdited = request.IsEdited;
            IsLocalPush = request.IsLocalPush;

            // Needed before InitializeView, because each photo URL is this path followed by the
            // photo's own path.
            photoDirPath = await _printInfoService.GetPhotoDirPathAsync();

            await InitializeView();

            OnInitialized?.Invoke();
        }

        private async Task InitializeView()
        {
            // ヘッダー日付の更新
            var dateDefault = new DateTime();
            // new DateTime() equals DateTime.MinValue and serves as the not-set marker. A date
            // equal to it gives an empty header; any other date is formatted with the day format.
            if (ItemModel.RegisterDateTime.CompareTo(dateDefault) != 0)
            {
                HeaderDateText = ItemModel.RegisterDateTime.ToString(Const.DATE_FORMAT_YYYYMMDD);
            }
            else
            {
                HeaderDateText = string.Empty;
            }

            // 写真の更新
            var imageURls = new ObservableCollection<string>();
            if (ItemModel.Photos != null)
            {
                foreach (PhotoPrintModelC photo in ItemModel.Photos)
                {
                    // The folder path and photo path are joined by plain concatenation with no
                    // separator added, so any separator must come from one of them.
                    imageURls.Add(photoDirPath + photo.FileFullPath);
                }
            }
            PhotoView.ItemsSource = imageURls;
            // Indicators show only for two or more photos; one photo or none hides them.
            IsShowIndicatorsEnabled = imageURls.Count > 1;

            // タグの更新
            if (ItemModel.Tags != null && ItemModel.Tags.Count != 0)
            {
                // Only the tag texts are kept for display.
                TagList = ItemModel.Tags.Select(x => x.Text).ToList();
                IsExistsTags = true;
            }
            else
            {
                IsExistsTags = false;
            }

            // 子供の表示更新
            await UpdateChildrenInfo();

            // 重要トグルの更新
            IsImportantEnabled = true;
            // The toggle shows on only when Priority equals the important-on constant; any other
            // value shows off.
            IsImportantToggled = ItemModel.Priority == Const.PRIORITY_IMPORTANT_ON;

            // リマインド欄の更新
            if (ItemModel.IsRemind == false || ItemModel.RemindDateTime.CompareTo(dateDefault) == 0)
            {
                // No reminder is shown when IsRemind is false or the time is the MinValue marker.
                // For example, IsRemind true with an unset time still shows the not-set text.
                ReminderDate = NOTSET;
            }
            else
            {
                ReminderDate = ItemModel.RemindDateTime.ToString(Const.DATE_FORMAT_YYYYMMDDHHMM);
            }

            // メモ表示
            MemoText = ItemModel.Text;

            // Clearing this after the toggle value is set ends the initial-load window that
            // SwitchImportant checks.
            IsInitToggled = false;

            //ページ遷移でprint_detailに移動するイベントを送信する
            TealiumSettings.TrackViewIdName("41.1.3", "print_detail");

            //ページ遷移でprint_detailに移動するイベントを送信する
            var calmerexService = DependencyService.Get<ParentsApp.Services.Calmerex.ICalmerexService>();
            calmerexService.ViewIdName("41.1.3", "print_detail");
        }

        public async void BackPage()
        {
            // The list screen is reinitialized with its current tab only when something changed
            // here or the page came from a local push.
            if (IsEdited || IsLocalPush)
            {
                await request.PrintItemViewModel.InitializeAsync(request.PrintItemViewModel.IsReminderTab);
            }
            await NavigationService.NavigateToPreviousPage();
        }

        private async Task UpdateChildrenInfo()
        {
            // A null or empty child list hides the section and clears ChildList; otherwise the
            // helper builds the names.
            if (ItemModel.Children != null && ItemModel.Children.Count != 0)
            {
                IsExistsChildren = true;
                ChildList = await helper.CreateChildNameList(ItemModel.Children);
            }
            else
            {
                IsExistsChildren = false;
                ChildList = null;
            }
        }

        /// <summary>
        ///  画像詳細ページへ遷移
        /// </summary>
        /// <returns></returns>
        private async Task OpenImageView(string path)
        {
            // Marks the origin as the item detail view, so the image detail screen's cancel does
            // not write back to an edit screen.
            var parameter = new PrintCameraModel
            {
                PrintCameraTransitionSource = PrintCameraTransitionSource.PrintItemDetailView,
                Photo = path
            };
            await NavigationService.NavigateToModalAsync<PrintImageDetailsViewModel>(parameter);
        }

        /// <summary>
        /// 印刷連絡管理についてリンク遷移
        /// </summary>
        /// <returns></returns>
        private async Task OpenPrintInformationViewAsync()
        {
            // The target address comes from app configuration.
            var parameter = new WebViewRequestModel
            {
                ContentUrl = App.AppConfigs.AboutPrintManagementUrl
            };
            await NavigationService.NavigateToWebViewAsync(parameter, false, true);
        }
        private async Task OpenPrintRegistEditView()
        {
            // Ignores repeat requests until the previous push has returned and the one-second
            // delay below has passed.
            if (IsPushingNavigation)
            {
                return;
            }
            IsPushingNavigation = true;
            // The edit screen receives this item, the list view model from the request, and this
            // instance.
            var model = new PrintRegistEditRequestModel
            {
                RegistState = PrintRegistEditRequestModel.RequestState.Edit,
                PrintItemModel = itemModel,
                PrintItemViewModel = request.PrintItemViewModel,
                PrintItemDetailViewModel = this
            };

            await NavigationService.NavigateToAsync<PrintRegistEditViewModel>(model);
            // Keeps the guard set for one more second after navigation returns.
            await Task.Delay(1000);
            IsPushingNavigation = false;
        }

        private async Task SwitchImportant()
        {
            // The first call made while the initial-load flag is set only clears the flag, so
            // nothing is saved.
            if (IsInitToggled)
            {
                IsInitToggled = false;
                return;
            }

            OnSwitchingImportant?.Invoke();
            // Disables the toggle while the file is read and saved.
            IsImportantEnabled = false;

            // 印刷物情報を取得
            jsonDir = await _printInfoService.GetDirPathAsync();
            var fileNumbers = _printInfoService.GetFileNumbers(jsonDir);
            // Reads every stored print, unsorted. On a deserialize failure an alert is shown, the
            // toggle is re-enabled, and nothing is saved.
            var printResult = _printInfoService.SortPrintInfo(jsonDir, fileNumbers, PrintInfoService.SortType.None);
            if (!printResult.isDeserializeSucceeded)
            {
                await ShowFailureJson();
                IsImportantEnabled = true;
                return;
            }

            // Every print whose Id equals this item's Id gets the new priority; for example,
            // toggled on gives the important-on constant. The same value is copied into itemModel,
            // so the screen model matches the file.
            foreach (var printItem in printResult.PrintInfo.Prints)
            {
                if (printItem.Id.Equals(itemModel.Id))
                {
                    printItem.Priority = IsImportantToggled ? Const.PRIORITY_IMPORTANT_ON : Const.PRIORITY_IMPORTANT_OFF;
                    itemModel.Priority = printItem.Priority;
                }
            }

            // The whole print list is written back, and setting IsEdited then makes BackPage
            // refresh the list screen.
            _printInfoService.SavePrintInfoData(printResult.PrintInfo, jsonDir);
            IsEdited = true;

            if (IsImportantToggled)
            {
                TealiumSettings.TrackEvent("event_print_detail_important_on", null);
            }
            else
            {
                TealiumSettings.TrackEvent("event_print_detail_important_off", null);
            }
            // The toggle stays disabled for one more second after saving.
            await Task.Delay(1000);
            IsImportantEnabled = true;
        }

        private async Task ShowFailureJson()
        {
            // Same dialog shape as the storage failure, but with the JSON failure code and
            // message.
            var alertMessage = new DialogMessage(
                Const.LOCATION_CLIANT,
                Const.VIEW_410100,
                Const.FAILURE_PRINT_JSON_0001,
                Const.FAILURE_PRINT_JSON_MESSAGE
            );

            await AppEssentialService.DisplayAlert(Const.URL_ERROR_POPUP_TITLE, alertMessage.Message, "OK");
        }
    }
}
