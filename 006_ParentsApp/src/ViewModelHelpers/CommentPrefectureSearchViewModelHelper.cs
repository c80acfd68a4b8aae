/*
 * Builds the prefecture picker for comment search as seven accordion groups, one for each area of
 * Japan. CreateAccordionCellList makes one item collection per area, and each collection starts
 * with a NotSelect entry. It wraps each collection in an AccordionCellLayout titled with the
 * area's Const label and adds that layout to the matching collection on the view model passed to
 * the constructor. It then returns those seven collections in a fixed order. Every step writes to
 * that view model, so it must be supplied through the constructor before CreateAccordionCellList
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ParentsApp.Common;
using ParentsApp.Models.Types;
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.ViewModelHelpers
{
    /// <summary>
    ///  CommentPrefectureSearchViewModelHelper
    /// </summary>
    public class CommentPrefectureSearchViewModelHelper : ViewModelBase
    {
        //    ViewModel
        private CommentPrefectureSearchViewModel viewModel;

        /// <summary>
        ///  Constructor
        /// </summary>
        /// <param name="viewModel"></param>
        public CommentPrefectureSearchViewModelHelper(CommentPrefectureSearchViewModel viewModel)
        {
            // Keeps the view model whose area collections CreateAccordionCellList fills; a null
            // argument is not checked here and would make that method throw on its first Add.
            this.viewModel = viewModel;
        }

        /// <summary>
        /// Area Type
        /// </summary>
        public enum AreaType
        {
            /// <summary>
            /// The seven members follow the same order as the collections returned by
            /// CreateAccordionCellList, from Hokkaido-Tohoku first to Kyushu-Okinawa last, so
            /// position 0 here and index 0 there both mean the same area.
            /// </summary>
            hokkaidoTohokuArea,
            kantoArea,
            hokurikuKoshinetsuArea,
            tokaiArea,
            kinkiArea,
            chugokuShikokuArea,
            kyushuOkinawaArea
        }

        /// <summary>
        /// Create Accordion Cell List
        /// </summary>
        /// <returns></returns>
        public List<ObservableCollection<AccordionCellLayout>> CreateAccordionCellList()
        {
            // Outer list that receives the seven area collections once they are filled; the order
            // of its Add calls fixes each area's index for the caller.
            List<ObservableCollection<AccordionCellLayout>> list = new List<ObservableCollection<AccordionCellLayout>>();

            // Every group starts with PrefectureType.NotSelect before its prefectures, so each
            // accordion has a no-selection row at the top; this group holds NotSelect plus seven
            // prefectures, eight items in all.
            ObservableCollection<AccordionCellLayoutItem> list1 = new ObservableCollection<AccordionCellLayoutItem>()
            {
                new AccordionCellLayoutItem(PrefectureType.NotSelect),
                new AccordionCellLayoutItem(PrefectureType.Hokkaido),
                new AccordionCellLayoutItem(PrefectureType.Aomori),
                new AccordionCellLayoutItem(PrefectureType.Iwate),
                new AccordionCellLayoutItem(PrefectureType.Miyagi),
                new AccordionCellLayoutItem(PrefectureType.Akita),
                new AccordionCellLayoutItem(PrefectureType.Yamagata),
                new AccordionCellLayoutItem(PrefectureType.Fukushima)
            };

            ObservableCollection<AccordionCellLayoutItem> list2 = new ObservableCollection<AccordionCellLayoutItem>()
            {
                new AccordionCellLayoutItem(PrefectureType.NotSelect),
                new AccordionCellLayoutItem(PrefectureType.Ibaraki),
                new AccordionCellLayoutItem(PrefectureType.Tochigi),
                new AccordionCellLayoutItem(PrefectureType.Gunma),
                new AccordionCellLayoutItem(PrefectureType.Saitama),
                new AccordionCellLayoutItem(PrefectureType.Chiba),
                new AccordionCellLayoutItem(PrefectureType.Tokyo),
                new AccordionCellLayoutItem(PrefectureType.Kanagawa)
            };

            ObservableCollection<AccordionCellLayoutItem> list3 = new ObservableCollection<AccordionCellLayoutItem>()
            {
                new AccordionCellLayoutItem(PrefectureType.NotSelect),
                new AccordionCellLayoutItem(PrefectureType.Nigata),
                new AccordionCellLayoutItem(PrefectureType.Yamanashi),
                new AccordionCellLayoutItem(PrefectureType.Nagano),
                new AccordionCellLayoutItem(PrefectureType.Toyama),
                new AccordionCellLayoutItem(PrefectureType.Ishikawa),
                new AccordionCellLayoutItem(PrefectureType.Fukui)
            };

            // The smallest group: NotSelect plus four prefectures, five items.
            ObservableCollection<AccordionCellLayoutItem> list4 = new ObservableCollection<AccordionCellLayoutItem>()
            {
                new AccordionCellLayoutItem(PrefectureType.NotSelect),
                new AccordionCellLayoutItem(PrefectureType.Gifu),
                new AccordionCellLayoutItem(PrefectureType.Shizuoka),
                new AccordionCellLayoutItem(PrefectureType.Aichi),
                new AccordionCellLayoutItem(PrefectureType.Mie)
            };

            ObservableCollection<AccordionCellLayoutItem> list5 = new ObservableCollection<AccordionCellLayoutItem>()
            {
                new AccordionCellLayoutItem(PrefectureType.NotSelect),
                new AccordionCellLayoutItem(PrefectureType.Shiga),
                new AccordionCellLayoutItem(PrefectureType.Kyoto),
                new AccordionCellLayoutItem(PrefectureType.Osaka),
                new AccordionCellLayoutItem(PrefectureType.Hyogo),
                new AccordionCellLayoutItem(PrefectureType.Nara),
                new AccordionCellLayoutItem(PrefectureType.Wakayama)
            };

            // The largest group, covering two regions: NotSelect plus nine prefectures, ten items.
            ObservableCollection<AccordionCellLayoutItem> list6 = new ObservableCollection<AccordionCellLayoutItem>()
            {
                new AccordionCellLayoutItem(PrefectureType.NotSelect),
                new AccordionCellLayoutItem(PrefectureType.Tottori),
                new AccordionCellLayoutItem(PrefectureType.Shimane),
                new AccordionCellLayoutItem(PrefectureType.Okayama),
                new AccordionCellLayoutItem(PrefectureType.Hiroshima),
                new AccordionCellLayoutItem(PrefectureType.Yamaguchi),
                new AccordionCellLayoutItem(PrefectureType.Tokushima),
                new AccordionCellLayoutItem(PrefectureType.Kagawa),
                new AccordionCellLayoutItem(PrefectureType.Ehime),
                new AccordionCellLayoutItem(PrefectureType.Kochi)
            };

            ObservableCollection<AccordionCellLayoutItem> list7 = new ObservableCollection<AccordionCellLayoutItem>()
            {
                new AccordionCellLayoutItem(PrefectureType.NotSelect),
                new AccordionCellLayoutItem(PrefectureType.Fukuoka),
                new AccordionCellLayoutItem(PrefectureType.Saga),
                new AccordionCellLayoutItem(PrefectureType.Nagasaki),
                new AccordionCellLayoutItem(PrefectureType.Kumamoto),
                new AccordionCellLayoutItem(PrefectureType.Oita),
                new AccordionCellLayoutItem(PrefectureType.Miyazaki),
                new AccordionCellLayoutItem(PrefectureType.Kagoshima),
                new AccordionCellLayoutItem(PrefectureType.Okinawa)
            };


            // Each area gets one AccordionCellLayout that pairs its Const header text with its
            // item list; Add appends, so calling this method again puts a second layout with the
            // same header into every area collection instead of replacing the first.
            viewModel.HokkaidoTohokuArea.Add(new AccordionCellLayout(Const.HOKKAIDO_TOHOKU_AREA, list1));
            viewModel.KantoArea.Add(new AccordionCellLayout(Const.KANTO_AREA, list2));
            viewModel.HokurikuKoshinetsuArea.Add(new AccordionCellLayout(Const.HOKURIKU_KOSHINETSU_AREA, list3));
            viewModel.TokaiArea.Add(new AccordionCellLayout(Const.TOKAI_AREA, list4));
            viewModel.KinkiArea.Add(new AccordionCellLayout(Const.KINKI_AREA, list5));
            viewModel.ChugokuShikokuArea.Add(new AccordionCellLayout(Const.CHUGOKU_SHIKOKU_AREA, list6));
            viewModel.KyushuOkinawaArea.Add(new AccordionCellLayout(Const.KYUSHU_OKINAWA_AREA, list7));

            // The area collections are read back from the view model after the layouts are added
            // and placed in AreaType order; adding an area means extending the enum, the Const
            // header, the view model property and this sequence together.
            list.Add(viewModel.HokkaidoTohokuArea);
            list.Add(viewModel.KantoArea);
            list.Add(viewModel.HokurikuKoshinetsuArea);
            list.Add(viewModel.TokaiArea);
            list.Add(viewModel.KinkiArea);
            list.Add(viewModel.ChugokuShikokuArea);
            list.Add(viewModel.KyushuOkinawaArea);
            // Returns seven collections, each holding at least the layout added above.
            return list;
        }

    }
}
