/*
 * Builds the per-grade selection flags for the first child questionnaire. InitGradeList maps a
 * school index onto the School enum and returns a list of false flags sized to that school's grade
 * count, using the count fields below.
 */
using System;
using System.Collections.ObjectModel;
using Microsoft.Maui.Graphics;
using static ParentsApp.Common.TypeEnum;

namespace ParentsApp.ViewModelHelpers
{
    public class ChildEnquete1ViewModelHelper
    {
        public readonly int NYUYOJI_INDEX_OFFSET = 6;
        public readonly int SCHOOL_COUNT = 5;
        /// <summary>
        /// Grade counts read by InitGradeList: 7 for Nyuyoji, 6 for Shougaku, 3 for Chugaku and 3
        /// for Koukou.
        /// </summary>
        public readonly int GRADE_NYUYOJI_COUNT = 7;
        public readonly int GRADE_SHOGAKU_COUNT = 6;
        public readonly int GRADE_CHUGAKU_COUNT = 3;
        public readonly int GRADE_KOUKOU_COUNT = 3;

        public ChildEnquete1ViewModelHelper()
        {
        }

        /// <summary>
        /// 学年リストの初期化
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public ObservableCollection<bool> InitGradeList(int index)
        {
            // Enum.ToObject accepts any int, so an index that matches no handled School member
            // falls to the default branch and yields an empty list; e.g. School.Shougaku gives six
            // false entries.
            switch ((School)Enum.ToObject(typeof(School), index))
            {
                case School.Nyuyoji:
                    return InitObservableCollection(GRADE_NYUYOJI_COUNT);
                case School.Shougaku:
                    return InitObservableCollection(GRADE_SHOGAKU_COUNT);
                case School.Chugaku:
                    return InitObservableCollection(GRADE_CHUGAKU_COUNT);
                case School.Koukou:
                    return InitObservableCollection(GRADE_KOUKOU_COUNT);
                default:
                    return InitObservableCollection(0);
            }
        }
        /// <summary>
        /// ObservableCollectionの初期化
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public ObservableCollection<bool> InitObservableCollection(int count = 0)
        {
            var valueList = new ObservableCollection<bool>();

            // A count of zero or less skips the loop and returns an empty collection.
            for (int i = 0; i < count; i++)
            {
                valueList.Add(false);
            }

            return valueList;
        }
    }
}
