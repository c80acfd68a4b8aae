/*
 * Wraps VirtualListView with selection turned off and a SeparatorVisibility property defaulting to
 * None. Dispose disposes the handler when it is IDisposable and swallows any exception.
 */
namespace ParentsApp.Controls;


using ParentsApp.ViewModels.Home.InfoArea.Base;

public class InfoAreaScrollView : VirtualListView, IDisposable
{
    public SeparatorVisibility SeparatorVisibility { get; set; } = SeparatorVisibility.None;
    BaseInfoAreaViewModel currentBindingContext = null;
    public InfoAreaScrollView() : base()
    {
        SelectionMode = Microsoft.Maui.SelectionMode.None;
    }

    public void Dispose()
    {
        try
        {
            (this.Handler as IDisposable)?.Dispose();
            GC.SuppressFinalize(this);
        }
        catch { }
    }

}
