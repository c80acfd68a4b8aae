/*
 * Picks seasonal note text for school grades by checking whether a date falls in fixed March or
 * April windows. It also turns a prefecture code and a list of grade codes into one short label,
 * and tests one child's style and grade. All methods are static and stateless, and each window is
 * built from the current year.
 */
using ParentsApp.Extensions;
using ParentsApp.Models.Family;
using ParentsApp.Models.Types;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ParentsApp.Common
{
    public static class ChildManagementUtil
    {
        /// <summary>
        /// At most three grade names go into the label; a fourth valid grade stops the loop and
        /// adds an ellipsis.
        /// </summary>
        private static readonly int MaxDisplayChildCount = 3;

        /// <summary>
        /// 学年補助文言を取得する
        /// </summary>
        /// <param name="target">比較対象</param>
        /// <returns>補助文言</returns>
        public static string GetGradeSupplements(DateTime? target = null)
        {
            string retVal = string.Empty;

            // The March window is checked first; the two windows do not overlap, so at most one
            // applies, and a date outside both gives an empty string.
            if (ChildManagementUtil.IsPeriodToDisplayGradeSupplementForMarch(target))
            {
                retVal = Const.GRADE_SUPPLEMENT_MARCH;
            }
            else if (ChildManagementUtil.IsPeriodToDisplayGradeSupplementForApril(target))
            {
                retVal = Const.GRADE_SUPPLEMENT_APRIL;
            }

            return retVal;
        }

        /// <summary>
        /// 学年スタイル補助文言を取得する
        /// </summary>
        /// <param name="target">比較対象</param>
        /// <returns>補助文言</returns>
        public static string GetStyleSupplements(bool isDisplayMemberWord, DateTime? target = null)
        {
            string retVal = string.Empty;

            // Without the member word, either window gives text; with it, only the March window
            // does, and the April period gives an empty string.
            if (!isDisplayMemberWord)
            {
                if (ChildManagementUtil.IsPeriodToDisplayGradeSupplementForMarch(target))
                {
                    retVal = Const.STYLE_SUPPLEMENT_MARCH;
                }
                else if (ChildManagementUtil.IsPeriodToDisplayGradeSupplementForApril(target))
                {
                    retVal = Const.STYLE_SUPPLEMENT_APRIL;
                }
            }
            else
            {
                if (ChildManagementUtil.IsPeriodToDisplayGradeSupplementForMarch(target))
                {
                    retVal = Const.STYLE_SUPPLEMENT_MARCH_TO_CHILD_EDIT;
                }
            }

            return retVal;
        }

        /// <summary>
        /// 3/2～3/19の間かどうか
        /// </summary>
        /// <param name="target">比較対象</param>
        /// <returns>3/2～3/19の間：true</returns>
        public static bool IsPeriodToDisplayGradeSupplementForMarch(DateTime? target = null)
        {
            // Both window ends use DateTime.Now.Year even when target is given, so a March 10
            // target in another year is tested against this year's window and gives false.
            DateTime periodStartDate = new DateTime(DateTime.Now.Year, 3, 2, 0, 0, 0);
            DateTime periodEndDate = new DateTime(DateTime.Now.Year, 3, 19, 23, 59, 59);

            DateTime currentDate = target ?? DateTime.Now;

            // Only the date parts are compared, so any time on March 19 still counts as inside the
            // window.
            if (periodStartDate.Date <= currentDate.Date && currentDate.Date <= periodEndDate.Date)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 3/20～4/24の間かどうか
        /// </summary>
        /// <param name="target">比較対象</param>
        /// <returns>3/20～4/24の間：true</returns>
        public static bool IsPeriodToDisplayGradeSupplementForApril(DateTime? target = null)
        {
            // The window runs from March 20 to April 24 inclusive; March 20 is true here and false
            // in the March check.
            DateTime periodStartDate = new DateTime(DateTime.Now.Year, 3, 20, 0, 0, 0);
            DateTime periodEndDate = new DateTime(DateTime.Now.Year, 4, 24, 23, 59, 59);

            DateTime currentDate = target ?? DateTime.Now;

            if (periodStartDate.Date <= currentDate.Date && currentDate.Date <= periodEndDate.Date)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 都道府県・学年の codeList を 名称 に変換する。
        /// </summary>
        /// <param name="prefCode">都道府県</param>
        /// <param name="schoolCodeList">学年リスト</param>
        public static string CodeToNameForCommentView(string prefCode, List<string> schoolCodeList)
        {
            List<string> returnList = new List<string>();

            var pref = PrefectureType.Find(prefCode);
            // An unknown code adds no prefecture part; Hokkaido keeps its full name, and NotSelect
            // adds nothing.
            if (pref != null)
            {
                if (pref.Value == PrefectureType.Hokkaido.Value)
                {
                    returnList.Add(pref.Name);
                }
                else
                {
                    if (pref.Value != PrefectureType.NotSelect.Value)
                    {
                        // Every other prefecture name loses its last character.
                        string postPosition = pref.Name.Substring(0, pref.Name.Length - 1);
                        returnList.Add(postPosition);
                    }                       
                }
            }

            int displayCount = 0;
            if (schoolCodeList != null)
            {
                foreach (string schoolCode in schoolCodeList)
                {
                    var schoolYear = SchoolYearType.Find(schoolCode);
                    if (schoolYear != null)
                    {
                        // Unknown and NotSelect grade codes are skipped and do not count toward
                        // the three-name limit.
                        if (schoolYear.Value != SchoolYearType.NotSelect.Value)
                        {
                            string elementaryNoCloseName;

                            // Infant grades are shortened by the helper, and school grades by
                            // replacing text; for example, a name such as 小学3年生 becomes 小3; any
                            // other grade keeps its full name.
                            if (SchoolYearType.IsInfant(schoolYear.Value))
                            {
                                elementaryNoCloseName = SchoolYearType.RemoveExtendYearString(schoolYear);
                            }
                            else if (SchoolYearType.IsElementarySchoolStudent(schoolYear.Value))
                            {
                                elementaryNoCloseName = schoolYear.Name.Replace("小学", "小").Replace("年生", string.Empty);
                            }
                            else if (SchoolYearType.IsJuniorHighSchoolStudent(schoolYear.Value))
                            {
                                elementaryNoCloseName = schoolYear.Name.Replace("中学", "中").Replace("年生", string.Empty);
                            }
                            else if (SchoolYearType.IsHighSchoolStudent(schoolYear.Value))
                            {
                                elementaryNoCloseName = schoolYear.Name.Replace("高校", "高").Replace("年生", string.Empty);
                            }
                            else
                            {
                                elementaryNoCloseName = schoolYear.Name;
                            }

                            // The count goes up before the check, so the fourth valid grade makes
                            // it 4 and breaks the loop without adding; four grades plus a
                            // prefecture give "pref｜a｜b｜c...".
                            displayCount++;
                            if (displayCount > MaxDisplayChildCount)
                            {
                                break;
                            }

                            returnList.Add(elementaryNoCloseName);
                        }
                    }
                }
            }

            // With no prefecture and no valid grade, the result is an empty string rather than a
            // lone separator.
            if (returnList.Count == 0) return string.Empty;

            // 学年は3つまで表示し、それを超える場合は省略記号を付ける
            string returnVal = string.Join("｜", returnList.ToArray());
            if (displayCount > MaxDisplayChildCount)
            {
                returnVal += "...";
            }

            return returnVal;
        }

        /// <summary>
        /// True for the SChallengeTouch style unless the school year is S6; child must not be null.
        /// </summary>
        public static bool isLearningTouchChild(ChildKeyInfoModel child)
        {
            bool isSamee = child.StyleCode == StyleType.SChallengeTouch.Value;
            bool isGrade = child.SchoolYear == SchoolYearType.S6.Value;

            return isSamee && !isGrade;
        }
    }
}
