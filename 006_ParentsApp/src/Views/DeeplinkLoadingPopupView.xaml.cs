using Mopups.Pages;

namespace ParentsApp.Views;

/// <summary>
/// ディープリンクで画面を切り替える間、読み込み中を表示するポップアップ
/// </summary>
public partial class DeeplinkLoadingPopupView : PopupPage
{
    public DeeplinkLoadingPopupView()
    {
        InitializeComponent();
    }
}
