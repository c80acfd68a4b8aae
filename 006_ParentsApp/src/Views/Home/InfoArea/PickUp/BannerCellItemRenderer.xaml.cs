namespace ParentsApp.Views.Home.InfoArea.PickUp;

/// <summary>
/// おすすめリストのバナーセル。タップでバナーのリンクを開く。
/// </summary>
public partial class BannerCellItemRenderer : VirtualViewCell
{
    public BannerCellItemRenderer()
    {
        InitializeComponent();
    }
}
