/*
 * Scales Content with a pinch between MIN_SCALE and MAX_SCALE from a top-left anchor, and moves it
 * with a pan. TranslationX and TranslationY stay between a negative limit and zero, so content
 * never shifts right or down of the view's origin. Both gestures share xOffset/yOffset, the
 * translation saved when a gesture completes. currentWidth/currentHeight hold the scaled size
 * saved after a pinch, which bounds panning. Pans are ignored while a pinch runs and for 100 ms
 * after it ends.
 */
namespace ParentsApp.Controls;

using Microsoft.Maui;

public class PinchZoomImage : ContentView
{
    public static readonly double MAX_SCALE = 5;
    public static readonly double MIN_SCALE = 1;
    double startScale = 1, currentScale = 1;
    /// <summary>
    /// Set on pinch start and during updates; a background task clears it 100 ms after the pinch
    /// completes, and OnPanUpdated returns early while it is set.
    /// </summary>
    private bool isRunningZoom = false;
    double xOffset = 0, yOffset = 0;
    double currentWidth = 0;
    double currentHeight = 0;

    public PinchZoomImage()
    {
        var pinchGesture = new PinchGestureRecognizer();
        pinchGesture.PinchUpdated += OnPinchUpdated;
        this.GestureRecognizers.Add(pinchGesture);
        var panGesture = new PanGestureRecognizer();
        panGesture.PanUpdated += OnPanUpdated;
        this.GestureRecognizers.Add(panGesture);
    }

    public virtual void OnPanUpdated(object sender, PanUpdatedEventArgs e)
    {
        if (isRunningZoom)
        {
            return;
        }
        if (currentScale < 1)
        {
            return;
        }
        // Before any pinch, the pan bound falls back to this view's own size.
        initSize();
        switch (e.StatusType)
        {
            case GestureStatus.Running:
                if (currentWidth != 0)
                {
                    // Example: Content.Width 300 and currentWidth 600 give a bound of -300, so
                    // xOffset + TotalX is clamped to -300..0. An axis whose saved size is still 0
                    // is skipped.
                    this.Content.TranslationX = Math.Max(Math.Min(0, xOffset + e.TotalX), -Math.Abs(this.Content.Width - currentWidth));
                }
                if (currentHeight != 0)
                {
                    this.Content.TranslationY = Math.Max(Math.Min(0, yOffset + e.TotalY), -Math.Abs(this.Content.Height - currentHeight));
                }
                break;

            // Saving the final translation lets the next pan or pinch start from where this one
            // left the content.
            case GestureStatus.Completed:
                xOffset = this.Content.TranslationX;
                yOffset = this.Content.TranslationY;
                break;
        }
    }

    public virtual void OnPinchUpdated(object sender, PinchGestureUpdatedEventArgs e)
    {
        initSize();
        if (e.Status == GestureStatus.Started)
        {
            isRunningZoom = true;
            // Anchor 0,0 makes scaling grow right and down from the top-left corner; the
            // translations computed during Running then offset it.
            startScale = Content.Scale;
            Content.AnchorX = 0;
            Content.AnchorY = 0;
        }
        else if (e.Status == GestureStatus.Running)
        {
            isRunningZoom = true;
            // Example: startScale 1 with e.Scale 1.2 moves currentScale from 1 to 1.2, and
            // startScale 2 with e.Scale 1.1 adds 0.2. The result is then clamped to 1..5.
            currentScale += (e.Scale - 1) * startScale;
            currentScale = Math.Max(MIN_SCALE, currentScale);
            currentScale = Math.Min(MAX_SCALE, currentScale);

            // originX and originY turn the pinch origin into a fraction of the content's size: the
            // content position plus saved offset is subtracted, and the result is divided by the
            // scale at pinch start.
            var renderedX = Content.X + xOffset;
            var deltaX = renderedX / Width;
            var deltaWidth = Width / (Content.Width * startScale);
            var originX = (e.ScaleOrigin.X - deltaX) * deltaWidth;

            var renderedY = Content.Y + yOffset;
            var deltaY = renderedY / Height;
            var deltaHeight = Height / (Content.Height * startScale);
            var originY = (e.ScaleOrigin.Y - deltaY) * deltaHeight;

            // The content shifts left and up by that point's share of the scale gained since the
            // start, and the shift is clamped. At scale 2 with width 300, the allowed range is
            // -300..0.
            var targetScale = (currentScale - startScale);
            var translationX = xOffset - (originX * Content.Width) * targetScale;
            var translationY = yOffset - (originY * Content.Height) * targetScale;
            Content.TranslationX = Math.Clamp(translationX, -1 * Content.Width * (currentScale - 1), 0);
            Content.TranslationY = Math.Clamp(translationY, -1 * Content.Height * (currentScale - 1), 0);

            Content.Scale = currentScale;
        }
        else if (e.Status == GestureStatus.Completed)
        {
            // A pan event arriving right after the pinch still sees isRunningZoom set and returns
            // early.
            _ = Task.Run(async () => {
                await Task.Delay(100);
                isRunningZoom = false;
            });
            xOffset = Content.TranslationX;
            yOffset = Content.TranslationY;
            // The scaled size becomes the pan bound: Content.Width 300 at scale 2 stores 600.
            currentWidth = Content.Width * currentScale;
            currentHeight = Content.Height * currentScale;
        }
    }

    /// <summary>
    /// Only zero values are filled, so a size saved after a pinch is kept. If Width is still 0, the
    /// value stays 0 and panning skips that axis.
    /// </summary>
    private void initSize()
    {
        if (currentWidth == 0 || currentHeight == 0)
        {
            currentWidth = Width;
            currentHeight = Height;
        }
    }
}
