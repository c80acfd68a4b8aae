/*
 * Derives the fiscal year, which switches on March 20, and a grade note shown around that switch,
 * all from the clock. All members are static and share TargetDateTime. Each public getter first
 * resets TargetDateTime to DateTime.Now and then reads the boundary properties, which rebuild
 * their dates from TargetDateTime's year on every read. EndOfFiscalYear is set once during type
 * initialization and again each time FiscalYear is read.
 */
using ParentsApp.Common;
using System;

namespace ParentsApp.Models.FiscalDateTime
{
    /// <summary>
    /// 会計年度、切り替わりの記述を返す、会計年度モデル
    /// </summary>
    public static class FiscalYearModel
    {
        /// <summary>
        /// 会計年度切り替わり時間(3月20日)
        /// </summary>
        private static DateTime FiscalYearDateTime 
            => new DateTime(TargetDateTime.Year, 3, 20);

        /// <summary>
        /// 会計年度・年度切り替わりのコメント表示開始時間(3月2日)
        /// </summary>
        private static DateTime PreFiscalYearDateTime
            => new DateTime(TargetDateTime.Year, 3, 2);

        /// <summary>
        /// 会計年度・年度切り替わりのコメント表示終了時間(4月25日)
        /// </summary>
        private static DateTime CommentStopDateTime
            => new DateTime(TargetDateTime.Year, 4, 25);


        /// <summary>
        /// 表示対象時間(現在時刻時)
        /// </summary>
        private static DateTime TargetDateTime = DateTime.Now;

        /// <summary> 会計切り替わりまでの日数 </summary>
        private static int DaysOfYearFiscalYearChange =
            (FiscalYearDateTime - new DateTime(TargetDateTime.Year, 1, 1)).Days;


        /// <summary>
        /// 会計年度切り替わり時の教材学年追加コメント表示
        /// </summary>
        public static string FiscalYearSwitchComment
        {
            // The boundary comparisons below depend on TargetDateTime being refreshed first,
            // because each boundary takes its year from it.
            get
            {
                // 使用中に日時が変わらぬよう、アクセスされた際に現在時刻を指定し年号を計算する
                TargetDateTime = DateTime.Now;
                // From the comment start up to just before the switch instant, the March note
                // applies. The switch instant itself falls to the next branch.
                if (PreFiscalYearDateTime <= TargetDateTime && TargetDateTime < FiscalYearDateTime)
                {
                    return Const.GRADE_SUPPLEMENT_MARCH;
                }
                else if (FiscalYearDateTime <= TargetDateTime && TargetDateTime < CommentStopDateTime)
                {
                    // Reached from the switch instant up to, but not including, April 25 of the
                    // same year.
                    return Const.GRADE_SUPPLEMENT_APRIL;
                }
                else
                {
                    // Outside both windows, which covers January 1 through March 1 and April 25
                    // onward, no note is shown.
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// 年度名称を取得します。
        /// </summary>
        public static int FiscalYear
        {
            // Each read refreshes TargetDateTime and overwrites EndOfFiscalYear as a side effect,
            // so reading FiscalYear replaces any value assigned to EndOfFiscalYear beforehand.
            get
            {
                // 使用中に日時が変わらぬよう、アクセスされた際に現在時刻を指定し年号を計算する
                TargetDateTime = DateTime.Now;

                // DaysOfYearFiscalYearChange is fixed at type initialization; in a non-leap year
                // it is 78, the days from January 1 to the switch. Moving any time before the
                // switch back by 78 days lands in the previous calendar year, which is returned as
                // the fiscal year. From the switch on, the calendar year is used as is.
                int fiscalYearNumer = TargetDateTime < FiscalYearDateTime
                            // 会計年度変更前
                            ? TargetDateTime.AddDays(-DaysOfYearFiscalYearChange).Year
                            // 会計年度変更後
                            : TargetDateTime.Year;

                // 年度終了日は翌年度の開始日
                EndOfFiscalYear = fiscalYearNumer + 1;

                // 年度
                return fiscalYearNumer;
            }
        }

        /// <summary> データ取得条件差し替え用、翌年度の年度　
        /// 通常は翌年度の年度を入れるが、Debugモード時には対象年度を入れる。</summary>
        public static int EndOfFiscalYear = FiscalYear + 1;

        /// <summary> 名称から西暦名を2桁にして返します </summary>
        public static string GetLastTwoDigitsOfYear(int year,int addyear = 0)
        {
            // Adds addyear, then drops the first two characters of the number's text. For example,
            // 2030 gives "30", and 2030 with addyear 1 gives "31"; only a four-digit sum yields
            // exactly two digits.
            return (year + addyear).ToString().Substring(2);
        }
    }
}
