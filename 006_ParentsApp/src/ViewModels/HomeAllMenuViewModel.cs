/*
 * Builds and runs the all-menu screen for the child currently displayed. InitializeAsync reads the
 * family key info and picks a preschool or school menu model from the child's school year. It
 * fills the shortcut and common menu lists, then requests banners and icon URLs from
 * IHomeAllMenuService. It then subscribes the three AsyncReactiveCommands, and each one routes a
 * tapped item's icon number through NavigationViewAsync. That method maps the number to an
 * IconActionFacade call, using the icon URL list stored during initialization, and then records
 * the tap through MeasureForIconTap. IsBusy is raised around initialization and around each
 * navigation, and exceptions go to HandleException with an alert.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using Newtonsoft.Json;
using ParentsApp.Common;
using ParentsApp.Extensions;
using ParentsApp.Models;
using ParentsApp.Models.Family;
using ParentsApp.Models.HomeAllMenu;
using ParentsApp.Models.Types;
using ParentsApp.Services.Family;
using ParentsApp.Services.HomeAllMenu;
using ParentsApp.Services.IconAction;
using ParentsApp.Services.Calmerex;
using ParentsApp.ViewModelHelpers;
using ParentsApp.ViewModels.Base;
using ParentsApp.ViewModels.HomeAllMenu;
using Reactive.Bindings;
namespace ParentsApp.ViewModels;

/// <summary>
/// 全部みるViewModelクラス
/// </summary>
public class HomeAllMenuViewModel : ViewModelBase
{
    /// <summary>
    /// Supplies the banner and icon data in InitializeAsync from a request that names only the
    /// displayed child.
    /// </summary>
    private readonly IHomeAllMenuService _homeAllMenuService;

    /// <summary>
    /// Each of the three commands receives the tapped item as its parameter and does nothing until
    /// InitialzeAddAsyncReactiveCommand subscribes it, after the lists and icon URLs have been
    /// loaded.
    /// </summary>
    public AsyncReactiveCommand<MenuChildBannerViewModel> NavigationViewFromBannerLayoutCommand { get; } = new();

    public AsyncReactiveCommand<CommonMenuLayout> NavigationViewFromCommonLayoutCommand { get; } = new();

    public AsyncReactiveCommand<ShortcutMenuLayout> NavigationViewFromShortcutLayoutCommand { get; } = new();

    /// <summary>
    /// Created once in the constructor; it supplies the filtered icon URL list and performs the tap
    /// measurement.
    /// </summary>
    private HomeAllMenuViewModelHelper viewModelHelper;
    #region 変数

    private ObservableCollection<MenuChildBannerViewModel> bannerList;

    private ObservableCollection<ShortcutMenuLayout> shortcutMenuList;

    private ObservableCollection<CommonMenuLayout> commonMenuList;

    /// <summary>
    /// Filled in InitializeAsync from the first response entry; NavigationViewAsync looks up each
    /// tapped icon's URL here by IconNo.
    /// </summary>
    private List<MenuChildIconModel> iconUrlList;
    /// <summary>
    /// 多重クリック防止用
    /// </summary>
    private bool isTapped;

    /// <summary>
    /// データを取得した時の子供
    /// 「全部見る」のタイトルの子供名を表示するための変数
    /// </summary>
    private string displayChildName;

    private HomeViewModel homeViewModel;

    /// <summary>
    /// Chosen per child in InitializeAsync; it decides which shortcut and common menu entries are
    /// built.
    /// </summary>
    private IHomeAllMenuModel homeAllMenu;
    private readonly string viewId = "8.1.1";
    private readonly string viewName = "all_menu";
    private readonly string eventNameBanner = "event_home_all_menu_banner";
    private readonly string eventNameShortcut = "event_home_all_menu_member_icon";
    private readonly string eventNameCommon = "event_home_all_menu_icon";
    /// <summary>
    /// Prefix for DisplayChildName, which joins it with the child's nickname in full-width
    /// parentheses.
    /// </summary>
    private readonly string header = "メニュー";
    #endregion

    /// <summary>
    /// 多重クリック防止用
    /// </summary>
    public bool IsTapped
    {
        get { return isTapped; }
        set
        {
            isTapped = value;
            RaisePropertyChanged(() => IsTapped);
        }
    }

    /// <summary>
    /// データを取得した時の子供
    /// 「全部見る」のタイトルの子供名を表示するための変数
    /// </summary>
    public string DisplayChildName
    {
        get { return displayChildName; }
        set
        {
            displayChildName = value;
            RaisePropertyChanged(() => DisplayChildName);
        }
    }

    public ObservableCollection<MenuChildBannerViewModel> BannerList
    {
        get { return bannerList; }
        set
        {
            bannerList = value;
            RaisePropertyChanged(() => BannerList);
        }
    }

    public ObservableCollection<ShortcutMenuLayout> ShortcutMenuList
    {
        get { return shortcutMenuList; }
        set
        {
            shortcutMenuList = value;
            RaisePropertyChanged(() => ShortcutMenuList);
        }
    }

    public ObservableCollection<CommonMenuLayout> CommonMenuList
    {
        get { return commonMenuList; }
        set
        {
            commonMenuList = value;
            RaisePropertyChanged(() => CommonMenuList);
        }
    }

    /// <summary>
    /// Viewに制御を返すイベント
    /// </summary>
    public Action<string> OnInitialized
    {
        // Called with the child's RegistrationStatus once loading succeeds, after the commands are
        // subscribed; it is skipped when an exception is thrown or when the view has not set it.
        get;
        set;
    }

    /// <summary>
    /// 戻る
    /// </summary>
    public ICommand BackHomeViewCommand => new Command(
        async () =>
        {
            // IsTapped makes the back button's can-execute check return false while
            // BackHomeViewAsync runs.
            IsTapped = true;
            await BackHomeViewAsync();
            ((Command)BackHomeViewCommand).ChangeCanExecute();
            IsTapped = false;
        },
        () => !IsTapped);

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public HomeAllMenuViewModel(IHomeAllMenuService homeAllMenuService)
    {
        _homeAllMenuService = homeAllMenuService;
        this.viewModelHelper = new HomeAllMenuViewModelHelper();
    }
    public override async Task InitializeAsync(object navigationData)
    {
        IsBusy = true;

        try
        {
            // The base initialization is awaited first and inside the try, so a failure there also
            // reaches HandleException.
            await base.InitializeAsync(navigationData);

            // The displayed child is picked by index: SettingsService.DisplayChildren selects an
            // entry of family.Children, and an index outside the list throws and is handled below.
            FamilyKeyInfoResponseDataModel family = await AccountUtil.PopFamilyKeyInfoAsync();
            ChildKeyInfoModel child = family.Children[SettingsService.DisplayChildren];
            // A nickname N gives the title メニュー（N）.
            DisplayChildName = $"{header}（{child.NickName}）";

            // Infant school years get the preschool menu model; every other school year gets the
            // school model, which is built with the child.
            if (SchoolYearType.IsInfant(child.SchoolYear))
            {
                homeAllMenu = new HomeAllMenuPreSchoolModel();
            }
            else
            {
                homeAllMenu = new HomeAllMenuSchoolModel(child);
            }
            ShortcutMenuList = homeAllMenu.CreateShortcutMenuLayout();

            ObservableCollection<CommonMenuLayout> menu = homeAllMenu.CreateCommonMenuLayout();
            // Each common entry, header or icon, gets its list position as Index, so a menu of
            // three entries gets 0, 1 and 2.
            for (int i = 0; i < menu.Count; i++)
            {
                menu[i].Index = i;
            }
            CommonMenuList = menu;
            // The request lists one child and carries its serial, school year and style code.
            HomeAllMenuRequestModel request = new HomeAllMenuRequestModel()
            {
                ChildrenList = new List<MenuChildRequestModel>
                {
                    new MenuChildRequestModel()
                    {
                        ChildrenSeqNo   = child.ChildSerial,
                        TargetGradeCode = child.SchoolYear,
                        StyleCode       = child.StyleCode
                    }
                }
            };

            ObservableCollection<MenuChildResponseModel> menuChildList = await _homeAllMenuService.GetMenuNoAuthAsync(request);
            // Only the first response entry is read, matching the single child in the request.
            // Banners are sorted by OrderNo and indexed by sorted position, so OrderNo values 5, 2
            // and 9 give banners in the order 2, 5, 9 with Index 0, 1 and 2.
            IOrderedEnumerable<MenuChildBannerModel> konyuBumen = menuChildList[0].IntroBannerList.OrderBy(x => x.OrderNo);
            BannerList = konyuBumen.Select((x, i) => new MenuChildBannerViewModel(x) { Index = i }).ToObservableCollection();

            // The helper derives the usable icon list from the response's icon URLs and the child;
            // it is set before the commands are subscribed, because every non-community tap reads
            // it.
            this.iconUrlList = this.viewModelHelper.GetIconUrlList(menuChildList[0].IconUrlList, child);
            this.InitialzeAddAsyncReactiveCommand();

            OnInitialized?.Invoke(child.RegistrationStatus);

            //Tealiumに閲覧通知
            TealiumSettings.TrackViewIdName(viewId, viewName);
            // View tracking is sent only when loading has succeeded, since an exception jumps past
            // these calls.
            DependencyService.Get<ICalmerexService>().ViewIdName(viewId, viewName);
        }
        catch (Exception ex)
        {
            await HandleException(ex, isAlertDisplayed: true);
        }
        finally
        {
            // IsBusy is cleared whether loading succeeded or failed.
            IsBusy = false;
        }
    }
    #region アイコン遷移
    private void InitialzeAddAsyncReactiveCommand()
    {
        this.NavigationViewFromBannerLayoutCommand.Subscribe(async item =>
        {
            await this.NavigationViewAsync(item.IconNo, this.eventNameBanner);
            // An AsyncReactiveCommand cannot execute until its subscribed task finishes, so this
            // one-second delay keeps the items from being tapped again for a further second after
            // navigation.
            await Task.Delay(1000);
        });
        this.NavigationViewFromCommonLayoutCommand.Subscribe(async item =>
        {
            await this.NavigationViewAsync(item.IconNo, this.eventNameCommon);
            await Task.Delay(1000);
        });
        this.NavigationViewFromShortcutLayoutCommand.Subscribe(async item =>
        {
            await this.NavigationViewAsync(item.IconNo, this.eventNameShortcut);
            await Task.Delay(1000);
        });
    }

    /// <summary>
    /// Icon numbers arrive as strings; the community icon is handled before any lookup, and every
    /// other number is parsed and matched against IconNumber values.
    /// </summary>
    private async Task NavigationViewAsync(string iconNo, string eventName)
    {
        try
        {
            this.IsBusy = true;
            MenuChildIconModel iconUrl = new();
            IconActionFacade iconFacade = new IconActionFacade();

            // The community page opens without using the icon URL list, and the tap is measured
            // with an empty icon number and the community top URL; the early return still runs the
            // finally block, so IsBusy is cleared.
            if (iconNo == Const.COMMUNITY_ICON_NO)
            {
                iconNo = string.Empty;
                iconUrl.IconUrl = CommunityUtil.GetCommunityUrl(CommunityPageEnum.Top);
                await iconFacade.IconActionService.OpenCommunity();
                await this.MeasureForIconTap(iconNo, iconUrl.IconUrl, eventName);
                return;
            }

            // SingleOrDefault gives null when no entry has this IconNo and throws when more than
            // one has it; a null result throws once its IconUrl is read in a listed case or in the
            // measurement, and the exception goes to HandleException.
            iconUrl = this.iconUrlList.Where(x => x.IconNo == iconNo).SingleOrDefault();

            // Convert.ToInt32 throws FormatException for a non-numeric string, and that exception
            // also goes to HandleException.
            switch (Convert.ToInt32(iconNo))
            {
                // 学習状態確認
                case (int)IconNumber.LearningStatus:
                    // Some actions also receive the icon number parsed back from the found entry,
                    // some receive TabIndexEnum.HomeAllMenu, and a few need neither the number nor
                    // the URL.
                    await iconFacade.IconActionService.OpenLearningState(iconUrl.IconUrl, int.Parse(iconUrl.IconNo));
                    break;
                // 教育教材
                case (int)IconNumber.EducationalMaterial:
                    await iconFacade.IconActionService.OpenEducationMaterials(iconUrl.IconUrl, int.Parse(iconUrl.IconNo), TabIndexEnum.HomeAllMenu);
                    break;
                // お問い合わせ・資料請求
                case (int)IconNumber.Operation:
                    await iconFacade.IconActionService.OpenOperation(iconUrl.IconUrl, int.Parse(iconUrl.IconNo), TabIndexEnum.HomeAllMenu);
                    break;
                // 講習料金
                case (int)IconNumber.LectureFee:
                    await iconFacade.IconActionService.OpenLectureRules(iconUrl.IconUrl, TabIndexEnum.HomeAllMenu);
                    break;
                // 部活動サポート
                case (int)IconNumber.ActivitySupport:
                    await iconFacade.IconActionService.OpenActivitySupport(iconUrl.IconUrl, TabIndexEnum.HomeAllMenu);
                    break;
                // 保護者相談
                case (int)IconNumber.ConsultParent:
                    await iconFacade.IconActionService.OpenConsultationIndividual(iconUrl.IconUrl, TabIndexEnum.HomeAllMenu);
                    break;
                // ライブラリ
                case (int)IconNumber.PrivitiaLibrary:
                    await iconFacade.IconActionService.OpenManabiLibrary(iconUrl.IconUrl, int.Parse(iconUrl.IconNo), TabIndexEnum.HomeAllMenu);
                    break;
                // アンケート
                case (int)IconNumber.Survey:
                    await iconFacade.IconActionService.OpenSurvey(iconUrl.IconUrl);
                    break;
                // 教育セミナー
                case (int)IconNumber.EducationalSeminar:
                    await iconFacade.IconActionService.OpenEducationSeminar(iconUrl.IconUrl);
                    break;
                // 受験タイプ診断
                case (int)IconNumber.ExamType:
                    await iconFacade.IconActionService.OpenTypeDiagnostic();
                    break;
                // 資料請求(保育)
                case (int)IconNumber.PreSchoolTargetMaterialRequest:
                    await iconFacade.IconActionService.OpenQuestion(iconUrl.IconUrl);
                    break;
                // チラシ印刷
                case (int)IconNumber.PrintFlyer:
                    await iconFacade.IconActionService.OpenPrintAsync();
                    break;
                // 体験教室
                case (int)IconNumber.TrialClass:
                    await iconFacade.IconActionService.OpenTaikenHiroba(iconUrl.IconUrl);
                    break;
                // サービス
                case (int)IconNumber.AllevoService:
                    await iconFacade.IconActionService.OpenService(iconUrl.IconUrl, TabIndexEnum.HomeAllMenu);
                    break;
                // オプションサービス
                case (int)IconNumber.OptionService:
                    await iconFacade.IconActionService.OpenOptionService(iconUrl.IconUrl, TabIndexEnum.HomeAllMenu);
                    break;
                // 運営元について
                case (int)IconNumber.AllevoContact:
                    await iconFacade.IconActionService.OpenContact(iconUrl.IconUrl);
                    break;
                // 保護者コネクトトーク
                case (int)IconNumber.ConnectionTalk:
                    await iconFacade.IconActionService.OpenConnectionTalk(int.Parse(iconUrl.IconNo), TabIndexEnum.HomeAllMenu, false);
                    // The URL is replaced after opening, so the tap measurement records
                    // Const.URL_CONNECTION_TALK instead of the looked-up URL.
                    iconUrl.IconUrl = Const.URL_CONNECTION_TALK;
                    break;
                //学習状況タッチ
                case (int)IconNumber.LearningStatusTouch_Web:
                    await iconFacade.IconActionService.OpenLearningStateTouch(iconUrl.IconUrl, TabIndexEnum.HomeAllMenu);
                    break;
                // Numbers not listed above return without opening anything or measuring the tap;
                // the finally block still clears IsBusy.
                default:
                    return;
            }
            // The tap is measured only after the chosen action has been awaited without error; an
            // action that throws skips it.
            await this.MeasureForIconTap(iconNo, iconUrl.IconUrl, eventName);
        }
        catch (Exception ex)
        {
            await HandleException(ex, isAlertDisplayed: true);
        }
        finally
        {
            IsBusy = false;
        }
    }

    /// <summary>
    /// Iconタップ時の計測処理独立メソッド
    /// </summary>
    /// <param name="iconNo"></param>
    /// <param name="iconUrl"></param>
    /// <param name="eventName"></param>
    private async Task MeasureForIconTap(string iconNo, string iconUrl, string eventName)
    {
        // Family key info is fetched again at tap time, and the child is chosen by the same
        // DisplayChildren index as in InitializeAsync; the parent serial comes from the family
        // data.
        FamilyKeyInfoResponseDataModel family = await AccountUtil.PopFamilyKeyInfoAsync();
        ChildKeyInfoModel child = family.Children[SettingsService.DisplayChildren];
        this.viewModelHelper.MeasureEventIconTap(child, family.ParentSerial, iconNo, iconUrl, eventName);
    }
    #endregion
    /// <summary>
    /// 戻る
    /// </summary>
    private async Task BackHomeViewAsync()
    {
        // The tutorial is shown only when the app was reached through a deferred deep link and a
        // HomeViewModel reference exists; the back navigation follows in both cases.
        if (AppCacheService.IsFromDeferredDeepLink() && homeViewModel != null)
        {
            await homeViewModel.ShowTutorialAsync();
        }
        await NavigationService.NavigateToPreviousPage();
    }

}
