/*
 * Draws a thin divider line as a box half a unit tall that fills its layout slot.
 */
using Microsoft.Maui.Graphics;

namespace ParentsApp.Controls;

public class BorderLine : BoxView
{
  public BorderLine() : base()
  {
    HeightRequest = 0.5;
    HorizontalOptions = Microsoft.Maui.Controls.LayoutOptions.Fill;
    VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.Fill;
    BackgroundColor = new Microsoft.Maui.Graphics.Color(221, 221, 221);
  }
}
