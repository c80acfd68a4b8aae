/*
 * Builds the pick-up title cell from its markup and, on iOS only, fixes its grid height to a
 * shared size constant.
 */
using Microsoft.Maui.Controls;
using ParentsApp.Common;

namespace ParentsApp.Views.Home.InfoArea.PickUp
{
    /// <summary>
    /// タイトルビュー
    /// </summary>
    public partial class TitleCellItemRenderer : VirtualViewCell
    {
        public TitleCellItemRenderer()
        {
            InitializeComponent();

            if (DeviceUtils.IsIOS()) grid.HeightRequest = IOSInfoAreaSizeConst.PICKUP_TITLE_CELL_H;
        }
    }
}
