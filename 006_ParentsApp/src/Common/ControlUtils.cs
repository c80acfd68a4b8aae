/*
 * Small view helpers: dropping focus from an input, converting a view's local Y into a
 * window-level Y by walking up its parents, and reapplying a shadow to a switch on non-iOS
 * platforms.
 */
using ParentsApp.Helpers;

namespace ParentsApp.Common
{
    public static class ControlUtils
    {
        /// <summary>
        /// SharedTransitionの画面遷移で2つ3つ後ろの画面で連打遷移ったに表示が残ってしまうのを修正するためのメソッド
        /// </summary>
        public static void LooseFocusFromInputView(InputView inputView)
        {
            if (inputView != null && inputView.IsFocused)
            {
                // Disabling and then re-enabling the view makes it lose focus while leaving it
                // usable.
                inputView.IsEnabled = false;
                inputView.IsEnabled = true;
            }
        }

        public static double GetScreenCoordYForIOS(this VisualElement view)
        {
            return 0;
        }

        public static double LocalYToGlobalY(View editor)
        {
            double y = editor.Y;
            var parent = (VisualElement)editor.Parent;
            while (parent != null)
            {
                // Each ancestor's Y and TranslationY add up, and each ScrollView passed subtracts
                // its ScrollY, so content scrolled by 100 moves the result up by 100.
                y += parent.Y;
                if (parent.TranslationY != 0)
                {
                    y += parent.TranslationY;
                }
                if (parent.Parent is VisualElement visualElement)
                {
                    parent = visualElement;
                    if (visualElement is ScrollView scroll)
                    {
                        y -= scroll.ScrollY;
                    }
                }
                else if (parent.Parent is Window)
                {
                    parent = null;
                }
                else
                {
                    parent = null;
                }
            }
            return y;
        }

        public static void RedrawSwitchShadow(Switch switchObj)
        {
            if (DeviceUtils.IsIOS() || switchObj == null)
            {
                return;
            }

            // The shadow is cleared and a fresh black one assigned, offset half a unit down with
            // radius 5 and half opacity.
            switchObj.Shadow = null;
            var shadow = new Shadow();
            shadow.Brush = new Color(0, 0, 0);
            shadow.Offset = new Point(0, 0.5);
            shadow.Radius = 5f;
            shadow.Opacity = 0.5f;
            switchObj.Shadow = shadow;
        }
    }
}
