/*
 * Backs the home screen's shortcut menu. SetModel turns server menu entries for the selected child
 * into item view models with a name and image from a fixed icon table. A tap runs
 * TransitionToViewCommand, which switches on the icon number to open an in-app page or the
 * matching IconActionService method, then logs a menu event for each handled icon.
 * TransitionToViewAsync opens a shortcut by icon id: it fetches the displayed child's menu,
 * resolves the icon URL and runs the same command. InitializeAsync asks RefreshHelper to reset the
 * scroll position when user info has changed.
 */
using ParentsApp.Services.IconAction;
using Microsoft.Maui.Controls;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Windows.Input;
using ParentsApp.Common;
using ParentsApp.Extensions;
using ParentsApp.Helpers;
using ParentsApp.Models;
using ParentsApp.Models.Family;
using ParentsApp.Models.Home;
using ParentsApp.Models.HomeAllMenu;
using ParentsApp.ViewModels.Base;
using ParentsApp.ViewModelHelpers;
using ParentsApp.Services.Home;
using ParentsApp.Services.HomeAllMenu;

namespace ParentsApp.ViewModels.Home.ShortcutMenuArea
{
    /// <summary>
    /// ホーム画面- ショートカットメニューエリアの ViewModel
    /// </summary>
    public class HomeShortcutMenuAreaViewModel : TappableViewModel
    {
        #region 変数

        /// <summary>
        /// Resolved in InitializeAsync; IsUpdatedUserInfo calls it, so that check cannot run before
        /// resolution.
        /// </summary>
        private IHomeService             _homeService;
        private ObservableCollection<ShortcutMenuAreaViewModel> _shortcutMenuList;
        /// <summary>
        /// The user info kept from the last check; it starts null and is replaced whenever a
        /// different value is fetched.
        /// </summary>
        private UserInfo                 _beforeUserInfo;

        /// <summary>
        /// Optional; when it is null, InitializeAsync skips both the user info check and the scroll
        /// reset.
        /// </summary>
        public IHomeShortcutMenuAreaRefreshHelper RefreshHelper { get; set; }

        /// <summary>
        /// Builds the per-child shortcut list in SetModel and resolves icon URLs in
        /// TransitionToViewAsync.
        /// </summary>
        private HomeShortcutMenuAreaViewModelHelper _helper = new HomeShortcutMenuAreaViewModelHelper();

        /// <summary>
        /// メジャーイベント名
        /// </summary>
        private readonly string _eventName = "event_home_icon_shortcut";

        /// <summary>
        /// アイコンNO名＆アイコン画像パス名列
        /// </summary>
        private static readonly Dictionary<int, (string name, string image)> IconNameAndImageDic = new ()
        {
            { (int)EnumIconId.AllMenu,               ("全メニュー"       , "home_all.png")                      },
            { (int)EnumIconId.Procedure,             ("手続き"           , "home_procedure.png")                },
            { (int)EnumIconId.StudySituation,        ("学習状況"         , "home_study.png")                    },
            { (int)EnumIconId.DeliveryMaterial,      ("お届け教材"       , "home_print.png")                    },
            { (int)EnumIconId.EducationSeminar,      ("教育セミナー"     , "home_seminar.png")                  },
            { (int)EnumIconId.ElectronicLibrary,     ("電子図書館"       , "home_library.png")                  },
            { (int)EnumIconId.ManabikuQA,            ("まなびQ&A"        , "home_qa.png")                       },
            { (int)EnumIconId.ProductIntroduction,   ("商品紹介"         , "home_service.png")                  },
            { (int)EnumIconId.Diagnosis,             ("タイプ診断"       , "icon_diagnosis.png")                },
            { (int)EnumIconId.TaikenHiroba,          ("電子図書館"       , "home_library.png")                  },
            { (int)EnumIconId.TypeRegistration,      ("タイプ登録"       , "home_type_registration.png")        },
            { (int)EnumIconId.ColorRegistration,     ("カラー登録"       , "home_color_registration.png")       },
            { (int)EnumIconId.CourseRegistration,    ("コース登録"       , "home_course_registration.png")      },
            { (int)EnumIconId.NextCourseRegistration,("次講座登録"       , "home_next_course_registration.png") },
            { (int)EnumIconId.AchievementState,      ("学習状況"         , "home_study.png")                    },
            { (int)EnumIconId.GrowthManual,          ("つながるトーク"   , "home_connection_talk.png")          },
            { (int)EnumIconId.MyArticle,             ("My記事",            "home_my_article.png")               },
        };
        #endregion 変数

        #region Property

        public ObservableCollection<ShortcutMenuAreaViewModel> ShortcutMenuList
        {
            get => _shortcutMenuList;
            set
            {
                _shortcutMenuList = value;
                RaisePropertyChanged(() => ShortcutMenuList);
            }
        }

        /// <summary>
        /// ショートカットをタップした時に実行されるコマンド
        /// </summary>
        public ICommand TransitionToViewCommand => new Command<ShortcutMenuAreaViewModel>
        (
            execute: async (ShortcutMenuAreaViewModel vm) =>
            {
                try
                {
                    // スワイプ処理中であれば何もしない
                    if (ViewUtil.IsHomeInfoAreaSwiping())
                    {
                        // During a swipe of the home info area the tap is dropped before IsTapped
                        // is set; the finally block still runs.
                        return;
                    }
                    // Makes canExecute return false so repeat taps are ignored until the finally
                    // block clears the flag.
                    IsTapped = true;

                    // A new facade is created for each tap; every case except the two in-app pages
                    // goes through its IconActionService.
                    var iconActionFacade = new IconActionFacade();
                    // Stays false for unlisted icon numbers, so the default case neither navigates
                    // nor logs.
                    var isMeasure        = false;
                    switch (vm.IconNo)
                    {
                        // アイコンNO：全メニュー
                        case (int)EnumIconId.AllMenu:
                            // All menu and My article open in-app pages; the remaining cases pass
                            // the item's IconURL and, where the method takes them, the icon number
                            // and the Home tab index.
                            await NavigationService.NavigateToAsync<HomeAllMenuViewModel>();
                            isMeasure = true;
                            break;

                        //アイコンNO：MY記事
                        case (int)EnumIconId.MyArticle:
                            await NavigationService.NavigateToAsync<HomeMyArticleViewModel>();
                            isMeasure = true;
                            break;

                        // アイコンNO：手続き
                        case (int)EnumIconId.Procedure:
                            await iconActionFacade.IconActionService.OpenOperation(vm.IconURL, vm.IconNo, TabIndexEnum.Home);
                            isMeasure = true;
                            break;

                        // アイコンNO：学習状況
                        case (int)EnumIconId.StudySituation:
                            await iconActionFacade.IconActionService.OpenLearningState(vm.IconURL, vm.IconNo);
                            isMeasure = true;
                            break;

                        // アイコンNO：お届け教材
                        case (int)EnumIconId.DeliveryMaterial:
                            await iconActionFacade.IconActionService.OpenEducationMaterials(vm.IconURL, vm.IconNo, TabIndexEnum.Home);
                            isMeasure = true;
                            break;

                        // アイコンNO：教育セミナー
                        case (int)EnumIconId.EducationSeminar:
                            await iconActionFacade.IconActionService.OpenEducationSeminar(vm.IconURL);
                            isMeasure = true;
                            break;

                        // アイコンNO：電子図書館
                        case (int)EnumIconId.ElectronicLibrary:
                            await iconActionFacade.IconActionService.OpenManabiLibrary(vm.IconURL, vm.IconNo, TabIndexEnum.Home);
                            isMeasure = true;
                            break;

                        // アイコンNO：まなびQ&A
                        case (int)EnumIconId.ManabikuQA:
                            await iconActionFacade.IconActionService.OpenQuestion(vm.IconURL);
                            isMeasure = true;
                            break;

                        // アイコンNO：商品紹介
                        case (int)EnumIconId.ProductIntroduction:
                            await iconActionFacade.IconActionService.OpenService(vm.IconURL, TabIndexEnum.Home);
                            isMeasure = true;
                            break;

                        // アイコンNO：タイプ診断
                        case (int)EnumIconId.Diagnosis:
                            await iconActionFacade.IconActionService.OpenTypeDiagnostic();
                            isMeasure = true;
                            break;

                        // アイコンNO：テキスト一部公開
                        case (int)EnumIconId.TaikenHiroba:
                            await iconActionFacade.IconActionService.OpenTaikenHiroba(vm.IconURL);
                            isMeasure = true;
                            break;

                        // アイコンNO：個別相談会
                        case (int)EnumIconId.AdvertisementIndivisualConsultation:
                            await iconActionFacade.IconActionService.OpenConsultationIndividual(vm.IconURL, TabIndexEnum.Home);
                            isMeasure = true;
                            break;

                        // アイコンNO：講演会・ワークショップ
                        case (int)EnumIconId.AdvertisementLectureRules:
                            await iconActionFacade.IconActionService.OpenLectureRules(vm.IconURL, TabIndexEnum.Home);
                            isMeasure = true;
                            break;

                        // アイコンNO：在校生向けサービス
                        case (int)EnumIconId.AdvertisementActivitySupport:
                            await iconActionFacade.IconActionService.OpenActivitySupport(vm.IconURL, TabIndexEnum.Home);
                            isMeasure = true;
                            break;

                        // アイコンNO：アンケート
                        case (int)EnumIconId.AdvertisementSurvey:
                            await iconActionFacade.IconActionService.OpenSurvey(vm.IconURL);
                            isMeasure = true;
                            break;

                        // アイコンNO：印刷
                        case (int)EnumIconId.Print:
                            await iconActionFacade.IconActionService.OpenPrintAsync();
                            isMeasure = true;
                            break;

                        // アイコンNO：問い合わせ
                        case (int)EnumIconId.Contact:
                            await iconActionFacade.IconActionService.OpenContact(vm.IconURL);
                            isMeasure = true;
                            break;

                        // アイコンNO：各種登録（タイプ・カラー・コース・次講座）
                        case (int)EnumIconId.TypeRegistration:
                        case (int)EnumIconId.ColorRegistration:
                        case (int)EnumIconId.CourseRegistration:
                        case (int)EnumIconId.NextCourseRegistration:
                            // The four registration ids share one call and are told apart only by
                            // the icon number passed along.
                            await iconActionFacade.IconActionService.OpenCourseRegistration(vm.IconNo, TabIndexEnum.Home);
                            isMeasure = true;
                            break;

                        // アイコンNO：つながるトーク 成長マニュアル
                        case (int)EnumIconId.GrowthManual:
                            await iconActionFacade.IconActionService.OpenConnectionTalk(vm.IconNo, TabIndexEnum.Home, vm.IsDeeplink);
                            // After opening, IconURL is overwritten with the fixed connection talk
                            // URL so the measurement logs that value instead of the menu URL; this
                            // changes the tapped item object itself.
                            vm.IconURL = Const.URL_CONNECTION_TALK;
                            isMeasure = true;
                            break;

                        // アイコンNO：達成状況
                        case (int)EnumIconId.AchievementState:
                            await iconActionFacade.IconActionService.OpenLearningStateTouch(vm.IconURL, TabIndexEnum.Home);
                            isMeasure = true;
                            break;

                        default:
                            break;
                    }

                    if (isMeasure)
                    {
                        // Logs the icon number and URL under the shortcut event name, only after
                        // the action returned without throwing.
                        await MeasureUtils.MeasureMenuEvent(_eventName, vm.IconNo, vm.IconURL);
                    }
                }
                catch (Exception ex)
                {
                    // Errors from the action or the measurement land here; a failed action also
                    // skips that tap's measurement.
                    await HandleException(ex, true);
                }
                finally
                {
                    ((Command)TransitionToViewCommand).ChangeCanExecute();
                    // Runs in finally, so the flag is reset after a swipe early return or an
                    // exception as well.
                    IsTapped = false;
                }
            },
            canExecute: (ShortcutMenuAreaViewModel vm) => !IsTapped
        );

        #endregion Property

        #region Method
        public override async Task InitializeAsync(object navigationData)
        {
            await base.InitializeAsync(navigationData);
            // Must be resolved before IsUpdatedUserInfo, which calls the home service.
            _homeService = ViewModelLocator.Resolve<IHomeService>();

            // ユーザ情報が更新されていれば、ショートカットメニューのスクロール位置を先頭に戻す
            if (RefreshHelper != null && await IsUpdatedUserInfo())
            {
                // Runs only when the fetched user info differs from the one kept at the previous
                // check.
                await RefreshHelper.RefreshScrollPosition();
            }
        }

        /// <summary>
        /// 取得データセット
        /// </summary>
        /// <param name="models">ショートカットメニュー一覧</param>
        /// <param name="child">選択中の子供情報</param>
        public void SetModel(IEnumerable<ShortcutMenuModel> models, ChildKeyInfoModel child)
        {
            // The helper decides which entries appear for the given child and in what order; each
            // result is then paired with its table name and image, leaving IsDeeplink false.
            ShortcutMenuList = _helper.CreateShortcutMenuList(models, child)
                .Select(x =>
                {
                    var iconInfo = GetIconNameAndImage(x.IconNo);
                    return new ShortcutMenuAreaViewModel
                    {
                        IconNo          = x.IconNo,
                        IconURL         = x.IconURL,
                        IconName        = iconInfo.name,
                        IconImageSource = iconInfo.image
                    };
                })
                .ToObservableCollection();
        }

        /// <summary>
        /// 画面遷移
        /// </summary>
        /// <param name="iconId">遷移対象ビューのアイコンID</param>
        /// <param name="isDeeplink">Deeplink処理かどうかの識別子</param>
        public async Task TransitionToViewAsync(EnumIconId iconId, bool isDeeplink = false)
        {
            try
            {
                // 生徒情報取得
                FamilyKeyInfoResponseDataModel _info = await AccountUtil.PopFamilyKeyInfoAsync();
                // Picks the displayed child by index; an index past the end of the list throws
                // into the catch below.
                var                   childData      = _info.Children[SettingsService.DisplayChildren];

                // メニュー情報取得
                var request = new HomeAllMenuRequestModel
                {
                    ChildrenList = new List<MenuChildRequestModel> { new MenuChildRequestModel
                    {
                        // The request names only the displayed child, by serial, school year and
                        // style code.
                        ChildrenSeqNo    = childData.ChildSerial,
                        TargetGradeCode  = childData.SchoolYear,
                        StyleCode        = childData.StyleCode
                    }
                    }
                };
                // Uses the no-auth menu API whatever the sign-in state.
                var response = await ViewModelLocator.Resolve<IHomeAllMenuService>()?.GetMenuNoAuthAsync(request);

                // iconIdからアイコンURL取得
                var iconId_int = (int)iconId;
                // Reads the first response item; an empty response throws into the catch, while a
                // null item or list is passed to the helper as null.
                var iconURL = _helper.GetIconUrl(iconId_int, response[0]?.IconUrlList, childData);

                // ViewModelの生成
                var shortcutMenuAreaViewModel = new ShortcutMenuAreaViewModel
                {
                    IconNo      = iconId_int,
                    IconURL     = iconURL,
                    IsDeeplink  = isDeeplink
                };

                // 画面遷移
                TransitionToViewCommand.Execute(shortcutMenuAreaViewModel);
            }
            catch (Exception ex)
            {
                // Only failures before and during the command call land here: Execute does not
                // await the command's async lambda, so errors after its first await go to the
                // command's own catch and this method can return before navigation finishes.
                await HandleException(ex, true);
            }
        }

        // ユーザ情報が更新されているか判定
        private async Task<bool> IsUpdatedUserInfo()
        {
            // Returns false when the fetched info equals the kept one; otherwise keeps it and
            // returns true, so a repeat call with unchanged info returns false.
            var nextUserInfo = await _homeService.GetUserInfo();
            if (nextUserInfo.Equals(_beforeUserInfo))
            {
                return false;
            }

            // ユーザ情報保持
            _beforeUserInfo = nextUserInfo;

            return true;
        }
        /// <summary>
        /// アイコン名＆アイコン画像のパスを取得する
        /// </summary>
        /// <param name="iconId">アイコンID</param>
        /// <returns>アイコン名＆アイコン画像のパス</returns>
        private (string name, string image) GetIconNameAndImage(int iconId)
        {
            // Unknown icon ids fall back to an empty name and image instead of throwing.
            if (IconNameAndImageDic.ContainsKey(iconId))
            {
                return IconNameAndImageDic[iconId];
            }
            return (string.Empty, string.Empty);
        }

        #endregion Method
    }
}
