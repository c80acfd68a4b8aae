/*
 * On iOS only, scrolls an assigned ScrollView so that a focused Editor sits near its top, and
 * scrolls back when focus leaves. Attaching hooks the editor's focus events. On focus, the
 * editor's offset inside the ScrollView is summed, the current ScrollY is saved, and an animated
 * scroll starts. On unfocus, the saved position is restored and then reset to zero. ScrollView
 * must be set before the editor can receive focus.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;

namespace ParentsApp.Behaviors;

public class PrintRegistEditorScrollBehavior : Behavior<Editor>
{
    #region メンバ
    public ScrollView ScrollView { get; set; }
    private static readonly double OFFSET_POS = 150;
    private Editor editor = null;
    private double oldScrollPosY = 0;
    #endregion

    #region 画面本体
    #region OVERRIDE( Behavior )
    protected override void OnAttachedTo(Editor editor)
    {
        if (IsIOS())
        {
            this.editor = editor;

            editor.Focused += EditorFocusInEventHandler;
            editor.Unfocused += EditorFocusOutEventHandler;
        }
    }
    protected override void OnDetachingFrom(Editor editor)
    {
        if (IsIOS())
        {
            editor.Focused -= EditorFocusInEventHandler;
            editor.Unfocused -= EditorFocusOutEventHandler;

            this.editor = null;
        }
    }
    #endregion

    #region プロトタイプ
    protected void EditorFocusInEventHandler(object sender, FocusEventArgs e)
    {
        //set scroll pos
        var editorPosY = localToParentPos(ScrollView, editor);
        oldScrollPosY = ScrollView.ScrollY;
        // The target leaves 150 units above the editor; for example, an editor at Y 400 scrolls to
        // 250.
        var scrollPosY = editorPosY - OFFSET_POS;
        ScrollView.ScrollToAsync(0, scrollPosY, true);
    }

    protected void EditorFocusOutEventHandler(object sender, FocusEventArgs e)
    {
        ScrollView.ScrollToAsync(0, oldScrollPosY, true);
        oldScrollPosY = 0;
    }
    protected bool IsIOS()
    {
        return DeviceInfo.Current.Platform == DevicePlatform.iOS;
    }
    protected double localToParentPos(View scrollView, View editor)
    {
        //set parent-pos is editor-pos
        var parentPos = editor.Y;

        //total editor-pos(from parent-pos to parent-of-parent-pos)
        for (VisualElement ve = (VisualElement)editor.Parent; ve != null && ve != scrollView; ve = (VisualElement)ve.Parent)
        {
            // Adds each ancestor's Y until the ScrollView itself is reached, which gives the
            // offset within its content.
            parentPos += ve.Y;
        }

        return parentPos;
    }
    #endregion
    #endregion
}
