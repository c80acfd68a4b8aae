/*
 * Code-behind for the maintenance page, which only loads its XAML layout.
 */
using ParentsApp.ViewModels.Base;

namespace ParentsApp.Views;

/// <summary>
/// メンテナンス画面
/// </summary>
public partial class MaintenanceView : ContentPage
{
	public MaintenanceView()
    {
        InitializeComponent();
    }
}
