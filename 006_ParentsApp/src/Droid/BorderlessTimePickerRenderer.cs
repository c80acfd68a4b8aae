using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Microsoft.Maui.Controls.Compatibility.Platform.Android;
using Microsoft.Maui.Graphics;
using ParentsApp.Controls;
using Android.Graphics;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Platform;
using Microsoft.Maui.Controls.Platform;
using Microsoft.Maui.Controls.Handlers.Compatibility;

[assembly: ExportRenderer(typeof(BorderlessTimePicker), typeof(BorderlessTimePickerRenderer))]
namespace ParentsApp.Droid
{
    public class BorderlessTimePickerRenderer : TimePickerRenderer
    {
       public BorderlessTimePickerRenderer(Context context) : base(context)
       {
       }

       protected override void OnElementChanged(ElementChangedEventArgs<Microsoft.Maui.Controls.TimePicker> e)
       {
           base.OnElementChanged(e);
           if (e.NewElement is BorderlessTimePicker view)
           {
               view.SetTextColor = setTextColor;
           }
           if (Control != null)
           {
               Control.Background = null;
               Control.SetBackgroundColor(Android.Graphics.Color.Transparent);
               Control.SetTextColor(Android.Graphics.Color.Black);
           }
       }

        protected override void Dispose(bool disposing)
        {
            if (Element is BorderlessTimePicker view)
            {
                if (view.SetTextColor != null)
                {
                    view.SetTextColor = null;
                }
            }
            base.Dispose(disposing);
        }

        protected void setTextColor(Microsoft.Maui.Graphics.Color color)
        {
            Control.SetTextColor(color.ToAndroid());
        }
    }
}
