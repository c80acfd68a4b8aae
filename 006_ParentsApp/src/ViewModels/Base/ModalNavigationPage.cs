namespace ParentsApp.ViewModels.Base;

/// <summary>
/// A navigation page shown as a modal; pages pushed inside it form the modal's own back stack.
/// </summary>
public class ModalNavigationPage : NavigationPage
{
    public ModalNavigationPage(Page root) : base(root)
    {
    }
}
