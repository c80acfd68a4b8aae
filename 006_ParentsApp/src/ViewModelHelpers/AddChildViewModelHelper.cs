/*
 * Gives the add-child screen its name placeholder and decides whether the register button can be
 * tapped. The button is disabled while either the school year or the style code still equals
 * Const.SCHOOL_YEAR_AND_STYLE_CODE_DEFAULT.
 */
using ParentsApp.Common;

namespace ParentsApp.ViewModelHelpers
{
    /// <summary>
    /// AddChildViewModelHelper
    /// </summary>
    public class AddChildViewModelHelper
    {
        /// <summary>
        /// プレースホルダー取得
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public string GetPlaceholder(string index)
        {
            // index is inserted as given, so "2" yields the hint for お子さま2.
            return $"空欄の場合「お子さま{index}」になります";
        }

        /// <summary>
        /// 登録ボタンを押下可能か取得
        /// </summary>
        /// <param name="schoolYear"></param>
        /// <param name="styleCode"></param>
        /// <returns></returns>
        public bool GetIsRegistedTappable(string schoolYear, string styleCode)
        {
            if (schoolYear == Const.SCHOOL_YEAR_AND_STYLE_CODE_DEFAULT
                || styleCode == Const.SCHOOL_YEAR_AND_STYLE_CODE_DEFAULT)
            {
                return false;
            }
            return true;
        }
    }
}
