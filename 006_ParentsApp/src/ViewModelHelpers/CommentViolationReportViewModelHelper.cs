/*
 * Supports the comment violation report screen. It opens the comment policy page, registers and
 * runs validation on the report text, and maps the checked radio button to a reason value and a
 * label. It also shows the already-reported alert and tracks the report as an analytics event. The
 * radio buttons are read by position, so their order must match both the
 * CommentViolationReasonEnum values and the four Const labels. AddValidations has to run on a
 * ValidatableObject before Validate can apply the length and format rules.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Maui.ApplicationModel;
using ParentsApp.Common;
using ParentsApp.Models.Family;
using ParentsApp.Services.AppCache;
using ParentsApp.Services.AppEssential;
using ParentsApp.Validations;
using ParentsApp.ViewModels;
using ParentsApp.Views;
using ParentsApp.Helpers;
using ParentsApp.ViewModels.Base;


namespace ParentsApp.ViewModelHelpers
{
    /// <summary>
    /// コメント報告ViewModel ヘルパー
    /// </summary>
    public class CommentViolationReportViewModelHelper
    {
        /// <summary>
        /// 報告文言の文字制限
        /// </summary>
        private const int ReportCharacterLimit = 100; //  報告文言の文字制限

        /// <summary>
        /// AppEssentialServiceの追加
        /// </summary>
        private readonly IAppEssentialService appEssentialService;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CommentViolationReportViewModelHelper()
        {
            // The only service held here; OpenCommentPolicyAsync and
            // ShowReportedCommentDialogAsync both go through it.
            appEssentialService = ViewModelLocator.Resolve<IAppEssentialService>();
        }

        /// <summary>
        /// コメントポリシーのブラウザを開く
        /// </summary>
        /// <returns></returns>
        public async System.Threading.Tasks.Task OpenCommentPolicyAsync()
        {
            var url = Const.COMMENT_POLICY_REPORTVIEW_URL;
            // Opens the policy URL in the external browser with its title shown, rather than in a
            // browser view inside the app.
            await appEssentialService.OpenAsync(url, new BrowserLaunchOptions()
            {
                LaunchMode = BrowserLaunchMode.External,
                TitleMode = BrowserTitleMode.Show
            });
        }

        /// <summary>
        /// 対象コメントの validation追加
        /// </summary>
        /// <param name="reportDetails"></param>
        public void AddValidations(ValidatableObject<string> reportDetails)
        {
            // Adds the length rule with MaxLength set to ReportCharacterLimit, 100, and then the
            // format rule; each call adds both again, so this should run once per
            // ValidatableObject.
            reportDetails.Validations.Add(new CommentLengthRule<string>
            {
                MaxLength = ReportCharacterLimit,
                ValidationMessage = Const.REPORT_CHARACTER_LIMIT,
            });
            reportDetails.Validations.Add(new JWordWithSpecialCharsRule<string>
            {
                ValidationMessage = Const.REPORT_FORMAT_ERROR,
            });
        }

        /// <summary>
        /// Validate　報告文言
        /// </summary>
        /// <param name="reportDetails"></param>
        public bool Validate(ValidatableObject<string> reportDetails)
        {
            // Runs the rules registered on reportDetails, so AddValidations must be called first
            // for the length and format checks to apply.
            return reportDetails.Validate();
        }

        /// <summary>
        /// RadioButtonの value取得
        /// </summary>
        /// <param name="radioButtons"></param>
        /// <returns></returns>
        public string GetSelectedRadioButtonValue(ObservableCollection<bool> radioButtons)
        {
            // Position of the first checked button; if none is checked FindIndex gives -1 and the
            // indexer on selectedValues throws ArgumentOutOfRangeException.
            var selectedIndex = radioButtons.ToList().FindIndex((x) => { return x == true; });

            // Enum.GetValues lists the members sorted by value, so button i maps to the i-th
            // smallest reason value; e.g. with buttons false, true, false, false the index is 1
            // and the second enum value is returned as a string.
            var enumeValues = Enum.GetValues(typeof(CommentViolationReasonEnum));
            List<int> selectedValues = new List<int>();
            foreach (var enumValue in enumeValues)
            {
                selectedValues.Add((int)enumValue);
            }
            return selectedValues[selectedIndex].ToString();
        }

        /// <summary>
        /// RadioButtonの 名称取得
        /// </summary>
        /// <param name="radioButtons"></param>
        /// <returns></returns>
        public string GetSelectedRadioButtonName(ObservableCollection<bool> radioButtons)
        {
            var selectedIndex = radioButtons.ToList().FindIndex((x) => { return x == true; });

            // Labels are listed in button order; a checked button past the fourth, or no checked
            // button, makes the indexer throw.
            List<string> violationNames = new List<string>()
                {
                    Const.VIOLATION_FALSEACCUSATION,
                    Const.VIOLATION_COMMERCIAL,
                    Const.VIOLATION_PUBLICMORALS,
                    Const.VIOLATION_OTHERS};

            return violationNames[selectedIndex];
        }

        /// <summary>
        /// 報告がすでにされているダイアログ
        /// </summary>
        public async Task ShowReportedCommentDialogAsync() =>
            await appEssentialService.DisplayAlert(string.Empty, Const.REPORTED_COMMENT, Const.POPUP_OK);

        /// <summary>
        /// comment_reportイベント計測
        /// </summary>
        /// <param name="viewModel"></param>
        public async Task MeasureEventCommentReportAsync(CommentViolationReportViewModel viewModel)
        {
            try
            {
                // Everything, including awaiting the family key info, sits inside a try with an
                // empty catch, so a missing selection or a failed lookup drops the event without
                // an error reaching the caller.
                FamilyKeyInfoResponseDataModel model = await AccountUtil.PopFamilyKeyInfoAsync();
                var contentId = viewModel.ParentViewModel.EducationInfoContentSerial;
                var contentTitle = viewModel.ParentViewModel.PageTitle;
                // The URL is stripped by RemoveAppidAndTransitQuery before use, and the category
                // is the first path segment of that stripped URL.
                var contentUrl = UriHelper.RemoveAppidAndTransitQuery(viewModel.ParentViewModel.CommentUrl);
                var contentCategory = UriHelper.GetFirstPath(contentUrl);
                var commentId = viewModel.ParentViewModel.ReportViolationComment.CommentSerial;
                // The report type sent is the Const label for the checked button, not the enum
                // value from GetSelectedRadioButtonValue.
                var reportType = GetSelectedRadioButtonName(viewModel.RadioButtons);
                var uid = model.ParentSerial;

                // The parent's serial is sent under the key UID alongside the content and comment
                // details.
                TealiumSettings.TrackEvent("event_comment_report", new Dictionary<string, object>
                {
                    { "content_id", contentId },
                    { "content_title", contentTitle },
                    { "content_category", contentCategory },
                    { "content_url", contentUrl },
                    { "comment_id", commentId },
                    { "report_type", reportType },
                    { "UID", uid }
                });
            }
            catch (Exception)
            {
            }
        }
    }
}
