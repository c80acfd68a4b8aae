/*
 * Supplies a VirtualListView with one section whose header is the Header object and whose rows are
 * the Items list, answering count and item lookups by index. The list is held by reference, so
 * changes to it show up in later lookups. The generic parameter is named VirtualListCellData, so
 * inside this class that name means the type argument, not the cell data class.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using System.Collections.Generic;

namespace ParentsApp.Libs.VirtualListView.Adapter
{
    /// <summary>
    /// Adapter for VirtualListView
    /// </summary>
    /// <typeparam name="VirtualListCellData"></typeparam>
    public class VirtualListViewAdapter<VirtualListCellData> : IVirtualListViewAdapter<VirtualListCellData>
    {
        private VirtualListCellData _header;
        private List<VirtualListCellData> _items;
        private Microsoft.Maui.Controls.VirtualListView _virtualListView;

        /// <summary>
        /// Adapterのコレクション
        /// </summary>
        public List<VirtualListCellData> Items
        {
            get => _items;
            set
            {
                _items = value;
            }
        }

        /// <summary>
        /// Headerのコレクション
        /// </summary>
        public VirtualListCellData Header
        {
            get => _header;
            set
            {
                _header = value;
            }
        }

        /// <summary>
        /// セクションはHeaderとする為固定値
        /// </summary>
        public int Sections => 1;

        /// <summary>
        /// VirtualListView本体
        /// </summary>
        public Microsoft.Maui.Controls.VirtualListView VirtualListView
        {
            get => _virtualListView;
            set
            {
                _virtualListView = value;
            }
        }
        /// <summary>
        /// Leaves Header unset, so Section returns a placeholder object.
        /// </summary>
        public VirtualListViewAdapter(List<VirtualListCellData> items)
        {
            Items = items;
        }

        public VirtualListViewAdapter(List<VirtualListCellData> items, VirtualListCellData header)
        {
            Items = items;
            Header = header;
        }

        /// <summary>
        /// Section(すなわちHeader)の再描画
        /// </summary>
        /// <param name="sectionIndex"></param>
        /// <returns></returns>
        public object Section(int sectionIndex)
        {
            // Ignores sectionIndex; when no header is set, a new plain object is returned on every
            // call rather than null.
            return (Header != null ? Header : new object());
        }

        /// <summary>
        /// DataTemplate課題
        /// </summary>
        /// <param name="sectionIndex">0固定</param>
        /// <param name="itemIndex">Itemのコレクションのindex</param>
        /// <returns></returns>
        public object Item(int sectionIndex, int itemIndex)
        {
            // A null list yields null instead of throwing; otherwise itemIndex must lie in
            // 0..Count-1, so with three items Item(0, 2) returns the third.
            if (Items == null)
            {
                return null;
            }
            return Items[itemIndex];
        }

        /// <summary>
        /// Section(すなわちHeader)内のitemsの初期化
        /// </summary>
        /// <param name="sectionIndex"></param>
        /// <returns></returns>
        public int ItemsForSection(int sectionIndex)
        {
            // Ignores sectionIndex and reports 0 for a null list and Count otherwise, matching the
            // indexes that Item accepts.
            if (Items == null)
            {
                return 0;
            }
            return Items.Count;
        }
    }
}
