/*
 * Builds four accordion groups of school-year choices and attaches them to the view model passed
 * at construction. Each group's item list starts with a NotSelect entry followed by that group's
 * codes. Each list is wrapped in an AccordionCellLayout with a title constant and added to the
 * matching group collection on the view model. The returned list holds those same collections in
 * the same order as the AgeGroup members.
 */
using ParentsApp.Common;
using ParentsApp.Models.Types;
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.Base;
using System.Collections.ObjectModel;

namespace ParentsApp.ViewModelHelpers
{
    public class CommentGradeSearchViewModelHelper : ViewModelBase
    {
        /// <summary>
        /// The view model whose four group collections this helper fills; it writes into them
        /// instead of keeping its own copies.
        /// </summary>
        private CommentGradeSearchViewModel viewModel;

        public enum AgeGroup
        {
            nyuyoji,
            shoGakusei,
            chuGakusei,
            kokoseiKosotsu,
        }

        /// <summary>
        /// viewModel must be non-null, and its four group collections must exist before
        /// CreateAccordionCellList runs, because that method dereferences them.
        /// </summary>
        public CommentGradeSearchViewModelHelper(CommentGradeSearchViewModel viewModel)
        {
            this.viewModel = viewModel;
        }

        public List<ObservableCollection<AccordionCellLayout>> CreateAccordionCellList()
        {
            List<ObservableCollection<AccordionCellLayout>> getAccordionCellLayouts = new List<ObservableCollection<AccordionCellLayout>>();

            //園児科目取込
            ObservableCollection<AccordionCellLayoutItem> nyuyojiMainList = new ObservableCollection<AccordionCellLayoutItem>
                {
                    new AccordionCellLayoutItem(SchoolYearType.NotSelect),
                    new AccordionCellLayoutItem(SchoolYearType.M0),//0歳
                    new AccordionCellLayoutItem(SchoolYearType.M1),//１歳
                    new AccordionCellLayoutItem(SchoolYearType.M2),//２歳
                    new AccordionCellLayoutItem(SchoolYearType.M3),//３歳
                    new AccordionCellLayoutItem(SchoolYearType.M4),//４歳
                    new AccordionCellLayoutItem(SchoolYearType.M5),//５歳
                    new AccordionCellLayoutItem(SchoolYearType.M6),//６歳
                };

            //学年取込
            ObservableCollection<AccordionCellLayoutItem> shogakuseiMainList = new ObservableCollection<AccordionCellLayoutItem>
                {
                    new AccordionCellLayoutItem(SchoolYearType.NotSelect),
                    new AccordionCellLayoutItem(SchoolYearType.S1),//小学１年生
                    new AccordionCellLayoutItem(SchoolYearType.S2),//小学２年生
                    new AccordionCellLayoutItem(SchoolYearType.S3),//小学３年生
                    new AccordionCellLayoutItem(SchoolYearType.S4),//小学４年生
                    new AccordionCellLayoutItem(SchoolYearType.S5),//小学５年生
                    new AccordionCellLayoutItem(SchoolYearType.S6),//小学６年生
                };

            ObservableCollection<AccordionCellLayoutItem> chugakuseiMainList = new ObservableCollection<AccordionCellLayoutItem>
                {
                    new AccordionCellLayoutItem(SchoolYearType.NotSelect),
                    new AccordionCellLayoutItem(SchoolYearType.C1),//中学１年生
                    new AccordionCellLayoutItem(SchoolYearType.C2),//中学２年生
                    new AccordionCellLayoutItem(SchoolYearType.C3),//中学３年生
                };

            // The last group puts the high-school years together with the graduate code K4, so it
            // has five items counting NotSelect.
            ObservableCollection<AccordionCellLayoutItem> kokouseiKosotsuMainList = new ObservableCollection<AccordionCellLayoutItem>
                {
                    new AccordionCellLayoutItem(SchoolYearType.NotSelect),
                    new AccordionCellLayoutItem(SchoolYearType.K1),//高校１年生
                    new AccordionCellLayoutItem(SchoolYearType.K2),//高校２年生
                    new AccordionCellLayoutItem(SchoolYearType.K3),//高校３年生
                    new AccordionCellLayoutItem(SchoolYearType.K4),//高校卒業
                };

            // Each Add appends to the group collection and keeps existing layouts, so calling this
            // method twice leaves two layouts in every group.
            viewModel.NyuyojiGroup.Add(new AccordionCellLayout(Const.NYUYOJI_GROUP, nyuyojiMainList));
            viewModel.ShoGakuseiGroup.Add(new AccordionCellLayout(Const.SHOGAKUSEI_GROUP, shogakuseiMainList));
            viewModel.ChuGakuseiGroup.Add(new AccordionCellLayout(Const.CHUGAKUSEI_GROUP, chugakuseiMainList));
            viewModel.KokoseiKosotsuGroup.Add(new AccordionCellLayout(Const.KOKOSEIKOSOTSU_GROUP, kokouseiKosotsuMainList));

            // The returned list holds references to the view model's own collections, so a later
            // change made through either one is seen through both.
            getAccordionCellLayouts.Add(viewModel.NyuyojiGroup);
            getAccordionCellLayouts.Add(viewModel.ShoGakuseiGroup);
            getAccordionCellLayouts.Add(viewModel.ChuGakuseiGroup);
            getAccordionCellLayouts.Add(viewModel.KokoseiKosotsuGroup);
            return getAccordionCellLayouts;
        }
    }
}
