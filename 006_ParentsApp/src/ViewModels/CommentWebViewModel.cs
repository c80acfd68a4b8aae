/*
 * Drives the comment panel shown over a web article: it loads, pages and sorts a comment list, and
 * it posts, likes, deletes and reports comments. It also shows the popups that stop users without
 * an account or nickname from posting. InitializeAsync loads the family profile, builds the sort
 * options and calls InitializeCommentModalAsync. That method resets the list state and passes
 * control to the host through OnInitializeModalInfo; GetComment and LoadNextCommentListAsync then
 * fill the list. The class never assigns ModalDisplayStatus itself: it asks for panel changes
 * through OnControlledDisplayingModal and reads ModalDisplayStatus to decide what to fetch. Every
 * command except LooseFocusCommand shares the IsTapped flag as its can-execute gate.
 */
namespace ParentsApp.ViewModels;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Messaging;
using ParentsApp.Common;
using ParentsApp.Models;
using ParentsApp.Models.Address;
using ParentsApp.Models.Comment;
using ParentsApp.Models.Family;
using ParentsApp.Services;
using ParentsApp.Services.Address;
using ParentsApp.Services.Comment;
using ParentsApp.Services.Education;
using ParentsApp.Services.FamilyKey;
using ParentsApp.ViewModelHelpers;
using ParentsApp.ViewModels.Base;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using ParentsApp.Models.Messenger;
using ParentsApp.Services.Calmerex;
using ParentsApp.Validations;

/// <summary>
/// Comment view model built on AbstructWebViewModel. It uses base members such as Session,
/// EducationInfoContentSerial, IsModal, IsBusy, IsConnected, transitionSourceViewModel and
/// CloseAllHistoryAsync for the article context, busy state and navigation history.
/// </summary>
public class CommentWebViewModel : AbstructWebViewModel
{
    /// <summary>
    /// Value the server uses in string flags such as IsCommentedMyself and AllRecordReturnFlag to
    /// mean true. Flags are compared by exact string equality, so any other value, null included,
    /// reads as false.
    /// </summary>
    private const string TrueString = "1";

    /// <summary>
    /// Sent as LikedStatus when the tapped comment is not yet liked, while UnLikedStatus is sent
    /// when it is. Each request therefore carries the target state rather than a toggle.
    /// </summary>
    private const string LikedStatus = "10";
    private const string UnLikedStatus = "00";

    /// <summary>
    /// GetComment's page arithmetic assumes the first page holds 30 comments and each later page
    /// 100. With at most five extra pages the list tops out at 30 + 5 × 100 = 530, which matches
    /// MaxCommentCount.
    /// </summary>
    private const int InitializeCommentCount = 30;
    private const int AddCommentCount = 100;
    private const int MaxCommentCount = 530;

    /// <summary>
    /// Wire values of PrefectureGradeDispFlag, chosen from the IsDisplayedPrefecturesAndSchoolYear
    /// toggle on each post.
    /// </summary>
    private const string DispFlagTrue = "1";
    private const string DispFlagFalse = "0";

    /// <summary>
    /// Labels of the two sort options. The liked-order label is also the fallback SortLabel when no
    /// option is marked selected.
    /// </summary>
    private const string SortLikedLabel = "いいね順";
    private const string SortNewLabel = "新着順";

    /// <summary>
    /// ViolationCommentFlag value that lets the report screen open. Any other value shows the
    /// already-reported dialog instead.
    /// </summary>
    private const string UnReported = "0";

    /// <summary>
    /// Screen identifiers sent to view tracking when the full list is opened from the section view.
    /// </summary>
    private readonly string viewId = "13.6.0";
    private readonly string viewName = "comment_post";

    private readonly ICommentService commentService;

    /// <summary>
    /// Shared tap gate: each gated command sets it for the duration of its action, and its
    /// can-execute returns false while it is set.
    /// </summary>
    private bool isTapped;
    private bool isZeroComment;
    private CommentModalDisplayStatusEnum modalDisplayStatus;
    private CommentSortStatusEnum sortStatus;

    /// <summary>
    /// Null means the first page has not been loaded since the last reset. GetComment uses this to
    /// decide whether the section view still needs a fetch, and to set the top comment only once
    /// per reset.
    /// </summary>
    private string topComment;
    private int topCommentCount;

    /// <summary>
    /// Replaced with a new empty collection on every reset rather than cleared, and appended to
    /// page by page.
    /// </summary>
    private ObservableCollection<CommentInfoModel> commentList;

    private CommentWebViewModelHelper viewModelHelper;

    /// <summary>
    /// True when the first page reports that the user has commented; NavigateToPostCommentCommand
    /// then refuses to open the post panel.
    /// </summary>
    private bool isCommentedMyself;
    /// <summary>
    /// Paging state shared by GetComment and LoadNextCommentListAsync. isAllReturnRecord stops
    /// further page requests once the server reports all records returned. The last-row serial and
    /// liked count describe the last loaded comment and are sent as the cursor with every request
    /// after the first page.
    /// </summary>
    private bool isAllReturnRecord;
    private string lastRowCommentSerial;
    private string lastRowLikedCount;

    /// <summary>
    /// Last row index passed to LoadNextCommentListAsync, so repeated notifications for the same
    /// row are ignored.
    /// </summary>
    private int preIndex;

    /// <summary>
    /// Set while a fetch is running and for 500 ms after a successful one. GetComment returns true
    /// at once while it is set, which drops overlapping or rapid repeat requests.
    /// </summary>
    private bool isJustGotComment;

    /// <summary>
    /// True when search criteria narrow the list. An empty first page then sets
    /// IsSearchedAndZeroComment instead of IsZeroComment.
    /// </summary>
    private bool isFiltering;

    private bool isDisplayedAccountRegistPopUp;
    private bool isDisplayedProfileRegistPopUp;
    private bool isDisplayedDeleteView;

    private string currentProfileName;


    /// <summary>
    /// The family's prefecture code, sent as PrefectureCode when posting.
    /// </summary>
    private string prefCode;

    /// <summary>
    /// Display text built from the family's prefecture and the children's grade codes by
    /// ChildManagementUtil.
    /// </summary>
    private string prefCodeAndGradeCode;

    /// <summary>
    /// Wire form of IsDisplayedPrefecturesAndSchoolYear, recomputed just before each post.
    /// </summary>
    private string isDisplayedPrefecturesAndSchoolYearFlag;

    private ValidatableObject<string> currentComment;

    private bool isDisplayedPrefecturesAndSchoolYear;

    private bool isValid;

    /// <summary>
    /// Comment picked in the delete popup. It is cleared when the popup is cancelled and after a
    /// delete attempt completes.
    /// </summary>
    private CommentInfoModel currentDeletingComment;

    /// <summary>
    /// Re-entry guard for the profile-setting navigation. It stays set through the confirmation
    /// dialog and a further one-second delay.
    /// </summary>
    private bool isPushingNavigation;

    /// <summary>
    /// Busy flag for posting and deleting, kept apart from IsBusy, which initialization and paging
    /// use.
    /// </summary>
    private bool isBusyModal;

    /// <summary>
    /// Set when a filtered search returns nothing. GetComment clears IsZeroComment in that case, so
    /// the two states do not overlap.
    /// </summary>
    private bool isSearchedAndZeroComment;

    private bool isDisplayedCommentListIndicator;

    private ObservableCollection<CommentSortModel> sortList;
    private string sortLabel;

    public CommentWebViewModel(
        IEducationService educationService,
        IFamilyKeyService familyKeyService,
        ICommentService commentService)
        : base(educationService, familyKeyService)
    {
        // The helper receives this instance, so its validation, tracking and navigation routines
        // can read this view model's state.
        viewModelHelper = new CommentWebViewModelHelper(
            AppCacheService,
            FamilyKeyService,
            NavigationService,
            this,
            AppEssentialService);

        this.commentService = commentService;

        // Validation rules are attached before the first binding. NavigateToPostCommentAsync later
        // replaces the object and re-attaches the rules each time the post panel opens.
        CurrentComment = new ValidatableObject<string>();
        viewModelHelper.AddValidations(CurrentComment);

        // Filled from the family's children in InitializeAsync and sent as ChildrenList with each
        // post.
        ChildData = new List<Childrenlist>();
    }

    public string CommentUrl { get; set; }

    public string PageTitle { get; set; }

    /// <summary>
    /// Set only when the chosen comment's flag shows it is unreported, just before navigating to
    /// the report screen. It is reset to null at the start of every report attempt.
    /// </summary>
    public CommentInfoModel ReportViolationComment { get; private set; }

    public bool IsTapped
    {
        get => isTapped;

        set
        {
            isTapped = value;
            RaisePropertyChanged(() => IsTapped);
        }
    }

    public bool IsZeroComment
    {
        get => isZeroComment;

        set
        {
            isZeroComment = value;
            RaisePropertyChanged(() => IsZeroComment);
        }
    }

    public CommentModalDisplayStatusEnum ModalDisplayStatus
    {
        get => modalDisplayStatus;

        // The three visibility properties are computed from this status, so they are re-raised
        // whenever it changes.
        set
        {
            modalDisplayStatus = value;
            RaisePropertyChanged(() => ModalDisplayStatus);
            RaisePropertyChanged(() => IsVisibleCommentList);
            RaisePropertyChanged(() => IsVisibleCommentPost);
            RaisePropertyChanged(() => IsVisibleCommentSort);
        }
    }

    public CommentSortStatusEnum SortStatus
    {
        get => sortStatus;

        set
        {
            sortStatus = value;
            RaisePropertyChanged(() => SortStatus);
        }
    }

    /// <summary>
    /// The list stays visible behind the post and sort panels unless there are no comments. With
    /// OpenCommentSort and IsZeroComment false the list shows; with IsZeroComment true it is
    /// hidden. The section and closed states always hide it.
    /// </summary>
    public bool IsVisibleCommentList => ModalDisplayStatus switch
    {
        CommentModalDisplayStatusEnum.OpenList => true,
        CommentModalDisplayStatusEnum.OpenCommentPost or CommentModalDisplayStatusEnum.OpenCommentSort => !IsZeroComment,
        _ => false,
    };

    public bool IsVisibleCommentPost => ModalDisplayStatus == CommentModalDisplayStatusEnum.OpenCommentPost;

    public bool IsVisibleCommentSort => ModalDisplayStatus == CommentModalDisplayStatusEnum.OpenCommentSort;

    public string TopComment
    {
        get => topComment;

        set
        {
            topComment = value;
            RaisePropertyChanged(() => TopComment);
        }
    }

    public int TopCommentCount
    {
        get => topCommentCount;

        set
        {
            topCommentCount = value;
            RaisePropertyChanged(() => TopCommentCount);
            RaisePropertyChanged(() => TopCommentCountString);
        }
    }

    /// <summary>
    /// Header text built from the total count, for example 12 inside the full-width parentheses. It
    /// is raised together with TopCommentCount.
    /// </summary>
    public string TopCommentCountString => "コメント（" + TopCommentCount.ToString() + "）";

    public ObservableCollection<CommentInfoModel> CommentList
    {
        get => commentList;

        set
        {
            commentList = value;
            RaisePropertyChanged(() => CommentList);
        }
    }

    public bool IsCommentedMyself
    {
        get => isCommentedMyself;

        set
        {
            isCommentedMyself = value;
            RaisePropertyChanged(() => IsCommentedMyself);
        }
    }

    public bool IsFiltering
    {
        get => isFiltering;

        set
        {
            isFiltering = value;
            RaisePropertyChanged(() => IsFiltering);
        }
    }

    public string CurrentProfileName
    {
        get => currentProfileName;
        set
        {
            currentProfileName = value;
            RaisePropertyChanged(() => CurrentProfileName);
        }
    }

    public string PrefCode
    {
        get => prefCode;
        set
        {
            prefCode = value;
            RaisePropertyChanged(() => PrefCode);
        }
    }

    public string PrefCodeAndGradeCode
    {
        get => prefCodeAndGradeCode;
        set
        {
            prefCodeAndGradeCode = value;
            RaisePropertyChanged(() => PrefCodeAndGradeCode);
        }
    }

    public string IsDisplayedPrefecturesAndSchoolYearFlag
    {
        get => isDisplayedPrefecturesAndSchoolYearFlag;
        set
        {
            isDisplayedPrefecturesAndSchoolYearFlag = value;
            RaisePropertyChanged(() => IsDisplayedPrefecturesAndSchoolYearFlag);
        }
    }

    public ValidatableObject<string> CurrentComment
    {
        get => currentComment;
        set
        {
            currentComment = value;
            RaisePropertyChanged(() => CurrentComment);
        }
    }

    public bool IsDisplayedPrefecturesAndSchoolYear
    {
        get => isDisplayedPrefecturesAndSchoolYear;
        set
        {
            isDisplayedPrefecturesAndSchoolYear = value;
            RaisePropertyChanged(() => IsDisplayedPrefecturesAndSchoolYear);
        }
    }

    public bool IsValid
    {
        get => isValid;
        set
        {
            isValid = value;
            RaisePropertyChanged(() => IsValid);
        }
    }

    public bool IsPushingNavigation
    {
        get => isPushingNavigation;

        set
        {
            isPushingNavigation = value;
            RaisePropertyChanged(() => IsPushingNavigation);
        }
    }

    public bool IsDisplayedAccountRegistPopUp
    {
        get => isDisplayedAccountRegistPopUp;

        set
        {
            isDisplayedAccountRegistPopUp = value;
            RaisePropertyChanged(() => IsDisplayedAccountRegistPopUp);
        }
    }

    public bool IsDisplayedProfileRegistPopUp
    {
        get => isDisplayedProfileRegistPopUp;

        set
        {
            isDisplayedProfileRegistPopUp = value;
            RaisePropertyChanged(() => IsDisplayedProfileRegistPopUp);
        }
    }

    public bool IsDisplayedDeleteView
    {
        get => isDisplayedDeleteView;

        set
        {
            isDisplayedDeleteView = value;
            RaisePropertyChanged(() => IsDisplayedDeleteView);
        }
    }

    public bool IsBusyModal
    {
        get => isBusyModal;

        set
        {
            isBusyModal = value;
            RaisePropertyChanged(() => IsBusyModal);
        }
    }

    public bool IsSearchedAndZeroComment
    {
        get => isSearchedAndZeroComment;

        set
        {
            isSearchedAndZeroComment = value;
            RaisePropertyChanged(() => IsSearchedAndZeroComment);
        }
    }

    public bool IsDisplayedCommentListIndicator
    {
        get => isDisplayedCommentListIndicator;

        set
        {
            isDisplayedCommentListIndicator = value;
            RaisePropertyChanged(() => IsDisplayedCommentListIndicator);
        }
    }

    public ObservableCollection<CommentSortModel> SortList
    {
        get => sortList;

        set
        {
            sortList = value;
            RaisePropertyChanged(() => SortList);
        }
    }

    public string SortLabel
    {
        get => sortLabel;

        set
        {
            sortLabel = value;
            RaisePropertyChanged(() => SortLabel);
        }
    }

    /// <summary>
    /// Called by InitializeAsync with IsModal, and the comment panel is set up only when it returns
    /// true. It is invoked without a null check, so the host must assign it before initialization.
    /// </summary>
    public Func<bool, bool> OnInitializingCommentWebViewModel { get; set; }

    /// <summary>
    /// Asks the host to move the panel to the given status. Every panel change in this class goes
    /// through it, and when no handler is assigned those calls complete without doing anything.
    /// </summary>
    public Func<CommentModalDisplayStatusEnum, Task> OnControlledDisplayingModal { get; set; }

    /// <summary>
    /// Invoked by LooseFocusCommand so the host can drop focus from the text input.
    /// </summary>
    public Action OnLooseFocusFromInputView { get; set; }

    /// <summary>
    /// Called at the end of InitializeCommentModalAsync with the requested display status. Its
    /// result becomes that method's result, which is false when no handler is assigned.
    /// </summary>
    public Func<CommentModalDisplayStatusEnum, Task<bool>> OnInitializeModalInfo { get; set; }

    public ICommand NavigateToSignInCommand => new Command(
        async () =>
        {
            // Gated command pattern: IsTapped is raised, the action is awaited, can-execute is
            // re-queried and the gate is released. The same pattern repeats in the commands below.
            IsTapped = true;
            await NavigateToSignInAsync();
            ((Command)NavigateToSignInCommand).ChangeCanExecute();
            IsTapped = false;
        },
        () => !IsTapped);

    public ICommand CloseAccountRegistCommand => new Command(
        () =>
        {
            IsTapped = true;
            CloseAccountRegistPopup();
            ((Command)CloseAccountRegistCommand).ChangeCanExecute();
            IsTapped = false;
        },
        () => !IsTapped);

    public ICommand CloseProfileRegistCommand => new Command(
        () =>
        {
            IsTapped = true;
            CloseProfileRegistPopup();
            ((Command)CloseProfileRegistCommand).ChangeCanExecute();
            IsTapped = false;
        },
        () => !IsTapped);

    public ICommand CloseDeleteCommand => new Command(
        () =>
        {
            IsTapped = true;
            currentDeletingComment = null;
            CloseDeletePopup();
            ((Command)CloseDeleteCommand).ChangeCanExecute();
            IsTapped = false;
        },
        () => !IsTapped);

    public ICommand DeleteCommentCommand => new Command(
        async () =>
        {
            IsTapped = true;
            await DeleteCommentAsync();
            ((Command)DeleteCommentCommand).ChangeCanExecute();
            IsTapped = false;
        },
        () => !IsTapped);

    public ICommand NavigatoToAccountRegistCommand => new Command(
        async () =>
        {
            IsTapped = true;
            await NavigatoToAccountRegistAsync();
            ((Command)NavigatoToAccountRegistCommand).ChangeCanExecute();
            IsTapped = false;
        },
        () => !IsTapped);

    public ICommand ClosePostCommentModalCommand => new Command(
        async () =>
        {
            IsTapped = true;
            // Closing the post panel returns to the full list rather than to the section view.
            await (OnControlledDisplayingModal?.Invoke(CommentModalDisplayStatusEnum.OpenList) ?? Task.CompletedTask);
            ((Command)ClosePostCommentModalCommand).ChangeCanExecute();
            IsTapped = false;
        },
        () => !IsTapped);

    public ICommand CloseCommentSortModalCommand => new Command(
        async () =>
        {
            IsTapped = true;
            // Closing the sort panel also returns to the full list, whether or not the sort
            // changed.
            await (OnControlledDisplayingModal?.Invoke(CommentModalDisplayStatusEnum.OpenList) ?? Task.CompletedTask);
            ((Command)CloseCommentSortModalCommand).ChangeCanExecute();
            IsTapped = false;
        },
        () => !IsTapped);

    public ICommand OpenCommentSortModalCommand => new Command(
        async () =>
        {
            IsTapped = true;
            await (OnControlledDisplayingModal?.Invoke(CommentModalDisplayStatusEnum.OpenCommentSort) ?? Task.CompletedTask);
            ((Command)OpenCommentSortModalCommand).ChangeCanExecute();
            IsTapped = false;
        },
        () => !IsTapped);

    public ICommand NavigateToProfileSettingCommand => new Command(
        async () =>
        {
            IsTapped = true;
            await NavigateToProfileSettingViewAsync();
            ((Command)NavigateToProfileSettingCommand).ChangeCanExecute();
            IsTapped = false;
        },
        () => !IsTapped);

    public ICommand OpenProfileSettingCommand => new Command(
        async () =>
        {
            IsTapped = true;
            await OpenProfileSettingViewAsync();
            ((Command)OpenProfileSettingCommand).ChangeCanExecute();
            IsTapped = false;
        },
        () => !IsTapped);

    public ICommand OpenCommentPolicyCommand => new Command(
        async () =>
        {
            IsTapped = true;
            await OpenCommentPolicyAsync();
            ((Command)OpenCommentPolicyCommand).ChangeCanExecute();
            IsTapped = false;
        },
        () => !IsTapped);

    public ICommand ValidateCommentCommand => new Command(
        () =>
        {
            IsTapped = true;
            // Runs the comment's validation rules on demand, for example when the input loses
            // focus.
            viewModelHelper.Validate(CurrentComment);
            ((Command)ValidateCommentCommand).ChangeCanExecute();
            IsTapped = false;
        },
        () => !IsTapped);

    public ICommand ValidateCommentTextChangeCommand => new Command(
        () =>
        {
            IsTapped = true;
            // Validates while typing only once there is text. An emptied box therefore shows no
            // new error until the next explicit validation or a post attempt.
            if (!string.IsNullOrEmpty(CurrentComment.Value))
            {
                viewModelHelper.Validate(CurrentComment);
            }

            ((Command)ValidateCommentTextChangeCommand).ChangeCanExecute();
            IsTapped = false;
        },
        () => !IsTapped);

    public ICommand PostCommentCommand => new Command(
        async () =>
        {
            IsTapped = true;
            await PostCommentAsync();
            ((Command)PostCommentCommand).ChangeCanExecute();
            IsTapped = false;
        },
        () => !IsTapped);

    public ICommand LooseFocusCommand => new Command(
        () =>
        {
            // Not gated by IsTapped, so it runs even while another command is in progress.
            OnLooseFocusFromInputView?.Invoke();
        });

    public List<Childrenlist> ChildData { get; set; }

    public ICommand NavigateToPostCommentCommand => new Command(
        async () =>
        {
            IsTapped = true;

            // A user whose first page reported an existing comment cannot open the post panel. The
            // tap is simply absorbed.
            if (!IsCommentedMyself)
            {
                await NavigateToPostCommentAsync();
            }

            ((Command)NavigateToPostCommentCommand).ChangeCanExecute();
            IsTapped = false;
        },
        () => !IsTapped);

    public ICommand DisplayDeletePopUpCommand => new Command<CommentInfoModel>(
        item =>
        {
            IsTapped = true;

            // 引き継ぎで渡されたデータをそのまま受け取る
            currentDeletingComment = item;
            DisplayDeletePopUp();

            ((Command)DisplayDeletePopUpCommand).ChangeCanExecute();
            IsTapped = false;
        },
        item => !IsTapped);

    public ICommand ReportViolationCommand => new Command<CommentInfoModel>(
        async item =>
        {
            IsTapped = true;
            // Decides between the report screen and the already-reported dialog.
            await CheckCommentReportStatusAndNavigationAsync(item);
            ((Command)ReportViolationCommand).ChangeCanExecute();
            IsTapped = false;
        },
        item => !IsTapped);

    public ICommand CloseCommentBottomModalCommand => new Command(
        async () =>
        {
            IsTapped = true;
            // The bottom close returns to the section view instead of closing the panel
            // completely.
            await (OnControlledDisplayingModal?.Invoke(CommentModalDisplayStatusEnum.OpenSection) ?? Task.CompletedTask);
            ((Command)CloseCommentBottomModalCommand).ChangeCanExecute();
            IsTapped = false;
        },
        () => !IsTapped);

    public ICommand ControlledDisplayCommentModalCommand => new Command(
        async () =>
        {
            IsTapped = true;

            // Tapping the header toggles between the section and the full list. Opening the list
            // is tracked as a view through Tealium and CALMEREX.
            if (ModalDisplayStatus == CommentModalDisplayStatusEnum.OpenSection)
            {
                await (OnControlledDisplayingModal?.Invoke(CommentModalDisplayStatusEnum.OpenList) ?? Task.CompletedTask);
                TealiumSettings.TrackViewIdName(viewId, viewName);
                DependencyService.Get<ICalmerexService>().ViewIdName(viewId, viewName);
                viewModelHelper.MeasureEventCommentList(this);
            }
            else if (ModalDisplayStatus == CommentModalDisplayStatusEnum.OpenList)
            {
                await (OnControlledDisplayingModal?.Invoke(CommentModalDisplayStatusEnum.OpenSection) ?? Task.CompletedTask);
            }

            ((Command)ControlledDisplayCommentModalCommand).ChangeCanExecute();
            IsTapped = false;
        },
        () => !IsTapped);

    public ICommand OnLikedCommentCommand => new Command<CommentInfoModel>(
        async item =>
        {
            IsTapped = true;
            // Likes or unlikes the tapped comment and updates its count locally.
            await ChangeLikedAsync(item);
            ((Command)OnLikedCommentCommand).ChangeCanExecute();
            IsTapped = false;
        },
        item => !IsTapped);

    public ICommand NavigateToCommentSearchCommand => new Command(
        async () =>
        {
            IsTapped = true;
            // Opens the search screen modally, passing this instance along.
            await NavigateToCommentSearchAsync();
            ((Command)NavigateToCommentSearchCommand).ChangeCanExecute();
            IsTapped = false;
        },
        () => !IsTapped);

    public ICommand ChangeSortCommentCommand => new Command<CommentSortModel>(
        async item =>
        {
            IsTapped = true;
            // Changes the sort order and returns to the list.
            await ChangeSortCommentAsync(item);
            ((Command)ChangeSortCommentCommand).ChangeCanExecute();
            IsTapped = false;
        },
        item => !IsTapped);

    public override async Task InitializeAsync(object navigationData)
    {
        try
        {
            IsBusy = true;
            await base.InitializeAsync(navigationData);

            // Defaults for the post form: the prefecture and grade display is switched on and the
            // input is emptied.
            IsDisplayedPrefecturesAndSchoolYear = true;
            CurrentComment.Value = string.Empty;

            // Only signed-in users have a family profile to load. Otherwise the profile name,
            // prefecture and grade text stay unset.
            if (viewModelHelper.CheckIsAuth())
            {
                var familyKeyInfo = await FamilyKeyService.GetFamilyKeyInfoAsync(Session.Id);

                var gradeCodeList = new List<string>();
                // Each child adds its grade code to the display list and a ChildSerial and
                // GradeCode pair to ChildData.
                foreach (var childKeyInfoModel in familyKeyInfo.Children)
                {
                    gradeCodeList.Add(childKeyInfoModel.SchoolYear);
                    ChildData.Add(new Childrenlist() { ChildSerial = childKeyInfoModel.ChildSerial, GradeCode = childKeyInfoModel.SchoolYear});
                }

                PrefCodeAndGradeCode = ChildManagementUtil.CodeToNameForCommentView(
                    familyKeyInfo.PrefCode,
                    gradeCodeList);

                CurrentProfileName = familyKeyInfo.ProfileName;
                PrefCode = familyKeyInfo.PrefCode;
            }

            if (navigationData is WebViewRequestModel requestData)
            {
                var webViewCommentRequestModel = requestData.CommentRequestModel;

                // Panel setup happens only for web-view navigation data, and only when the host
                // accepts it for the current IsModal value.
                if (OnInitializingCommentWebViewModel(IsModal))
                {
                    // 並び替え
                    SortList = new ObservableCollection<CommentSortModel>
                    {
                        new CommentSortModel
                        {
                            SortType = CommentSortStatusEnum.LikeCount,
                            SortLabel = SortLikedLabel,
                            IsSelect = true,
                        },
                        new CommentSortModel
                        {
                            SortType = CommentSortStatusEnum.NewComment,
                            SortLabel = SortNewLabel,
                            IsSelect = false,
                        },
                    };

                    await InitializeCommentModalAsync(webViewCommentRequestModel);

                    // Unregistering first and then registering under Application.Current leaves
                    // one scroll handler app-wide. That handler belongs to the instance
                    // initialized most recently.
                    WeakReferenceMessenger.Default.Unregister<ScrolledStatusMessage>(Application.Current);
                    if (!WeakReferenceMessenger.Default.IsRegistered<ScrolledStatusMessage>(Application.Current))
                    {
                        WeakReferenceMessenger.Default.Register<ScrolledStatusMessage>(
                            Application.Current,
                            async (r, m) =>
                        {
                            ScrolledStatus scrolledStatus = m.Value;

                            // Scrolling the article to its top edge opens the section view from
                            // the closed state. Scrolling down closes the section view again. The
                            // list, post and sort panels are left alone.
                            if (scrolledStatus == ScrolledStatus.TopEnd)
                            {
                                if (ModalDisplayStatus == CommentModalDisplayStatusEnum.Close)
                                {
                                    await (OnControlledDisplayingModal?.Invoke(CommentModalDisplayStatusEnum.OpenSection) ?? Task.CompletedTask);
                                }
                            }
                            else if (scrolledStatus == ScrolledStatus.Down && ModalDisplayStatus == CommentModalDisplayStatusEnum.OpenSection)
                            {
                                await (OnControlledDisplayingModal?.Invoke(CommentModalDisplayStatusEnum.Close) ?? Task.CompletedTask);
                            }
                        });
                    }

                    // Kept for the host after setup succeeds.
                    CommentUrl = requestData.ContentUrl;

                    // Article-view tracking runs once per successful initialization.
                    viewModelHelper.MeasureEventCommentArticle(this);
                }
            }
        }
        catch (Exception ex)
        {
            await HandleException(ex);
        }
        finally
        {
            IsBusy = false;
        }
    }

    /// <summary>
    /// Resets every piece of list state so the next GetComment call fetches the first page. With
    /// TopComment null and an empty list, both the section and list cases fall through to a
    /// request.
    /// </summary>
    public async Task<bool> InitializeCommentModalAsync(CommentWebViewRequestModel requestModel)
    {
        TopCommentCount = 0;
        TopComment = null;
        CommentList = new ObservableCollection<CommentInfoModel>();
        IsCommentedMyself = false;
        IsZeroComment = false;
        isAllReturnRecord = false;
        // The filter state is read fresh from the search criteria on each reset.
        IsFiltering = viewModelHelper.IsFilteringFromSearchModel();
        SortStatus = requestModel.SortStatus;
        // Marks the option for the requested sort as selected, then takes the label from whichever
        // option is selected.
        viewModelHelper.UpdateSortList(SortList, requestModel.SortStatus);
        var sortModel = viewModelHelper.GetSelectedSortModel(SortList);
        if (sortModel != null)
        {
            SortLabel = sortModel.SortLabel;
        }
        else
        {
            SortLabel = SortLikedLabel;
        }

        // The host loads comments for the requested panel in this callback, normally through
        // GetComment.
        return await (OnInitializeModalInfo?.Invoke(requestModel.DisplayStatus) ?? Task.FromResult(false));
    }

    /// <summary>
    /// Returns true when no fetch is needed or a fetch completed. It returns false only when
    /// building or sending the request throws. isCalledToAddComment is true only for load-more
    /// requests.
    /// </summary>
    public async Task<bool> GetComment(CommentModalDisplayStatusEnum displayStatus, bool isCalledToAddComment = false)
    {
        var scrollCount = 0;

        if (isJustGotComment)
        {
            return true;
        }

        // Decides whether to fetch and which page. The closed, post and sort states never fetch.
        // The section view fetches only until the first page is loaded or known to be empty. The
        // list with items fetches only on load-more.
        switch (displayStatus)
        {
            case CommentModalDisplayStatusEnum.Close or CommentModalDisplayStatusEnum.OpenCommentPost or CommentModalDisplayStatusEnum.OpenCommentSort:
                return true;
            case CommentModalDisplayStatusEnum.OpenSection when TopComment != null || IsZeroComment:
                return true;
            case CommentModalDisplayStatusEnum.OpenList when CommentList.Count > 0:
                // Page number is derived from the list size: 30 items give (0/100)+1 = 1, 130 give
                // 2 and 530 give 6. Integer division truncates toward zero, so any non-empty list
                // under 30 also gives 1. An empty list skips this case and fetches page 0.
                scrollCount = ((CommentList.Count - InitializeCommentCount) / AddCommentCount) + 1;
                // Opening the list when it already holds items reuses them, and only a load-more
                // call asks for the next page.
                if (!isCalledToAddComment && scrollCount > 0)
                {
                    return true;
                }

                // Paging stops after the server's all-returned flag, after five extra pages
                // (scrollCount 6 at 530 items), or once the list exceeds 530 items.
                if (isAllReturnRecord || scrollCount > 5 || CommentList.Count > MaxCommentCount)
                {
                    return true;
                }

                break;
        }

        // Set before the first await so calls made during the request return early.
        isJustGotComment = true;

        CommentListResponseModel responseData = null;

        try
        {
            var pickupFamilyKeyData = await AccountUtil.PopFamilyKeyInfoAsync();

            var request = new CommentListRequestModel
            {
                ParentSerial = pickupFamilyKeyData.ParentSerial,
                EducationInfoContentSerial = EducationInfoContentSerial,
                SortType = ((int)SortStatus).ToString(),
                IsCommentedMyself = 0.ToString(),
                ScrolledCount = scrollCount.ToString(),
            };

            // Prefecture and grade filters come from the search criteria and are attached only
            // when non-empty, so unfiltered requests omit them.
            var codeList = await viewModelHelper.ToSearchPrefCodeList();
            if (codeList.Count > 0)
            {
                request.PrefCodeList = codeList;
            }

            var gradeCodeList = await viewModelHelper.ToSearchGradeCodeList();
            if (gradeCodeList.Count > 0)
            {
                request.GradeCodeList = gradeCodeList;
            }

            // The cursor from the last loaded comment is sent only for later pages; page 0 starts
            // from the top.
            if (scrollCount > 0)
            {
                request.LastRowCommentSerial = lastRowCommentSerial;
                request.LastRowLikeCount = lastRowLikedCount;
            }

            responseData = await commentService.GetCommentListNoAuthAsync(request);
        }
        catch (Exception e)
        {
            // Cleared at once on failure so a retry is not blocked by the debounce.
            isJustGotComment = false;
            await HandleException(e, true);
            return false;
        }

        // A fire-and-forget delay clears the guard 500 ms later, absorbing repeat triggers such as
        // several scroll notifications after a page is appended.
        _ = Task.Run(async () =>
        {
            await Task.Delay(500);
            isJustGotComment = false;
        });

        if (scrollCount == 0)
        {
            // The zero-comment and no-match states are decided only from the first page, because
            // a later empty page just means paging has ended.
            IsZeroComment = viewModelHelper.IsZeroComment(responseData);
            IsSearchedAndZeroComment = false;
            // An unfiltered empty result returns here and leaves TopComment null; IsZeroComment
            // alone keeps the section view from refetching. A filtered empty result continues so
            // IsCommentedMyself is still read.
            if (IsZeroComment)
            {
                if (IsFiltering)
                {
                    IsSearchedAndZeroComment = true;
                    IsZeroComment = false;
                }
                else
                {
                    IsSearchedAndZeroComment = false;
                    return true;
                }
            }
        }


        var commentResponseList = new List<CommentListModel>(responseData.ResponseData.CommentList);
        // An empty page sets TopComment to an empty, non-null string. The next check therefore
        // skips indexing into the empty list, and the section view will not fetch again.
        if (commentResponseList.Count == 0)
        {
            TopComment = string.Empty;
        }

        // Only the first page after a reset sets the top comment and the total count, and later
        // pages leave them unchanged.
        if (TopComment == null)
        {
            TopComment = commentResponseList[0].Comment;
            TopCommentCount = int.Parse(responseData.ResponseData.CommentCount);
        }

        foreach (var comment in commentResponseList)
        {
            CommentList.Add(viewModelHelper.ToCommentInfoModel(comment));
        }

        if (scrollCount == 0)
        {
            // Only the first page carries the user's own-comment flag.
            IsCommentedMyself = responseData.ResponseData.IsCommentedMyself == TrueString;

            // 0件のコメントはこれ以上必要な情報がない
            if (IsSearchedAndZeroComment)
            {
                return true;
            }
        }

        // An empty later page keeps the previous cursor.
        if (commentResponseList.Count > 0)
        {
            lastRowCommentSerial = commentResponseList[commentResponseList.Count - 1].CommentSerial;
            lastRowLikedCount = commentResponseList[commentResponseList.Count - 1].LikedCount;
        }

        // Once the server reports all records returned, the list case in the switch stops further
        // requests.
        isAllReturnRecord = responseData.ResponseData.AllRecordReturnFlag == TrueString;
        return true;
    }

    /// <summary>
    /// Called with the index of a row that has come into view; it loads another page near the end
    /// of the list.
    /// </summary>
    public async Task LoadNextCommentListAsync(int index)
    {
        try
        {
            // Skipped while initialization or another page load holds IsBusy.
            if (IsBusy)
            {
                return;
            }

            if (index == preIndex)
            {
                return;
            }

            preIndex = index;

            // A new page is requested once the row is within 20 of the end; with 30 comments,
            // index 10 or later triggers it. GetComment still decides from the current status
            // whether anything is fetched.
            if (index >= CommentList.Count - 20)
            {
                IsBusy = true;
                IsDisplayedCommentListIndicator = true;
                await GetComment(ModalDisplayStatus, true);
            }
        }
        catch (Exception ex)
        {
            await HandleException(ex, true);
        }
        finally
        {
            // The busy flag and indicator are reset even when the load throws.
            IsBusy = false;
            IsDisplayedCommentListIndicator = false;
        }
    }

    /// <summary>
    /// Looks up an address by code with the given session and returns the ZIP code of the first
    /// match, or an empty string when nothing matches.
    /// </summary>
    public async Task<string> GetZipFromAddressCode(string addressCode, string sessionId)
    {
        var zipCode = string.Empty;
        IAddressService addressService = ViewModelLocator.Resolve<IAddressService>();
        var addressRequestModel = new AddressRequestModel
        {
            AddressCode = addressCode,
        };
        var responseData = await addressService.GetAddressInfoAsync(addressRequestModel, sessionId);

        if (responseData.Count() > 0)
        {
            var firstData = responseData.ElementAt(0);
            zipCode = firstData.ZipCode;
        }

        return zipCode;
    }

    public async Task HandleException(Exception ex)
    {
        // The one-argument overload forwards with true, like most direct calls in this class.
        await HandleException(ex, true);
    }

    public async Task ShowViolationReportCompletedToast()
    {
        // NOTE: アニメーションが若干終わってからの方が見栄えが良いのでDelayをかける
        await Task.Delay(600);
        // Shown after a report completes, with the delay letting the previous animation finish
        // first.
        DependencyService.Get<IMessageService>().TopLevelShowToast(Const.REPORT_COMPLETED, true);
    }

    private async Task NavigateToCommentSearchAsync()
    {
        await NavigationService.NavigateToModalAsync<CommentSearchViewModel>(this);
    }

    /// <summary>
    /// Sends the target like state for the comment, then updates the item in place so its row
    /// refreshes without reloading the list.
    /// </summary>
    private async Task ChangeLikedAsync(CommentInfoModel item)
    {
        try
        {
            var pickupFamilyKeyData = await AccountUtil.PopFamilyKeyInfoAsync();

            var request = new CommentLikedRequestModel
            {
                CommentSerial = item.CommentSerial,
                ParentSerial = pickupFamilyKeyData.ParentSerial,
                LikedStatus = item.IsLiked ? UnLikedStatus : LikedStatus,
            };

            var result = await commentService.UpdateLikedCommentNoAuthAsync(request);

            // A response without LikedCount counts as failure: an error alert is shown and the
            // local state stays as it was.
            if (string.IsNullOrEmpty(result?.ResponseData?.LikedCount))
            {
                await AppEssentialService.DisplayAlert(
                    string.Empty,
                    Const.UPDATE_ERROR_MESSAGE,
                    Const.POPUP_OK);
                return;
            }

            // The local count moves by one instead of taking the returned LikedCount; for example
            // 4 and unliked becomes 5 and liked. Tracking is sent only for a like, not an unlike.
            if (item.IsLiked)
            {
                item.LikedCount -= 1;
                item.IsLiked = false;
            }
            else
            {
                item.LikedCount += 1;
                item.IsLiked = true;
                viewModelHelper.MeasureEventCommentLike(item.CommentSerial);
            }
        }
        catch (Exception ex)
        {
            await HandleException(ex, true);
        }
    }

    /// <summary>
    /// Lets only signed-in users with a nickname open the post panel, and shows the matching popup
    /// to anyone else.
    /// </summary>
    private async Task NavigateToPostCommentAsync()
    {
        try
        {
            //--------------------
            // アカウント登録ポップアップ
            //--------------------
            var isAuth = viewModelHelper.CheckIsAuth();
            if (!isAuth)
            {
                //アカウント未登録の場合は以下のポップアップを表示
                IsDisplayedAccountRegistPopUp = true;
                return;
            }

            //--------------------
            // ニックネーム登録ポップアップ
            //--------------------
            if (isAuth)
            {
                FamilyKeyInfoResponseDataModel pickupFamilyKeyData = await FamilyKeyService.PopFamilyKeyInfoAsync();
                // An empty or missing profile name shows the nickname popup instead of the post
                // panel.
                if (string.IsNullOrEmpty(pickupFamilyKeyData.ProfileName))
                {
                    IsDisplayedProfileRegistPopUp = true;
                    return;
                }
            }

            // A fresh object clears the previous text and errors, so the rules are re-attached.
            CurrentComment = new ValidatableObject<string>();
            viewModelHelper.AddValidations(CurrentComment);

            IsDisplayedPrefecturesAndSchoolYear = true;

            await (OnControlledDisplayingModal?.Invoke(CommentModalDisplayStatusEnum.OpenCommentPost) ?? Task.CompletedTask);
        }
        catch (Exception ex)
        {
            await HandleException(ex);
        }
    }

    private void DisplayDeletePopUp()
    {
        IsDisplayedDeleteView = true;
    }

    /// <summary>
    /// Confirms, then opens sign-in with header and back button shown and clears the earlier
    /// screens.
    /// </summary>
    private async Task NavigateToSignInAsync()
    {
        try
        {
            var isNavigate = await AppEssentialService.DisplayAlert(
                string.Empty,
                Const.LOGIN_TRANSITION_MESSAGE,
                Const.POPUP_OK,
                Const.CANCEL,
                false);

            // Cancelling leaves the account popup open.
            if (!isNavigate)
            {
                return;
            }

            CloseAccountRegistPopup();

            var navigationDataModel = new SignInViewModelData
            {
                IsHeaderVisibled = true,
                IsBackButtonVisibled = true,
            };

            await NavigationService.NavigateToAsync<SignInViewModel>(navigationDataModel);

            // 以前の画面を全て閉じる
            CloseAllHistoryAsync();
        }
        catch (Exception ex)
        {
            await HandleException(ex);
        }
    }

    private void CloseAccountRegistPopup()
    {
        IsDisplayedAccountRegistPopUp = false;
    }

    private void CloseProfileRegistPopup()
    {
        IsDisplayedProfileRegistPopUp = false;
    }

    private void CloseDeletePopup()
    {
        IsDisplayedDeleteView = false;
    }

    /// <summary>
    /// Deletes the selected comment, reloads the list with the current sort and refreshes the
    /// screen that opened this one.
    /// </summary>
    private async Task DeleteCommentAsync()
    {
        try
        {
            IsBusyModal = true;
            // The serial goes through a null-conditional, so with no selection a null serial is
            // sent.
            await commentService.DeleteCommentAsync(currentDeletingComment?.CommentSerial, Session.Id);

            var requestModel = new CommentWebViewRequestModel
            {
                DisplayStatus = CommentModalDisplayStatusEnum.OpenList,
                SortStatus = SortStatus,
            };

            // Reloads from the first page with the current sort so the deleted comment disappears.
            await InitializeCommentModalAsync(requestModel);
            // Also refreshes the screen this one was opened from, so its comment data matches.
            await viewModelHelper.ReloadTransitionSourceCommentViewModel(transitionSourceViewModel);
            DependencyService.Get<IMessageService>().TopLevelShowToast(Const.COMMENT_DELETE_OK, true);
            CloseDeletePopup();
            // Tracking runs before the selection is cleared because it needs the comment's serial.
            viewModelHelper.MeasureEventCommentDelete(currentDeletingComment?.CommentSerial);
            currentDeletingComment = null;
        }
        catch (Exception ex)
        {
            await HandleException(ex);
        }
        finally
        {
            IsBusyModal = false;
        }
    }

    /// <summary>
    /// Stores the destination and this article's content serial in the app cache so the
    /// registration flow can lead back to these comments.
    /// </summary>
    private async Task NavigatoToAccountRegistAsync()
    {
        CloseAccountRegistPopup();

        AppCacheService.TransitionDest = TypeEnum.RegisterTransitionPage.EducationInfo;
        AppCacheService.TempCommentIdForOpenAfterRegistedProfile = EducationInfoContentSerial;
        await NavigationService.NavigateToAsync<FirstVerificationViewModel>();

        // 以前の画面を全て閉じる
        CloseAllHistoryAsync();
    }

    /// <summary>
    /// Stores the article's content serial before opening profile settings, as the account path
    /// does, so the comments can be reopened afterwards.
    /// </summary>
    private async Task OpenProfileSettingViewAsync()
    {
        CloseProfileRegistPopup();
        AppCacheService.TempCommentIdForOpenAfterRegistedProfile = EducationInfoContentSerial;
        await NavigationService.NavigateToAsync<ProfileSettingViewModel>();

        // 以前の画面を全て閉じる
        CloseAllHistoryAsync();
    }

    /// <summary>
    /// Asks for confirmation, then opens profile settings and clears the earlier screens. Re-entry
    /// is blocked through IsPushingNavigation.
    /// </summary>
    private async Task NavigateToProfileSettingViewAsync()
    {
        try
        {
            if (IsPushingNavigation)
            {
                return;
            }

            IsPushingNavigation = true;

            var messageOk = await AppEssentialService.DisplayAlert(
                Const.NAVIGATE_TO_PROFILE_SETTING_MESSEAGE_TITLE,
                Const.NAVIGATE_TO_PROFILE_SETTING_MESSEAGE,
                Const.POPUP_OK,
                Const.CANCEL,
                false);

            if (messageOk)
            {
                // When offline, an exception is thrown so HandleException shows the communication
                // message and no navigation happens.
                if (!IsConnected)
                {
                    throw new Exception(Const.COMMUNICATION_ERROR_MESSAGE);
                }

                await NavigationService.NavigateToAsync<ProfileSettingViewModel>(this);
                await CloseAllHistoryAsync();
            }

            // Keeps the guard set for another second after the dialog, so quick repeated taps
            // cannot open a second dialog.
            await Task.Delay(1000);
        }
        catch (Exception ex)
        {
            await HandleException(ex);
        }
        finally
        {
            IsPushingNavigation = false;
        }
    }

    /// <summary>
    /// Validates and posts the comment with profile, prefecture, display flag and children. It then
    /// reloads the list, refreshes the source screen and shows the list.
    /// </summary>
    private async Task PostCommentAsync()
    {
        try
        {
            // 初期状態で、バリデーションが実行されないのでここで実行する
            IsValid = viewModelHelper.Validate(CurrentComment);

            // An invalid comment stops here before IsBusyModal is raised; the validation result
            // stays in IsValid for binding.
            if (!IsValid)
            {
                return;
            }

            IsBusyModal = true;
            if (IsDisplayedPrefecturesAndSchoolYear)
            {
                IsDisplayedPrefecturesAndSchoolYearFlag = DispFlagTrue;
            }
            else
            {
                IsDisplayedPrefecturesAndSchoolYearFlag = DispFlagFalse;
            }

            // 投稿を行う
            var postCommentRequest = new PostCommentRequestModel
            {
                EducationInfoContentSerial = EducationInfoContentSerial,
                Comment = CurrentComment.Value,
                ProfileName = CurrentProfileName,
                PrefectureCode = prefCode,
                PrefectureGradeDispFlag = IsDisplayedPrefecturesAndSchoolYearFlag,
                ChildrenList = ChildData,
            };
            // The private prefCode field is sent here; it holds the same value as PrefCode.
            await commentService.PostCommentAsync(postCommentRequest, Session.Id);

            DependencyService.Get<IMessageService>().TopLevelShowToast(Const.COMMENT_REGIST_MESSEAGE, true);

            var requestModel = new CommentWebViewRequestModel
            {
                DisplayStatus = CommentModalDisplayStatusEnum.OpenList,
                SortStatus = SortStatus,
            };
            // Reloads from the first page with the current sort and refreshes the source screen.
            // Showing the list panel afterwards puts the new comment in view.
            await InitializeCommentModalAsync(requestModel);
            await viewModelHelper.ReloadTransitionSourceCommentViewModel(transitionSourceViewModel);

            await (OnControlledDisplayingModal?.Invoke(CommentModalDisplayStatusEnum.OpenList) ?? Task.CompletedTask);
            await viewModelHelper.MeasureEventCommentPost(this);
        }
        catch (Exception ex)
        {
            await HandleException(ex);
        }
        finally
        {
            IsBusyModal = false;
        }
    }

    private async Task OpenCommentPolicyAsync()
    {
        // The policy opens in the external browser with its title shown.
        var url = Const.COMMENT_POLCY_URL;
        await AppEssentialService.OpenAsync(url, new BrowserLaunchOptions()
        {
            LaunchMode = BrowserLaunchMode.External,
            TitleMode = BrowserTitleMode.Show,
        });
    }

    private async Task ChangeSortCommentAsync(CommentSortModel item)
    {
        try
        {
            // Picking the sort already in use skips the reload and only returns to the list.
            if (SortStatus != item.SortType)
            {
                var requestModel = new CommentWebViewRequestModel
                {
                    DisplayStatus = CommentModalDisplayStatusEnum.OpenList,
                    SortStatus = item.SortType,
                };
                await InitializeCommentModalAsync(requestModel);
                // Tracking receives the display label of the newly chosen sort.
                var sortStatus = item.SortType == CommentSortStatusEnum.LikeCount ? SortLikedLabel : SortNewLabel;
                viewModelHelper.MeasureEventCommentSort(sortStatus);
            }

            await (OnControlledDisplayingModal?.Invoke(CommentModalDisplayStatusEnum.OpenList) ?? Task.CompletedTask);
        }
        catch (Exception ex)
        {
            await HandleException(ex, true);
        }
    }

    /// <summary>
    /// Opens the report screen for an unreported comment, or shows the already-reported dialog.
    /// </summary>
    private async Task CheckCommentReportStatusAndNavigationAsync(CommentInfoModel commentInfo)
    {
        ReportViolationComment = null;

        // The flag is read from the list's own copy of the comment, matched by serial, not from
        // the item passed in.
        var isReported = CommentList.FirstOrDefault(x => x.CommentSerial == commentInfo.CommentSerial).ViolationCommentFlag;

        if (isReported == UnReported)
        {
            // Stored so the report screen can read which comment is being reported.
            ReportViolationComment = commentInfo;
            await viewModelHelper.NavigationToCommentViolationReportViewAsync(this);
        }
        else
        {
            await viewModelHelper.ShowReportedCommentDialogAsync();
        }
    }
}
