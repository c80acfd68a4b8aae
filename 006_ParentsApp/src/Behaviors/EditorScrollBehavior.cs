using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;

namespace ParentsApp.Behaviors;

/// <summary>
/// Keeps a focused entry or editor clear of the keyboard on iOS. With IsScroll, ParentContainer is a
/// ScrollView that is scrolled to the input; otherwise ParentContainer itself is raised while the
/// input has focus. Both are put back when focus is lost. Without ParentContainer nothing moves.
/// </summary>
public class EditorScrollBehavior : Behavior<InputView>
{
    #region メンバ
    /// <summary>
    /// Leaves the focused input this far below the top of the visible area, the same offset as
    /// PrintRegistEditorScrollBehavior.
    /// </summary>
    private static readonly double OFFSET_POS = 150;
    private InputView inputView = null;
    private double oldScrollPosY = 0;
    private double oldTranslationY = 0;

    /// <summary>
    /// The view that is scrolled (IsScroll) or raised.
    /// </summary>
    public View ParentContainer { get; set; }

    /// <summary>
    /// True when ParentContainer is a ScrollView to scroll.
    /// </summary>
    public bool IsScroll { get; set; }
    #endregion

    #region OVERRIDE( Behavior )
    protected override void OnAttachedTo(InputView bindable)
    {
        base.OnAttachedTo(bindable);
        if (IsIOS())
        {
            inputView = bindable;
            bindable.Focused += InputFocusInEventHandler;
            bindable.Unfocused += InputFocusOutEventHandler;
        }
    }

    protected override void OnDetachingFrom(InputView bindable)
    {
        if (IsIOS())
        {
            bindable.Focused -= InputFocusInEventHandler;
            bindable.Unfocused -= InputFocusOutEventHandler;
            inputView = null;
        }
        base.OnDetachingFrom(bindable);
    }
    #endregion

    private void InputFocusInEventHandler(object sender, FocusEventArgs e)
    {
        if (ParentContainer == null)
        {
            return;
        }

        if (IsScroll && ParentContainer is ScrollView scrollView)
        {
            oldScrollPosY = scrollView.ScrollY;
            scrollView.ScrollToAsync(0, Math.Max(0, LocalToParentPos(scrollView, inputView) - OFFSET_POS), true);
        }
        else
        {
            oldTranslationY = ParentContainer.TranslationY;
            ParentContainer.TranslationY = oldTranslationY - OFFSET_POS;
        }
    }

    private void InputFocusOutEventHandler(object sender, FocusEventArgs e)
    {
        if (ParentContainer == null)
        {
            return;
        }

        if (IsScroll && ParentContainer is ScrollView scrollView)
        {
            scrollView.ScrollToAsync(0, oldScrollPosY, true);
            oldScrollPosY = 0;
        }
        else
        {
            ParentContainer.TranslationY = oldTranslationY;
        }
    }

    private static bool IsIOS()
    {
        return DeviceInfo.Current.Platform == DevicePlatform.iOS;
    }

    /// <summary>
    /// Adds the Y of the input and of each ancestor up to, but not including, the container.
    /// </summary>
    private static double LocalToParentPos(View container, View input)
    {
        var parentPos = input.Y;
        for (var element = input.Parent as VisualElement; element != null && element != container; element = element.Parent as VisualElement)
        {
            parentPos += element.Y;
        }

        return parentPos;
    }
}
