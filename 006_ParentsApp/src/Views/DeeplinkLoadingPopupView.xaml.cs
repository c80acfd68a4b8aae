using Mopups.Pages;

namespace ParentsApp.Views;

/// <summary>
/// ディープリンクで画面を切り替えている間、その上に出すローディング表示
/// </summary>
public partial class DeeplinkLoadingPopupView : PopupPage
{
    public DeeplinkLoadingPopupView()
    {
        InitializeComponent();
    }
}
