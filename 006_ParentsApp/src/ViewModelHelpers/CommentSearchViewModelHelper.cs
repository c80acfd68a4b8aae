/*
 * Supports the comment search screen: opens the prefecture and grade filter screens as modals,
 * turns the chosen filters into short labels, and reports the active filters as an analytics
 * event. Services are resolved once in the constructor through ViewModelLocator and kept in
 * fields. The label methods and MeasureEvent read the same CommentSearchModel independently. The
 * labels trim the names to a few entries, while MeasureEvent sends every distinct looked-up name
 * plus the "same" flags.
 */
using System;
using System.Collections.Generic;
using CommunityToolkit.Maui.Core;
using Microsoft.Maui.Controls;
using ParentsApp.Common;
using ParentsApp.Models.Comment;
using ParentsApp.Models.Types;
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.ViewModelHelpers
{
    using System.Linq;
    using System.Threading.Tasks;
    using ParentsApp.Models.Family;
    using ParentsApp.Services.AppCache;
    using ParentsApp.Services.AppEssential;
    using ParentsApp.Services.Navigation;
    using ParentsApp.Views;
    using ParentsApp.Services.Settings;
    using ParentsApp.Helpers;

    /// <summary>
    /// Comment Search ViewModel Helper
    /// </summary>
    public class CommentSearchViewModelHelper
    {
        /// <summary>
        /// Setting Service
        /// </summary>
        private ISettingsService _settingsService;

        /// <summary>
        /// Navigation Service
        /// </summary>
        private INavigationService _navigationService;

        /// <summary>
        /// AppEssential Service
        /// </summary>
        private IAppEssentialService _appEssentialService;

        /// <summary>
        /// App AppCache Service
        /// </summary>
        private IAppCacheService _appCacheService;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CommentSearchViewModelHelper()
        {
            // Services come from ViewModelLocator rather than constructor parameters, so the
            // helper can be created with new and no arguments.
            this._settingsService = ViewModelLocator.Resolve<ISettingsService>();
            this._navigationService = ViewModelLocator.Resolve<INavigationService>();
            this._appEssentialService = ViewModelLocator.Resolve<IAppEssentialService>();
            this._appCacheService = ViewModelLocator.Resolve<IAppCacheService>();

        }

        /// <summary>
        /// OpenCommentPrefectureSearchViewAsync
        /// </summary>
        /// <returns></returns>
        public async Task OpenCommentPrefectureSearchViewAsync(CommentSearchViewModel commentSearchViewModel)
        {
            // The search view model is passed as the navigation parameter, so the modal prefecture
            // screen receives the calling search view model.
            await _navigationService.NavigateToModalAsync<CommentPrefectureSearchViewModel>(commentSearchViewModel);
        }

        /// <summary>
        /// OpenCommentGradeSearchViewAsync
        /// </summary>
        /// <returns></returns>
        public async Task OpenCommentGradeSearchViewAsync(CommentSearchViewModel commentSearchViewModel)
        {
            // Same pattern as the prefecture screen, opening the grade filter modal with the
            // search view model as its parameter.
            await _navigationService.NavigateToModalAsync<CommentGradeSearchViewModel>(commentSearchViewModel);
        }

        public string ShowPrefectureLabel(CommentSearchModel searchModel)
        {
            // Collects the names of the selected prefectures; a null model or a null
            // PrefectureList leaves this list empty because of the null-conditional calls, and the
            // method then returns an empty string.
            List<String> names = new List<string>();
            searchModel?.PrefectureList?.ForEach(x =>
            {
                names.Add(x.Name);
            });

            // At most two names are shown: three or more keep the first two and end with an
            // ellipsis, e.g. Tokyo, Osaka, Kyoto gives "Tokyo | Osaka…" with no separator before
            // the ellipsis.
            if (names.Count == 1) return names[0];
            if (names.Count == 2) return names[0] + " | " + names[1];
            if (names.Count >= 3) return names[0] + " | " + names[1] + "…";

            return string.Empty;
        }

        public string ShowGradeLabel(CommentSearchModel searchModel)
        {
            List<String> names = new List<string>();
            searchModel?.GradeList?.ForEach(x =>
            {
                string gradeName;
                // Infant years are shortened with RemoveExtendYearString and school grades with
                // OmittedGradeName, so each kind gets its own short label.
                if (SchoolYearType.IsInfant(x.Value))
                {
                    gradeName = SchoolYearType.RemoveExtendYearString(x);
                }
                else
                {
                    gradeName = SchoolYearType.OmittedGradeName(x);
                }
                names.Add(gradeName);
            });
            // Grades allow one more name than prefectures: up to three are joined by " | ", and
            // four or more show the first three followed by "…".
            if (names.Count == 1) return names[0];
            if (names.Count == 2) return names[0] + " | " + names[1];
            if (names.Count == 3) return names[0] + " | " + names[1] + " | " + names[2];
            if (names.Count >= 4) return names[0] + " | " + names[1] + " | " + names[2] + "…";

            return string.Empty;
        }

        /// <summary>
        /// 判定の基の単語
        /// </summary>
        private readonly string labelMyPrefecture = "同じ都道府県";
        /// <summary>
        /// Label added to the grade set when IsMyGrade is true, the counterpart of
        /// labelMyPrefecture for the area set.
        /// </summary>
        private readonly string labelMyGrade = "同じ学年";
        /// <summary>
        /// 地域・学年フィルターの計測イベント
        /// </summary>
        /// <param name="obj"></param>
        public void MeasureEvent(CommentSearchModel obj)
        {
            // All work sits inside a try whose catch is empty, so any exception, for example from
            // a null obj, ends the method without tracking and without reaching the caller.
            try
            {
                // A HashSet drops duplicate names, so two entries that resolve to the same
                // PrefectureType name are reported once.
                HashSet<string> prefecturesHashSet = new HashSet<string>();

                // 地域フィルターは「同じ都道府県」と都道府県一覧の名称のラベルを返却する
                if (obj.IsMyPrefecture)
                {
                    prefecturesHashSet.Add(labelMyPrefecture);
                }
                if (obj.PrefectureList != null)
                {
                    foreach (var pref in obj.PrefectureList)
                    {
                        // Each selected value is matched back to its PrefectureType by Value, and
                        // the event uses that type's Name rather than the Name held on the list
                        // entry.
                        PrefectureType value = PrefectureType.Values.ToList().FirstOrDefault(p => p.Value == pref.Value);
                        prefecturesHashSet.Add(value.Name);
                    }
                }

                // The names are joined with a bare comma and no spaces, e.g. the same-prefecture
                // label plus one prefecture gives two comma-separated parts.
                string prefecturesString = string.Join(",", prefecturesHashSet);

                // 子供の学年フィルターは「同じ学年」と学年一覧の名称のラベルを返却する
                HashSet<string> gradeHashSet = new HashSet<string>();

                if (obj.IsMyGrade)
                {
                    gradeHashSet.Add(labelMyGrade);
                }
                if (obj.GradeList != null)
                {
                    foreach (var grade in obj.GradeList)
                    {
                        SchoolYearType value = SchoolYearType.Values.ToList().FirstOrDefault(c => c.Value == grade.Value);
                        gradeHashSet.Add(value.Name);
                    }
                }

                string gradeString = string.Join(",", gradeHashSet);

                // Sends one event_comment_filter event with the area string under filter_area and
                // the grade string under filter_child; either string is empty when nothing was
                // added to its set.
                TealiumSettings.TrackEvent("event_comment_filter", new Dictionary<string, object>
                {
                    { "filter_area", prefecturesString },
                    { "filter_child", gradeString }
                });
            }
            catch
            {

            }
        }

    }
}
