/*
 * Holds size constants for the second child questionnaire. InitObservableCollection returns count
 * entries all set to false, and an empty collection for a count of zero or less.
 */
using System.Collections.ObjectModel;
using Microsoft.Maui.Graphics;
using static ParentsApp.Common.TypeEnum;

namespace ParentsApp.ViewModelHelpers
{
    public class ChildEnquete2ViewModelHelper
    {
        public readonly int NYUYOJI_INDEX_OFFSET = 6;
        public readonly int CHALLENGE_TAKING_COUNT = 3;
        public readonly int CHALLENGE_TYPE_COUNT = 8;
        public ChildEnquete2ViewModelHelper()
        {
        }

        /// <summary>
        /// ObservableCollectionの初期化
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public ObservableCollection<bool> InitObservableCollection(int count = 0)
        {
            var valueList = new ObservableCollection<bool>();

            for (int i = 0; i < count; i++)
            {
                valueList.Add(false);
            }

            return valueList;
        }
    }
}
