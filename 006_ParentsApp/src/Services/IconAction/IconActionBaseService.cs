using Microsoft.Maui.ApplicationModel;
using ParentsApp.Common;
using ParentsApp.Helpers;
using ParentsApp.Models;
using ParentsApp.Models.ModalInfo;
using ParentsApp.Services.AppCache;
using ParentsApp.Services.AppEssential;
using ParentsApp.Services.Auth;
using ParentsApp.Services.ModalInfo;
using ParentsApp.Services.Navigation;
using ParentsApp.Services.Settings;
using ParentsApp.ViewModels.Base;
using ParentsApp.ViewModels.Home.Modal;
using System;
using System.Threading.Tasks;

namespace ParentsApp.Services.IconAction
{
    /// <summary>
    /// サービス - アイコンアクションの基底クラス
    /// </summary>
    public abstract class IconActionBaseService
    {
        #region フィールド

        /// <summary>アプリキャッシュサービスのインスタンス</summary>
        protected IAppCacheService AppCacheService { get; }
        /// <summary>アプリ共通サービスのインスタンス</summary>
        protected IAppEssentialService AppEssentialService { get; }
        /// <summary>リクエスト情報</summary>
        protected IconActionRequestModel Request { get; }
        /// <summary>ナビゲーション共通サービスのインスタンス</summary>
        protected INavigationService NavigationService { get; }
        /// <summary>設定情報サービスのインスタンス</summary>
        protected ISettingsService SettingsService { get; }

        #endregion

        #region プロパティ

        /// <summary>
        /// 診断タイプのURL
        /// </summary>
        protected string DiagnosisTypeURL
        {
            // Two CombineQuery calls add childSerialNum and then studyTypeCode, so both values are
            // taken from Request.Child each time the property is read.
            get => UriHelper.CombineQuery(
                        UriHelper.CombineQuery($"https://{App.AppConfigs.DiagnosisTypeDomain}/studydiagnosis/top.html", $"childSerialNum={Request.Child.ChildSerial}"),
                        $"studyTypeCode={Request.Child.StudyTypeDiagnosisResultCode}"
                   );
        }

        /// <summary>
        /// GAにて定義済みのカスタムディメンションパラメータ
        /// </summary>
        protected string QueryParamsForMeasure
        {
            // Appended to every browser and web view URL opened here, so analytics can tie visits
            // to the app and the parent serial.
            get => $"transit=app&s_app_id={Request.ParentSerial}";
        }

        /// <summary>
        /// GA計測イベント名称
        /// </summary>
        protected string WebViewEventName
        {
            get => "webview_8.1.0";
        }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="request"></param>
        public IconActionBaseService(IconActionRequestModel request)
        {
            // Services are resolved from the locator rather than injected, so subclasses need only
            // the request model to be built.
            AppCacheService = ViewModelLocator.Resolve<IAppCacheService>();
            AppEssentialService = ViewModelLocator.Resolve<IAppEssentialService>();
            NavigationService = ViewModelLocator.Resolve<INavigationService>();
            SettingsService = ViewModelLocator.Resolve<ISettingsService>();

            Request = request;
        }

        #region メソッド

        /// <summary>
        /// 問い合わせ画面を開く
        /// </summary>
        /// <returns></returns>
        public abstract Task OpenContact(string url);

        /// <summary>
        /// すらすら英検お手伝いコール画面を開く
        /// </summary>
        /// <returns></returns>
        public abstract Task OpenOperation(string url, int iconNo, TabIndexEnum origin);

        /// <summary>
        /// 学習状況入力画面を開く
        /// </summary>
        /// <returns></returns>
        public abstract Task OpenLearningState(string url, int iconNo);

        /// <summary>
        /// 学習状況入力モーダルを表示せずに学習状況入力画面を開く
        /// </summary>
        /// <returns></returns>
        public abstract Task OpenLearningStateWithoutModal(string url);

        /// <summary>
        /// 教材を見る画面を開く
        /// </summary>
        /// <returns></returns>
        public abstract Task OpenEducationMaterials(string url, int iconNo, TabIndexEnum origin);

        /// <summary>
        /// 個別相談の予約・キャンセルを開く
        /// </summary>
        /// <returns></returns>
        public abstract Task OpenConsultationIndividual(string url, TabIndexEnum origin);

        /// <summary>
        /// 自治体活動支援アプリを開く
        /// </summary>
        /// <returns></returns>
        public abstract Task OpenActivitySupport(string url, TabIndexEnum origin);

        /// <summary>
        /// 勉強会の申し込みルールを開く
        /// </summary>
        /// <returns></returns>
        public abstract Task OpenLectureRules(string url, TabIndexEnum origin);

        /// <summary>
        /// マナビLIBRARYを開く
        /// </summary>
        /// <returns></returns>
        public abstract Task OpenManabiLibrary(string url, int iconNo, TabIndexEnum origin);

        /// <summary>
        /// 便利なサービスを開く
        /// </summary>
        /// <returns></returns>
        public abstract Task OpenService(string url, TabIndexEnum origin);

        /// <summary>
        /// 保存・印刷を開く
        /// </summary>
        /// <returns></returns>
        public abstract Task OpenPrintAsync();

        /// <summary>
        /// 診断タイプを開く
        /// </summary>
        /// <returns></returns>
        public abstract Task OpenTypeDiagnostic();

        /// <summary>
        /// ありがとうオプションサービスを開く
        /// </summary>
        /// <returns></returns>
        public abstract Task OpenOptionService(string url, TabIndexEnum origin);

        /// <summary>
        /// 講座申し込みアイコンを押下した時
        /// </summary>
        /// <param name="iconNo"></param>
        /// <param name="origin"></param>
        /// <returns></returns>
        public abstract Task OpenCourseRegistration(int iconNo, TabIndexEnum origin);

        /// <summary>
        /// 英検Cubeたいけん広場画面を開く
        /// </summary>
        /// <returns></returns>
        public abstract Task OpenConnectionTalk(int iconNo, TabIndexEnum origin, bool isDeeplink);
        /// <summary>
        /// タッチｅラーニングを開く
        /// </summary>
        /// <returns></returns>
        public abstract Task OpenLearningStateTouch(string url, TabIndexEnum origin);


        /// <summary>
        /// オフラインセミナー・ワークショップ申し込みを開く
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public async Task OpenEducationSeminar(string url)
        {
            // An empty URL opens nothing and adds no tracking query.
            if (string.IsNullOrEmpty(url))
            {
                return;
            }

            // GA計測用にURLにクエリパラメータを追加
            url = UriHelper.CombineQuery(url, QueryParamsForMeasure);

            // Opens in the external browser, unlike the survey and question pages, which use the
            // in-app web view.
            await AppEssentialService.OpenAsync(url, new BrowserLaunchOptions()
            {
                LaunchMode = BrowserLaunchMode.External,
                TitleMode = BrowserTitleMode.Show,
            });
        }

        /// <summary>
        /// 質問コーナーを開く
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public async Task OpenQuestion(string url)
        {
            // The question corner always opens, falling back to a fixed URL when none is given.
            string tempUrl = !string.IsNullOrEmpty(url) ? url : Const.NO_QUESTION_URL;

            // GA計測用・お子さまの学年にURLにクエリパラメータを追加
            tempUrl = UriHelper.CombineQuery(tempUrl, $"gnn={Request.Child.SchoolYear}");

            // GA計測用にURLにクエリパラメータを追加
            tempUrl = UriHelper.CombineQuery(tempUrl, QueryParamsForMeasure);

            // The web view gets the URL with grade and tracking parameters, while the event below
            // is recorded with the raw url argument, which may be empty.
            await ShowWebViewAsync(tempUrl);

            //計測
            await MeasureUtils.MeasureEvent(url, WebViewEventName);
        }

        /// <summary>
        /// アンケートを開く
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public async Task OpenSurvey(string url)
        {
            // Unlike the question corner, the survey has no fallback URL and simply does nothing.
            if (string.IsNullOrEmpty(url))
            {
                return;
            }

            // GA計測用にURLにクエリパラメータを追加
            string tempUrl = UriHelper.CombineQuery(url, QueryParamsForMeasure);

            await ShowWebViewAsync(tempUrl);
        }

        /// <summary>
        /// 3級熟練者広場を開く
        /// </summary>
        /// <returns></returns>
        public async Task OpenTaikenHiroba(string url)
        {
            // An empty URL is ignored, as for the seminar page.
            if (string.IsNullOrEmpty(url))
            {
                return;
            }

            // GA計測用にURLにクエリパラメータを追加
            url = UriHelper.CombineQuery(url, QueryParamsForMeasure);

            await AppEssentialService.OpenAsync(url, new BrowserLaunchOptions()
            {
                LaunchMode = BrowserLaunchMode.External,
                TitleMode = BrowserTitleMode.Show,
            });
        }

        /// <summary>
        /// コミュニティを開く
        /// </summary>
        /// <returns></returns>
        public async Task OpenCommunity()
        {
            await NavigationService.NavigateToCommunity(CommunityPageEnum.Top, "other", null, false, false, false, null, false, true);
        }

        /// <summary>
        /// 指定したURLをWebViewで開く
        /// </summary>
        /// <param name="url"></param>
        /// <param name="isDiagnosisType"></param>
        /// <returns></returns>
        protected async Task ShowWebViewAsync(string url, bool isDiagnosisType = default)
        {
            WebViewRequestModel model = new()
            {
                ContentUrl = url,
                IsDiagnosisType = isDiagnosisType
            };
            await NavigationService.NavigateToWebViewAsync(model, false, false);
        }

        /// <summary>
        /// アカウント確認
        /// </summary>
        /// <param name="transitionTo"></param>
        /// <returns></returns>
        protected async Task ConfirmAccountAsync(TypeEnum.RegisterTransitionPage transitionTo)
        {
            var isOk = await AppEssentialService.DisplayAlert(
                Const.ACCOUNT_REGISTRATION_POPUP_TITLE,
                Const.ACCOUNT_REGISTRATION_POPUP_COMMENT,
                Const.POPUP_SETTINGS,
                Const.DONT_DO_IT_NOW,
                false);

            // The destination is cached before navigating so the verification flow knows where to
            // go afterwards; declining leaves the cache untouched.
            if (isOk)
            {
                AppCacheService.TransitionDest = transitionTo;
                await NavigationService.NavigateToAsync<ViewModels.FirstVerificationViewModel>();
            }
        }

        /// <summary>
        /// 講座申し込みモーダルを表示する
        /// </summary>
        /// <param name="iconNo"></param>
        /// <returns></returns>
        protected async Task ShowCourseRegistrationView(int iconNo)
        {
            // アイコンモーダル情報取得
            var resModal = await GetModalInfoAsync(iconNo);

            // A null result means no data or no master record, so the modal is skipped and no
            // event is measured.
            if (resModal == null)
            {
                return;
            }
            var info = new CourseRegistrationViewInfo(resModal, iconNo, Request.Child.CustomerNumber, Request.Child.RegistrationStatus);
            await NavigationService.NavigateToModalAfterInitializationAsync<CourseRegistrationViewModel>(info);

            await MeasureUtils.MeasureEvent("", WebViewEventName);
        }

        /// <summary>
        /// アイコンモーダル情報の取得
        /// </summary>
        /// <param name="iconNo"></param>
        /// <returns></returns>
        private async Task<ModalInfoResponseDataModel> GetModalInfoAsync(int iconNo)
        {
            IModalInfoService modalService = ViewModelLocator.Resolve<IModalInfoService>();
            // Takes the session key with isValueUpdate set before the request is built.
            var session = ViewModelLocator.Resolve<IAuthService>().PopSessionKey(true);

            // 共通顧客番号（アイコン２２のみ必要な情報）
            string commonLoyalCustomerNumber = iconNo == 22 ? Request.Child.CustomerNumber : "";

            // The icon number goes as a string and the child's school year as the target grade;
            // the customer number is sent only for icon 22 and is empty otherwise.
            var res = await modalService.GetModalInfoAsync(new ModalInfoRequestModel()
            {
                CommonLoyalCustomerNumber = commonLoyalCustomerNumber,
                IconNumber = iconNo.ToString(),
                TargetGradeCode = Request.Child.SchoolYear
            }, session.Id);

            if (res.ResponseData == null)
            {
                return null;
            }

            // 対象IDのマスタデータが紐付かない場合は、モーダル表示の処理を行わない
            if (res.ResponseData.IsNoMasterInfo)
            {
                return null;
            }

            return res.ResponseData;
        }

        #endregion
    }
}
