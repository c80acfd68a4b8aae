using Android.Content;
using Android.Graphics;
using Microsoft.Maui.Handlers;
using ParentsApp.Platforms.Droid.Controls;

namespace ParentsApp.Platforms.Droid.Handlers
{
    /// <summary>
    /// This class is intended to center the alignment of an android label.
    /// </summary>
    public class CenterAlignmentLabelHandler : LabelHandler
    {
        protected override AndroidX.AppCompat.Widget.AppCompatTextView CreatePlatformView()
        {
            // Context is asserted non-null; the label is created only when the handler has a
            // context.
            var platformLabel = new MauiCenterAlignmentLabel(Context!);
            return platformLabel;
        }
    }
}
