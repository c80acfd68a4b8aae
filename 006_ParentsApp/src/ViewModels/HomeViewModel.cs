/*
 * Drives the home tab. After the first load call, each load fetches home data for the selected
 * child through either the no-auth request path or the registered-account request path. It
 * compares the new response with the previous one as JSON and rebuilds the notice, shortcut, info
 * and banner sub-view-models only when the data changed. The selected child is an index kept in
 * settings; InitializeView clamps it against the child list, and GetCurrentChild clamps it again
 * when building the request and picking the response. Commands share the IsTapped flag, which also
 * mirrors the IsTapped of registered sub-view-models, to block repeated taps. Tutorial taps are
 * reported as analytics events keyed by the first child's style code.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using ParentsApp.Common;
using ParentsApp.Helpers;
using ParentsApp.Models;
using ParentsApp.Models.Child;
using ParentsApp.Models.Education;
using ParentsApp.Models.Family;
using ParentsApp.Models.Home;
using ParentsApp.Models.Member;
using ParentsApp.Models.Measure;
using ParentsApp.Models.News;
using ParentsApp.Models.SetBanner;
using ParentsApp.Models.Types;
using ParentsApp.Services;
using ParentsApp.Services.CampaignEvent;
using ParentsApp.Services.Crashlytics;
using ParentsApp.Services.DeviceInfo;
using ParentsApp.Services.Education;
using ParentsApp.Services.Family;
using ParentsApp.Services.FamilyKey;
using ParentsApp.Services.Home;
using ParentsApp.Services.Calmerex;
using ParentsApp.Services.Member;
using ParentsApp.Services.News;
using ParentsApp.Services.Notification;
using ParentsApp.Services.Settings;
using ParentsApp.ViewModelHelpers;
using ParentsApp.ViewModels.Home;
using ParentsApp.ViewModels.Home.BannerArea;
using ParentsApp.ViewModels.Home.InfoArea;
using ParentsApp.ViewModels.Home.NoticeArea;
using ParentsApp.ViewModels.Home.ShortcutMenuArea;
using ParentsApp.Views;

namespace ParentsApp.ViewModels;

/// <summary>
/// The view must assign the four area view-models and the callbacks used without null checks
/// (CloseChildBottomModalAction, OpenSwitchChildAction, ShowOverlayBackgroundViewAsync) before the
/// code paths that call them run.
/// </summary>
public class HomeViewModel : TappableViewModel
{
    /// <summary>
    /// DisplayLocation value that routes a set banner to the top banner area. The first banner with
    /// this value goes there, and every banner with any other value goes to the info area.
    /// </summary>
    private const string BannerDisplayLocationTop = "1";

    /// <summary>
    /// Action categories accepted by SendTealiumTutorial and passed as the CloseTutorialCommand
    /// parameter. Each maps to one analytics event name, and any other string makes
    /// SendTealiumTutorial return without sending.
    /// </summary>
    public const string TUTORIAL_OPEN = "0";
    public const string TUTORIAL_REGIST_CHILD = "1";
    public const string TUTORIAL_CLOSE_BUTTON = "2";
    public const string TUTORIAL_CLOSE_OUTSIDE_MODAL = "3";

    #region メンバ
    private readonly IHomeService _homeService;
    private readonly IEducationService _educationService;
    private readonly IFamilyKeyService _familyKeyService;
    private readonly ICampaignEventService _campaignEventService;
    private readonly INewsService _newsService;
    private readonly ISettingsService _settingsService;
    private readonly IMemberService _memberSerive;

    /// <summary>
    /// View id and name reported to both trackers at the end of a full load. They are not sent on
    /// the skipped, first-call or scroll-to-top paths.
    /// </summary>
    private readonly string viewId = "8.1.0";
    private readonly string viewName = "menu";
    private readonly string currentPageChanged = "OnCurrentPageChanged";

    #region Binding
    private bool isAddButton;
    /// <summary>
    /// Set by the first InitializeAsync call, which does nothing else. Only later calls fetch and
    /// build data.
    /// </summary>
    private bool isVMInitialized;
    public bool IsPopAnswer { set; get; } = true;
    private bool isLoadingSuccess = true;
    private bool isListViewEnabled;
    private bool isAvoidedDuplicationPopUp;
    private IHomeTabScrollHelper tabScrollHelper;
    private ObservableCollection<HomeChildListViewItems> childItems;
    private List<string> categories = new();
    /// <summary>
    /// Home response for the selected child from the last full load. It is null until the first
    /// load, which forces the area view-models to be built, and it is also null when no response
    /// entry matches the selected child.
    /// </summary>
    private HomeInfoChildrenResponseModel _homeChildData;
    private Dictionary<string, ObservableCollection<EducationInfoModel>> educationInfosItemSources;
    private string selectedCategory;
    /// <summary>
    /// Child list used for selection. It is replaced on every fetch, from the no-auth store or from
    /// the family key info, before GetCurrentChild and InitializeView read it.
    /// </summary>
    private List<ChildKeyInfoModel> _children;
    private FamilyKeyInfoResponseDataModel _familyKeyInfo;
    private string _currentName;
    /// <summary>
    /// Shared with the notice and banner area view-models through their SetModel calls.
    /// </summary>
    HomeViewModelHelper helper;
    private bool isHome = true;
    /// <summary>
    /// School year of the selected child, recomputed on each full load and passed to the school
    /// search page.
    /// </summary>
    private PickerData currentChildSchoolYear;
    #endregion

    /// <summary>
    /// One-shot skip: when set, the next InitializeAsync call clears the flag and returns without
    /// loading anything.
    /// </summary>
    public bool InitIgnoreFlag;
    #endregion

    #region プロパティ
    /// <summary>
    /// Invoked without a null check by OpenSwitchChildCommand, by NavigateToAddChildView after
    /// navigation, and by SwitchChild, so the view must set it.
    /// </summary>
    public Action OpenSwitchChildAction { get; set; }
    public Action CloseChildBottomModalAction { get; set; }

    public bool IsViewModelInitialized { get => isVMInitialized; }
    public Action CloseLoadingPopupAction { get; set; }
    public bool IsTutorial { get; set; }
    public bool IsDeferredDeepLink { set; get; }

    /// <summary>家族TOPかの状態管理</summary>
    public bool IsHome
    {
        get => isHome;
        set
        {
            isHome = value;
            RaisePropertyChanged(() => IsHome);
        }
    }

    public bool IsLoadingSuccess
    {
        get => isLoadingSuccess;
        set
        {
            isLoadingSuccess = value;
            RaisePropertyChanged(() => IsLoadingSuccess);
        }
    }

    public bool IsListViewEnabled
    {
        get => isListViewEnabled;
        set
        {
            isListViewEnabled = value;
            RaisePropertyChanged(() => IsListViewEnabled);
        }
    }

    // Androidで処理の重複ダイアログを回避するかどうかのフラグ
    public bool IsAvoidedDuplicationPopUp
    {
        get => isAvoidedDuplicationPopUp;
        set
        {
            isAvoidedDuplicationPopUp = value;
            RaisePropertyChanged(() => IsAvoidedDuplicationPopUp);
        }
    }

    public IHomeTabScrollHelper TabScrollHelper
    {
        get => tabScrollHelper;
        set => tabScrollHelper = value;
    }

    public ObservableCollection<HomeChildListViewItems> Children
    {
        get => childItems;
        set
        {
            childItems = value;
            RaisePropertyChanged(() => Children);
        }
    }

    /// <summary>
    /// Set by InitializeView to true while there are fewer than 9 children. For example, 8 children
    /// give true and 9 give false. It is left unchanged when the list is empty.
    /// </summary>
    public bool IsAddButton
    {
        get => isAddButton;
        set
        {
            isAddButton = value;
            RaisePropertyChanged(() => IsAddButton);
        }
    }

    public HomeShortcutMenuAreaViewModel ShortcutMenuAreaViewModel { get; set; }
    public HomeNoticeAreaViewModel NoticeAreaViewModel { get; set; }
    public HomeInfoAreaViewModel InfoAreaViewModel { get; set; }
    public HomeBannerAreaViewModel BannerAreaViewModel { get; set; }

    public Action ScrollViewUpdateShortcutArea { get; set; }
    /// <summary>
    /// Awaited by ShowTutorialAsync without a null check, unlike the tutorial callbacks below,
    /// which fall back to a completed task when unset.
    /// </summary>
    public Func<Task> ShowOverlayBackgroundViewAsync { get; set; }
    public Func<bool> IsHomeEmailModalViewShown { get; set; }

    // チュートリアル初期化
    public Func<Task> OnInitTutorial { get; set; }
    /// <summary>第N段階チュートリアルを開く</summary>
    public Func<int, Task> OnShowTutorialViewAsync { get; set; }

    public ICommand OpenSwitchChildCommand
    {
        // Each get builds a new Command. Execution sets IsTapped around the callback, and the
        // can-execute predicate returns false while IsTapped is true.
        get => new Command(
            () =>
            {
                IsTapped = true;
                OpenSwitchChildAction();
                (OpenSwitchChildCommand as Command).ChangeCanExecute();
                IsTapped = false;
            },
            () =>
            {
                return !IsTapped;
            });
    }

    public ICommand SwitchChildCommand
    {
        get => new Command<HomeChildListViewItems>(
            async (child) =>
            {
                IsTapped = true;
                // SwitchChild ends by replacing the root page, so the shortcut update and the
                // IsTapped reset run after that navigation has been awaited.
                await SwitchChild(child);
                ScrollViewUpdateShortcutArea?.Invoke();
                (SwitchChildCommand as Command).ChangeCanExecute();
                IsTapped = false;
            },
            (child) =>
            {
                return !IsTapped;
            });
    }

    public ICommand NavigateToAddChildView
    {
        get => new Command(
            async () =>
            {
                // Taps that arrive while the info area is being swiped are ignored before IsTapped
                // is touched.
                if (ViewUtil.IsHomeInfoAreaSwiping()) return;
                IsTapped = true;
                await NavigationService.NavigateToAsync<AddChildViewModel>();
                OpenSwitchChildAction();
                (NavigateToAddChildView as Command).ChangeCanExecute();
                IsTapped = false;
            },
            () =>
            {
                return !IsTapped;
            });
    }

    /// <summary>
    /// 学校検索に遷移する
    /// </summary>
    public ICommand SearchNavigationCommand
    {
        get => new Command(
            async () =>
            {
                if (ViewUtil.IsHomeInfoAreaSwiping()) return;
                IsTapped = true;
                // Passes the school year computed in InitializeAsync. The measurement event is
                // awaited only after IsTapped is reset, so a slow measurement does not block
                // further taps.
                await NavigationService.NavigateToAsync<EducationInfoSearchViewModel>(currentChildSchoolYear);
                (SearchNavigationCommand as Command).ChangeCanExecute();
                IsTapped = false;
                await MeasureUtils.MeasureChild("event_infolist_search");
            },
            () =>
            {
                return !IsTapped;
            });
    }

    /// <summary>
    /// 再読み込み
    /// </summary>
    public ICommand ReloadCommand
    {
        get => new Command(
            async () =>
            {
                IsTapped = true;
                // Null navigation data skips the scroll-to-top branch. A full reload runs unless
                // InitIgnoreFlag is set or the view-model has not yet seen its first call.
                await InitializeAsync(null);
                (ReloadCommand as Command).ChangeCanExecute();
                IsTapped = false;
            },
            () =>
            {
                return !IsTapped;
            });
    }

    /// <summary>
    /// 新規会員登録ボタンを押して、会員登録画面を開く
    /// </summary>
    public ICommand RegistChildMemberCommand
    {
        get => new Command(
            async () =>
            {
                IsTapped = true;
                // Starts tutorial stage 4 without awaiting it, so the registration navigation
                // begins at once. The analytics event is sent only after that navigation
                // completes.
                _ = OnShowTutorialViewAsync?.Invoke(4) ?? Task.CompletedTask;
                await RegistChildMemberAsync();
                await SendTealiumTutorial(TUTORIAL_REGIST_CHILD);
                (RegistChildMemberCommand as Command).ChangeCanExecute();
                IsTapped = false;
            },
            () =>
            {
                return !IsTapped;
            });
    }

    /// <summary>
    /// チュートリアルの×ボタンを押してtealiumに送信
    /// </summary>
    public ICommand CloseTutorialCommand
    {
        get => new Command<string>(
            async (closedActionCategory) =>
            {
                IsTapped = true;
                // Unlike the register and how-to-use commands, this awaits stage 4 before sending
                // the event whose category comes from the command parameter.
                await (OnShowTutorialViewAsync?.Invoke(4) ?? Task.CompletedTask);
                await SendTealiumTutorial(closedActionCategory);
                (CloseTutorialCommand as Command).ChangeCanExecute();
                IsTapped = false;
            },
            (closedActionCategory) =>
            {
                return !IsTapped;
            });
    }

    /// <summary>
    /// チュートリアルの初めての方はこちらを押して、使い方画面を開く
    /// </summary>
    public ICommand OpenOpenHowToUseAppCommand
    {
        get => new Command(
            async () =>
            {
                IsTapped = true;
                // Stage 4 is started without awaiting, as in the register command, so the
                // how-to-use page opens at once.
                _ = OnShowTutorialViewAsync?.Invoke(4) ?? Task.CompletedTask;
                await OpenHowToUseAppPageAsync();
                (OpenOpenHowToUseAppCommand as Command).ChangeCanExecute();
                IsTapped = false;
            },
            () =>
            {
                return !IsTapped;
            });
    }

    /// <summary>
    /// ダミーコマンド
    /// </summary>
    public ICommand DummyCommand
    {
        get => new Command(
            () =>
            {
                IsTapped = true;
                (DummyCommand as Command).ChangeCanExecute();
                IsTapped = false;
            },
            () =>
            {
                return !IsTapped;
            });
    }

    public string CurrentName
    {
        get => _currentName;
        set
        {
            _currentName = value;
            RaisePropertyChanged(() => CurrentName);
        }
    }
    #endregion

    #region コンストラクタ
    public HomeViewModel(
        IHomeService homeService,
        IEducationService educationService,
        IFamilyKeyService familyKeyService,
        ICampaignEventService campaignEventService,
        INewsService newsService,
        ISettingsService settingsService,
        IMemberService memberService)
    {
        _homeService = homeService;
        _educationService = educationService;
        _familyKeyService = familyKeyService;
        _campaignEventService = campaignEventService;
        _newsService = newsService;
        _settingsService = settingsService;
        _memberSerive = memberService;
        helper = new();
    }
    #endregion

    #region メソッド
    /// <summary>
    /// 初期化処理
    /// </summary>
    /// <param name="navigationData">ナビゲーションデータ</param>
    public override async Task InitializeAsync(object navigationData)
    {
        // Checked before the first-call guard, so a flag set before the first call consumes that
        // call, and the following call then only marks the view-model initialized.
        if (InitIgnoreFlag)
        {
            InitIgnoreFlag = false;
            return;
        }

        // 初回は処理を抜ける
        if (!isVMInitialized)
        {
            isVMInitialized = true;
            return;
        }

        // IsLoadingSuccess is reset to true here and set to false only in the catch block, so a
        // failed load stays flagged until the next full load.
        IsBusy = true;
        IsLoadingSuccess = true;

        bool changeChildData = false;

        try
        {
            await base.InitializeAsync(navigationData);

            // 一番上に戻る
            if (navigationData is HomeViewData data && data.IsScrollToZero)
            {
                await tabScrollHelper.MoveTabToDefaultWithAnimation();
                return;
            }

            // 家族レコード情報子ども一覧ボトムモーダルを閉じる
            CloseChildBottomModalAction();

            // Change detection: a null previous response counts as changed. Otherwise the previous
            // and new responses are serialized to JSON and compared as strings; identical
            // responses give equal strings, and then only the banner location is reset.
            var preHomeChildData = _homeChildData;
            
            string beforeHomeChildDataStr = "";
            if (_homeChildData == null)
            {
                changeChildData = true;
            }
            else
            {
                beforeHomeChildDataStr = JsonHelper.SerializeToJson<HomeInfoChildrenResponseModel>(preHomeChildData);
            }

            // Besides fetching, this rebuilds the child list through InitializeView, so Children
            // and CurrentName refresh even when the areas are not rebuilt.
            _homeChildData = await GetHomeInfoAsync();

            if (!changeChildData)
            {
                var _homeChildDataStr = JsonHelper.SerializeToJson<HomeInfoChildrenResponseModel>(_homeChildData);
                if (beforeHomeChildDataStr != _homeChildDataStr)
                {
                    changeChildData = true;
                }
            }

            if (changeChildData)
            {
                // The null-conditional operator lets a null response pass a null notice list to
                // the notice area.
                NoticeAreaViewModel.SetModel(_homeChildData?.EmergencyNoticeList, helper);
                // Mirrors the sub-area's IsTapped into this view-model, so the commands here
                // report cannot-execute while that area handles a tap.
                RegisterTappableViewModelPropertyChanged(NoticeAreaViewModel);
                await NoticeAreaViewModel.InitializeAsync(navigationData);

                //現在選択中の子ども
                var child = GetCurrentChild();

                // ショートカットメニュー
                ShortcutMenuAreaViewModel.SetModel(_homeChildData.ShortcutMenuList, child);
                RegisterTappableViewModelPropertyChanged(ShortcutMenuAreaViewModel);
                await ShortcutMenuAreaViewModel.InitializeAsync(navigationData);

                // セットバナー
                var tmpinfoAreaBannerList = _homeChildData.SetBannerList.Where(x => x.DisplayLocation != BannerDisplayLocationTop);
                InfoAreaViewModel.SetBanners(tmpinfoAreaBannerList);
                // The info area receives the same scroll helper the view assigned to this
                // view-model.
                InfoAreaViewModel.TabScrollHelper = TabScrollHelper;
                await InfoAreaViewModel.InitializeAsync(navigationData);

                var tmpbannerList = _homeChildData.SetBannerList.FirstOrDefault(x => x.DisplayLocation == BannerDisplayLocationTop);
                BannerAreaViewModel.SetModel(tmpbannerList, child, () =>
                {
                    ShowPasswordPopup(TabIndexEnum.Home);
                }, helper);
                RegisterTappableViewModelPropertyChanged(BannerAreaViewModel);
                await BannerAreaViewModel?.InitializeAsync(navigationData);

                if (DeviceUtils.IsIOS())
                {
                    // On iOS, the banner image is activated 200 ms after the banner area has
                    // initialized.
                    await Task.Delay(200);
                    BannerAreaViewModel?.ActiveBannerImage();
                }
            }
            else
            {
                // When the data is unchanged, the banner area is not rebuilt; only its location is
                // reset.
                BannerAreaViewModel?.BannerLocationInit();
            }
            // 現在表示している学年
            currentChildSchoolYear = new PickerData(SchoolYearType.GetValues().FirstOrDefault(x => x.Value == GetCurrentChild()?.SchoolYear));

            // Push and email prompts are skipped while the page is reached from a deep link or a
            // push. The task below clears that flag 5 seconds later.
            if (!AppCacheService.IsCalledFromDeeplinkOrPush)
            {
                await DisplayPushDialogOrEmailRegistPopUp();
            }

            if (DeviceUtils.IsIOS())
            {
                // Tracking authorization is requested on iOS only when the view reports its email
                // modal as shown, and the returned availability is sent as a measurement event.
                if (IsHomeEmailModalViewShown?.Invoke() == true)
                {
                    var availability = await DependencyService.Get<INotificationService>().RequireTrackingAuthorizationForiOSAsync(false);

                    // IDFA測定を発報する
                    MeasureUtils.MeasureEventIDFA(availability);
                }
            }

            ScrollViewUpdateShortcutArea?.Invoke();

            // ディープリンクなどから遷移した場合にtrueになる。
            // 利用できなくする時間を遅らせるとややこしいことが起きそうなので。
            _ = Task.Run(async () =>
            {
                // The delayed tasks are not awaited, so they finish after IsBusy has been cleared
                // and after the view has been tracked.
                await Task.Delay(5000);
                AppCacheService.IsCalledFromDeeplinkOrPush = false;
            });
            _ = Task.Run(async () =>
            {
                await Task.Delay(1000);
                // Recomputes the scroll helper's upper area height one second after the load, on a
                // background task.
                TabScrollHelper?.SetUpperAreaHeight();
            });
            TealiumSettings.TrackViewIdName(viewId, viewName);
            DependencyService.Get<ICalmerexService>().ViewIdName(viewId, viewName);
        }
        catch (Exception e)
        {
            // Exceptions from any step, including the service calls and the sub-area initializers,
            // go to HandleException and mark the load as failed. IsBusy is cleared in finally
            // either way.
            await HandleException(e, true);
            IsLoadingSuccess = false;
        }
        finally
        {
            IsBusy = false;
        }
    }

    /// <summary>
    /// チュートリアル表示
    /// </summary>
    public async Task ShowTutorialAsync()
    {
        // Clears the deferred deep-link flag, shows the overlay, runs the tutorial initializer if
        // one is set, and then drops the stored deferred deep-link query.
        IsDeferredDeepLink = false;
        await ShowOverlayBackgroundViewAsync();
        await (OnInitTutorial?.Invoke() ?? Task.CompletedTask);
        AppCacheService.DeferredDeepLinkUriQuery = null;
    }

    /// <summary>
    /// チュートリアルの第N段階出力
    /// </summary>
    /// <param name="num">何枚目か</param>
    public async Task ShowTutorialViewAsync(int num)
    {
        // A stage request is dropped while another tap is in progress, and IsTapped blocks other
        // commands until the stage callback completes.
        if (IsTapped) return;
        IsTapped = true;
        await (OnShowTutorialViewAsync?.Invoke(num) ?? Task.CompletedTask);
        IsTapped = false;
    }

    /// <summary>
    /// Eメール登録ポップアップ表示警告
    /// </summary>
    public async Task ConfirmEmailRegistrationAsync()
    {
        // The member email is checked only for registered accounts where the tutorial has been
        // displayed and the first-start flag is still false. The flag is then set, so later calls
        // skip the check.
        if ((!AppCacheService.IsNoAuth)
            && (!_settingsService.IsFirstStarted)
            && (_settingsService.IsTutorialDisplayed))
        {
            // Looks up the parent with an empty customer number and the current session id. The
            // email modal opens when the result is null or the first parent's email is empty.
            var memberParentModel = await _memberSerive.GetMemberParentAsync(new MemberRequestModel { CustomerNumber = String.Empty }, Session.Id);
            //会員照会できないはないが、null判定を入れておく。
            if (memberParentModel is null || String.IsNullOrEmpty(memberParentModel.Parent?.FirstOrDefault().Email))
            {
                await ModalService.ShowEmailModal();
            }
            _settingsService.IsFirstStarted = true;
        }

        // The skip flag is cleared whether or not the check ran, so a set flag suppresses the
        // email check for one call only.
        AppCacheService.IsSkipDisplayingMailPopup = false;
    }

    /// <summary>
    /// チュートリアル押下時のTealium送信
    /// </summary>
    /// <param name="actionCategory">押下されたUIのカテゴリ</param>
    public async Task SendTealiumTutorial(string actionCategory)
    {
        try
        {
            string eventName = string.Empty;
            // Maps the category to an event name. For example, "2" (TUTORIAL_CLOSE_BUTTON) sends
            // the "first_no" event, and an unknown category returns before any lookup.
            switch (actionCategory)
            {
                case TUTORIAL_OPEN:
                    eventName = "event_register_member_first_modal";
                    break;
                case TUTORIAL_REGIST_CHILD:
                    eventName = "event_register_member_first_yes";
                    break;
                case TUTORIAL_CLOSE_BUTTON:
                    eventName = "event_register_member_first_no";
                    break;
                case TUTORIAL_CLOSE_OUTSIDE_MODAL:
                    eventName = "event_register_member_first_close";
                    break;
                default:
                    return;
            }
            var contentCategory = string.Empty;
            // The stage is taken from the first child in the cached family key info.
            // IsShogakuStyle codes give sho, IsChugakuStyle codes give chu, the KBasic code gives
            // kou, and any other code returns without sending.
            var styleCode = (await AccountUtil.PopFamilyKeyInfoAsync()).Children[0].StyleCode;
            if (StyleType.IsShogakuStyle(styleCode))
            {
                contentCategory = "sho";
            }
            else if (StyleType.IsChugakuStyle(styleCode))
            {
                contentCategory = "chu";
            }
            else if (styleCode == StyleType.KBasic.Value)
            {
                contentCategory = "kou";
            }
            else
            {
                return;
            }

            // Asks the measurement helper to add the selected child's grade, style and id and the
            // UID, plus content_category as an extension field.
            var param = new MeasureContentDeliveryInfoModel
            {
                IsSendSelectChildGrade = true,
                IsSendSelectChildStyle = true,
                IsSendSelectChildId = true,
                IsSendUID = true,
                OtherParams = new System.Collections.Generic.Dictionary<string, object>
                {
                    // [拡張項目, 文字列型]カテゴリー判定KEY（sho,chu,kou)
                    ["content_category"] = contentCategory
                }
            };

            var otherParamsDictionary = await MeasureUtils.CreateParamDelivaryInfos(param);
            TealiumSettings.TrackEvent(eventName, otherParamsDictionary);
        }
        catch (Exception e)
        {
            var crashLogger = DependencyService.Get<ICrashlyticsService>();
            crashLogger?.RecordException(e);
        }
    }
    #endregion

    #region private メソッド
    /// <summary>
    /// Builds the request for the current auth mode, fetches the home infos, and rebuilds the child
    /// list. It returns the entry whose ChildrenSeqNumber equals the selected child's ChildSerial;
    /// SingleOrDefault gives null when none matches and throws when more than one matches.
    /// </summary>
    private async Task<HomeInfoChildrenResponseModel> GetHomeInfoAsync()
    {
        IReadOnlyList<HomeInfoChildrenResponseModel> infos;

        // 未登録会員端末の場合
        if (AppCacheService.IsNoAuth)
        {
            var request = HomeDataByUnRegisteredAccount();

            // ホーム情報を取得
            infos = await _homeService.PopHomeInfoNoAuthAsync(request);
        }
        else
        {
            var request = await HomeDataByRegisteredAccountAsync();

            // ホーム情報を取得
            infos = await _homeService.PopHomeInfoAsync(request);
        }

        // Runs after the request builder has replaced _children, so the list, the clamped index
        // and the name all come from the fresh data.
        InitializeView(_children);

        return infos.SingleOrDefault(x =>
            x.ChildrenSeqNumber == GetCurrentChild()?.ChildSerial);
    }

    private HomeRequestModel HomeDataByUnRegisteredAccount()
    {
        // _children is assigned before the request is built because the Where clause calls
        // GetCurrentChild, which reads it.
        _children = AccountUtil.GetNoAuthChildren();
        var request = new HomeRequestModel()
        {
            Interests = AccountUtil.GetNoAuthInterests(),
            PrefCode = SettingsService.NoAuthPrefCode,
            Children = _children.Where(c => c.ChildSerial == GetCurrentChild().ChildSerial)
                .Select((v, i) => new ChildRequestModel()
                {
                    ChildSerial = v.AppSerial,
                    SchoolYear = v.SchoolYear,
                    StyleCode = v.StyleCode,
                    StudyTypeCode = v.StudyTypeCode,
                    MemberAttributeKubun = v.MemberAttributeKubun,
                    FormerMemberFlag = v.FormerMemberFlag
                }).ToList()
        };
        return request;
    }

    private async Task<HomeRequestModel> HomeDataByRegisteredAccountAsync()
    {
        // The cached family key info is read first, and _children follows it unless the refresh
        // below replaces both.
        _familyKeyInfo = await _familyKeyService.PopFamilyKeyInfoAsync();
        _children = _familyKeyInfo.Children;

        // When the cached key info has no parent serial or no children, it is fetched from the
        // server and cached again. Any failure keeps the cached value. _children is taken again
        // from the refreshed value.
        if (string.IsNullOrEmpty(_familyKeyInfo.ParentSerial) || _familyKeyInfo.Children == null)
        {
            try
            {
                var dummy = await _familyKeyService.GetFamilyKeyInfoAsync(Session.Id);
                await _familyKeyService.PushFamilyKeyInfoAsync(dummy);
                _familyKeyInfo = dummy;
                _children = dummy.Children;
            }
            catch
            {
                // Fail safe
            }
        }

        // リクエストを作成
        var request = new HomeRequestModel()
        {
            Interests = _familyKeyInfo.Interests,
            PrefCode = _familyKeyInfo.PrefCode,
            Children = _familyKeyInfo.Children.Where(c => c.ChildSerial == GetCurrentChild().ChildSerial)
                .Select((v, i) => new ChildRequestModel()
                {
                    ChildSerial = v.ChildSerial,
                    SchoolYear = v.SchoolYear,
                    StyleCode = v.StyleCode,
                    StudyTypeCode = v.StudyTypeCode,
                    MemberAttributeKubun = v.MemberAttributeKubun,
                    FormerMemberFlag = v.FormerMemberFlag
                }).ToList()
        };
        return request;
    }

    /// <summary>
    /// Clamps the stored index to the list. For example, with 3 children and a stored 5 the first
    /// check sets 2, and a negative index becomes 0. The selected row is checked and its nickname
    /// becomes CurrentName; with no children the index resets to 0 and the name is emptied.
    /// </summary>
    private void InitializeView(IList<ChildKeyInfoModel> childKeyInfoList)
    {
        if ((childKeyInfoList.Count > 0)
            && (_settingsService.DisplayChildren >= childKeyInfoList.Count))
        {
            _settingsService.DisplayChildren = childKeyInfoList.Count - 1;
        }

        ObservableCollection<HomeChildListViewItems> childItems = new();
        var selectedIndex = _settingsService.DisplayChildren;

        if (childKeyInfoList.Count > 0)
        {
            for (int i = 0; i < childKeyInfoList.Count; i++)
            {
                var v = childKeyInfoList[i];

                // Each row records its position, which SwitchChild later stores as the selection.
                // All rows start unchecked.
                childItems.Add(new(v, i, false));
            }

            if (selectedIndex >= childKeyInfoList.Count)
            {
                selectedIndex = childKeyInfoList.Count - 1;
            }
            else if (selectedIndex < 0)
            {
                selectedIndex = 0;
            }

            // The add button stays visible while the list holds fewer than 9 children.
            IsAddButton = childKeyInfoList.Count < 9;
            _settingsService.DisplayChildren = selectedIndex;
            Children = childItems;
            Children[selectedIndex].IsCheck = true;
            var child = Children[selectedIndex].ChildInfo;
            SetChildData(child.NickName);
        }
        else
        {
            _settingsService.DisplayChildren = 0;
            Children = childItems;
            SetChildData(string.Empty);
        }
    }

    /// <summary>
    /// Updates the name and check marks, stores the row's Index as the selection, waits 300 ms,
    /// calls the switch-sheet callback, and then replaces the root page with MainViewModel. Later
    /// loads read the new index.
    /// </summary>
    private async Task SwitchChild(HomeChildListViewItems data)
    {
        var child = data.ChildInfo;

        SetChildData(child.NickName);

        foreach (var c in Children)
        {
            c.IsCheck = false;
        }

        data.IsCheck = true;
        _settingsService.DisplayChildren = data.Index;
        await Task.Delay(300);
        OpenSwitchChildAction();
        await NavigationService.ReplaceRootPage<MainViewModel>(null);
    }

    private void SetChildData(string childName)
    {
        CurrentName = childName;
    }

    private ChildKeyInfoModel GetCurrentChild()
    {
        // The index is clamped to the list, and null is returned when there are no children. The
        // static SettingsService is read rather than the injected one.
        var selectedIndex = SettingsService.DisplayChildren;

        // Requires _children to be loaded; the request builders set it during GetHomeInfoAsync.
        if (_children.Count == 0)
            return null;

        if (selectedIndex >= _children.Count)
            selectedIndex = _children.Count - 1;
        else if (selectedIndex < 0)
            selectedIndex = 0;

        return _children[selectedIndex];
    }

    private void ShowPasswordPopup(TabIndexEnum tabIndexEnum)
    {
    }

    /// <summary>
    /// プッシュダイアログとメール登録ダイアログのいずれかを表示する
    /// </summary>
    private async Task DisplayPushDialogOrEmailRegistPopUp()
    {
        //通知の有効化はバージョンチェックを行う前にプロンプトが表示するため
        //OSバージョンの判定を行って、条件に沿っているならばOSのプッシュ許可ダイアログを表示し
        //条件に沿っていないならば静的メソッドを使用して、タイミングをずらす。
        if (DeviceUtils.IsAndroid()
            && DependencyService.Get<IDeviceInfoService>().IsAndroidApiLevel33OrUpper()
            && !AppCacheService.IsDisplayedPushPermissionAfterStartUp
            && DependencyService.Get<INotificationService>().CheckDisplayablePushDialog())
        {
            // The Android permission prompt is requested at most once per startup through the
            // cache flag. IsAvoidedDuplicationPopUp makes the next call return after clearing it,
            // so the email check does not follow straight after the prompt.
            DependencyService.Get<INotificationService>().RequirePushPermissionForAndroid();
            AppCacheService.IsDisplayedPushPermissionAfterStartUp = true;
            IsAvoidedDuplicationPopUp = true;
            return;
        }
        else
        {
            if (IsAvoidedDuplicationPopUp)
            {
                IsAvoidedDuplicationPopUp = false;
                return;
            }
        }

        //阻害要因ポップアップ表示中などだったら処理を終了
        if (!ViewUtil.IsCurrentHomeViewPage())
        {
            return;
        }

        // メール登録処理
        if (!AppCacheService.IsSkipDisplayingMailPopup)
        {
            await ConfirmEmailRegistrationAsync();
        }
    }

    /// <summary>
    /// 会員登録画面に遷移
    /// </summary>
    private async Task RegistChildMemberAsync()
    {
        try
        {
            // Records the home tutorial as the registration transition source before navigating.
            // Navigation errors go to HandleException instead of propagating to the command.
            AppCacheService.TransitionDest = Common.TypeEnum.RegisterTransitionPage.HomeTutorial;
            await NavigationService.NavigateToAsync<FirstVerificationViewModel>();
        }
        catch (Exception ex)
        {
            await HandleException(ex, true);
        }
    }

    /// <summary>
    /// 子ViewModelのタップ状態をこのViewModelに反映する
    /// </summary>
    private void RegisterTappableViewModelPropertyChanged(TappableViewModel vm)
    {
        // Removing the handler before adding it keeps the two calls paired for each delegate
        // instance.
        vm.PropertyChanged -= OnTappableViewModelPropertyChanged;
        vm.PropertyChanged += OnTappableViewModelPropertyChanged;

        void OnTappableViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Matches the property by its name string, so only IsTapped changes are copied into
            // this view-model.
            if (e.PropertyName == "IsTapped")
            {
                IsTapped = vm.IsTapped;
            }
        }
    }
    #endregion
}
