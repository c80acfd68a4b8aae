using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Microsoft.Maui.Handlers;
using ParentsApp.Controls;
using ParentsApp.Platforms.Droid.Controls;

namespace ParentsApp.Platforms.Droid.Handlers
{
    /// <summary>
    /// This class is intended to fix the wrong line height
    /// being displayed in the multi-line label
    /// </summary>
    public class MultiLineLabelHandler : LabelHandler
    {
        protected override AndroidX.AppCompat.Widget.AppCompatTextView CreatePlatformView()
        {
            var platformView = new MauiMultiLineTextView(Context);
            // The line cap and end ellipsis are set only when MaxLines is greater than 1; a
            // single-line or unset label keeps the default behaviour.
            if (VirtualView is MultiLineLabel multiLineVirtualView && multiLineVirtualView.MaxLines > 1)
            {
                platformView.SetMaxLines(multiLineVirtualView.MaxLines);
                platformView.Ellipsize = TextUtils.TruncateAt.End;
            }

            return platformView;
        }
    }
}
