namespace ParentsApp.Views.Home.InfoArea.Community;

/// <summary>
/// 掲示板の読み込みに失敗した時のセル。更新ボタンは Responder の ReloadCommand を実行する。
/// </summary>
public partial class ErrorCellItemRenderer : VirtualViewCell
{
    public ErrorCellItemRenderer()
    {
        InitializeComponent();
    }
}
