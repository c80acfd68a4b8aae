/*
 * Turns taps on an Android text view into link or plain-text events for a PartialLinkEventLabel.
 * At creation the handler joins the label's span texts, finds LinkText in them, and gives that
 * character range to a touch listener. On each press, the listener maps the touch point to a
 * character offset and calls one of the label's two click methods.
 */
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Microsoft.Maui.Handlers;
using Layout = Android.Text.Layout;
using View = Android.Views.View;

namespace ParentsApp.Platforms.Droid.Handlers;

/// <summary>
/// PartialLinkEventLabelラベルのハンドラー
/// </summary>
public class PartialLinkEventLabelHandler : LabelHandler
{
    /// <summary>
    /// リンク中のクリックリスナー
    /// </summary>
    internal class TextViewClickListener : Java.Lang.Object, View.IOnTouchListener
    {
        /// <summary>
        /// PartialLinkEventLabel
        /// </summary>
        private readonly ParentsApp.Controls.PartialLinkEventLabel linkLabel;

        /// <summary>
        /// start
        /// </summary>
        private readonly int start;

        /// <summary>
        /// end
        /// </summary>
        private readonly int end;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="linkLabel">文字のコントロール</param>
        /// <param name="start">リンクのテキスト開始点</param>
        /// <param name="end">リンクのテキストの終了点</param>
        public TextViewClickListener(ParentsApp.Controls.PartialLinkEventLabel linkLabel,  int start, int end)
        {
            this.linkLabel = linkLabel;
            this.start = start;
            this.end = end;
        }

        /// <summary>
        /// タップ時の挙動
        /// </summary>
        /// <param name="v">Textのコントロール</param>
        /// <param name="ev">MotionEvent</param>
        /// <returns>発火するかどうか</returns>
        public bool OnTouch(View? v, MotionEvent? ev)
        {
            // Only the press is handled. Move and up events of the same gesture do nothing, so one
            // tap raises at most one event.
            if (ev.Action == MotionEventActions.Down)
            {
                var textview = (TextView)v;
                Layout layout = textview.Layout;

                int x = (int)ev.GetX();
                int y = (int)ev.GetY();

                // Layout is null until the text view has been laid out; such a touch is consumed
                // without raising anything.
                if (layout != null)
                {
                    int line = layout.GetLineForVertical(y);
                    int offset = layout.GetOffsetForHorizontal(line, x);
                    // Both bounds are inclusive: for the text "abcLINKdef" with link "LINK", start
                    // is 3 and end is 7, so offsets 3 through 7 count as the link.
                    if (start <= offset && end >= offset)
                    {
                        linkLabel.SendLinkTextClicked();
                    }
                    else
                    {
                        linkLabel.SendNormalTextClicked();
                    }
                }
            }
            // Returning true consumes every touch event, so the text view's own touch handling
            // does not run.
            return true;
        }
    }

    /// <inheritdoc />
    protected override AppCompatTextView CreatePlatformView()
    {
        // 表示したい文字列とリンクのテキストの開始点と終了点を取得
        var platformView = new AppCompatTextView(Context);
        var partialLinkEventLabel = VirtualView as ParentsApp.Controls.PartialLinkEventLabel;
        var linkText = partialLinkEventLabel.LinkText;
        var formatText = partialLinkEventLabel.FormattedText;
        var str = new System.Text.StringBuilder();
        foreach (Microsoft.Maui.Controls.Span span in formatText.Spans)
        {
            str.Append(span.Text);
        }
        // The range is computed once, at creation, from the first match in the joined span text.
        // If LinkText is absent, IndexOf gives -1 and the range becomes -1 to length-1.
        var start = str.ToString().IndexOf(linkText);
        var end = start + linkText.Length;

        // タップ時のリンクのテキストがあるか確認する処理を追加
        var handlerListener = new TextViewClickListener(partialLinkEventLabel, start, end);
        platformView.SetOnTouchListener(handlerListener);
        return platformView;
    }
}
