/*
 * Gives the child-edit screen its name placeholder, normalizes the stored school year and style
 * code, and decides whether the change button can be tapped. GetSchoolYear and GetStyleCode map
 * SCHOOL_YEAR_AND_STYLE_CODE_NOTSELECT to SCHOOL_YEAR_AND_STYLE_CODE_DEFAULT. GetIsChangedTappable
 * returns false while either value equals that default, so a child saved as not selected keeps the
 * button disabled until both values are chosen.
 */
using ParentsApp.Common;

namespace ParentsApp.ViewModelHelpers
{
    /// <summary>
    /// ChildEditViewModelHelper
    /// </summary>
    public class ChildEditViewModelHelper
    {
        /// <summary>
        /// プレースホルダー取得
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public string GetPlaceholder(string index)
        {
            return $"空欄の場合「お子さま{index}」になります";
        }

        /// <summary>
        /// 学年取得
        /// </summary>
        /// <param name="schoolYear"></param>
        /// <returns></returns>
        public string GetSchoolYear(string schoolYear)
        {
            // Exact string comparison; any other value, including null, is passed through
            // unchanged.
            if (schoolYear == Const.SCHOOL_YEAR_AND_STYLE_CODE_NOTSELECT)
            {
                schoolYear = Const.SCHOOL_YEAR_AND_STYLE_CODE_DEFAULT;
            }
            return schoolYear;
        }

        /// <summary>
        /// 先取りスタイル取得
        /// </summary>
        /// <param name="styleCode"></param>
        /// <returns></returns>
        public string GetStyleCode(string styleCode)
        {
            if (styleCode == Const.SCHOOL_YEAR_AND_STYLE_CODE_NOTSELECT)
            {
                styleCode = Const.SCHOOL_YEAR_AND_STYLE_CODE_DEFAULT;
            }
            return styleCode;
        }

        /// <summary>
        /// 登録ボタンを押下可能か取得
        /// </summary>
        /// <param name="schoolYear"></param>
        /// <param name="styleCode"></param>
        /// <returns></returns>
        public bool GetIsChangedTappable(string schoolYear, string styleCode)
        {
            // Running a value through GetSchoolYear or GetStyleCode first makes the not-selected
            // code count as unset here.
            if (schoolYear == Const.SCHOOL_YEAR_AND_STYLE_CODE_DEFAULT
                || styleCode == Const.SCHOOL_YEAR_AND_STYLE_CODE_DEFAULT)
            {
                return false;
            }
            return true;
        }
    }
}
