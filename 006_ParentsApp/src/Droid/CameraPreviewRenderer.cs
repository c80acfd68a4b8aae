/*
 * Hosts a camera fragment inside an Android FrameLayout for a CameraPreview element and ties the
 * fragment's life to that element. initCamera subscribes to the element's property changes, then
 * swaps a new CameraFragment into this view's own Id through the fragment manager, deferring the
 * swap until resume when the main activity is pausing. Width and Height changes with both sizes
 * positive make the fragment retrieve its camera device again. disposeCamera undoes this in
 * reverse: it unsubscribes, removes and disposes the fragment, raises ElementChanged with the
 * element as old value, then disposes the view.
 */
namespace ParentsApp.Droid
{
    using global::Android.Content;
    using global::Android.Runtime;
    using global::Android.Views;
    using global::Android.Widget;
    using global::AndroidX.Fragment.App;
    using Microsoft.Maui.Controls;
    using Microsoft.Maui.Controls.Compatibility;
    using Microsoft.Maui.Controls.Platform;
    using System;
    using System.ComponentModel;
    using ParentsApp.Views.CustomCamera;

    /// <summary>
    /// Camera preview renderer
    /// </summary>
    public class CameraPreviewRenderer : FrameLayout
    {
        /// <summary>
        /// Gets or Sets element.
        /// </summary>
        public CameraPreview Element { get; set; }

        /// <summary>
        /// <see cref="ElementChanged"/> event handler
        /// </summary>
        public event EventHandler<VisualElementChangedEventArgs> ElementChanged;

        /// <summary>
        /// <see cref="ElementPropertyChanged"/> event handler
        /// </summary>
        public event EventHandler<PropertyChangedEventArgs> ElementPropertyChanged;

        private int? defaultLabelFor;
        private bool isDisposed;
        private FragmentManager fragmentManager;
        private CameraFragment cameraFragment;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="context">Context</param>
        public CameraPreviewRenderer(Context context)
            : base(context)
        {
        }

        /// <summary>
        /// Resolved from the view's context on first use and cached in fragmentManager for every
        /// later transaction.
        /// </summary>
        private FragmentManager FragmentManager => fragmentManager ?? (fragmentManager = Microsoft.Maui.Platform.ContextExtensions.GetFragmentManager(Context));

        public void initCamera(CameraPreview cameraPreview)
        {
            // The transaction below uses Id as its container, so the view needs an id before
            // Replace runs.
            this.EnsureId();
            cameraPreview.PropertyChanged += OnElementPropertyChanged;
            ElevationHelper.SetElevation(this, cameraPreview);
            var newFragment = new CameraFragment
            {
                Element = cameraPreview
            };
            // The transaction and the ElementChanged event run together, so listeners hear of the
            // new element only once the fragment has been placed under the "camera" tag.
            var initFragment = new Action(() =>
            {
                FragmentManager.BeginTransaction()
                    .Replace(Id, cameraFragment = newFragment, "camera")
                    .Commit();

                ElementChanged?.Invoke(
                        this,
                        new VisualElementChangedEventArgs(null, cameraPreview));
            });
            var activity = MainActivity.context;
            // When the main activity is pausing, the work goes to its resume queue and runs later
            // instead of now.
            if (activity.IsPausing)
            {
                activity.AddResumeActionQueue(initFragment);
                return;
            }
            initFragment();
        }

        /// <summary>
        /// Unhooks the handler, removes and disposes the fragment, then disposes this view.
        /// </summary>
        public void disposeCamera(CameraPreview cameraPreview)
        {
            cameraPreview.PropertyChanged -= OnElementPropertyChanged;
            // The field is cleared first so that the final Dispose call finds no fragment and does
            // not dispose it a second time.
            CameraFragment removeCameraFragment = cameraFragment;
            cameraFragment = null;
            // The fragment is disposed only after the remove is queued, as a disposed one would
            // reach the transaction as null.
            FragmentManager.BeginTransaction()
                .Remove(removeCameraFragment)
                .Commit();
            removeCameraFragment.Dispose();
            ElementChanged?.Invoke(
                        this,
                        new VisualElementChangedEventArgs(cameraPreview, null));
            // After this, isDisposed makes any further Dispose call return at once.
            Dispose(true);
        }

        public async void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ElementPropertyChanged?.Invoke(this, e);

            switch (e.PropertyName)
            {
                case "Width":
                case "Height":
                    var elementWidth = this.Element.Width;
                    var elementHeight = this.Element.Height;

                    // A zero size means layout is not done yet, so a change to Width 0 with Height
                    // 300 is skipped; the camera is retrieved only once both are positive, read
                    // from Element rather than from sender.
                    if (0 < elementWidth && 0 < elementHeight)
                    {
                        await cameraFragment.RetrieveCameraDevice(false);
                    }
                    break;
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing">Boolean</param>
        protected override void Dispose(bool disposing)
        {
            // The guard stops a second pass from disposing the fragment and detaching handlers
            // again.
            if (isDisposed)
            {
                return;
            }
            cameraFragment?.Dispose();
            isDisposed = true;

            // The listener and handler cleanup runs only when disposing is true; the fragment
            // above is disposed either way.
            if (disposing)
            {
                SetOnClickListener(null);
                SetOnTouchListener(null);

                if (Element != null)
                {
                    Element.PropertyChanged -= OnElementPropertyChanged;
                    // The renderer mapping is cleared only if it still points at this view, so a
                    // newer renderer for the same element keeps its entry.
                    if (Microsoft.Maui.Controls.Compatibility.Platform.Android.Platform.GetRenderer(Element) == this)
                    {
                        Microsoft.Maui.Controls.Compatibility.Platform.Android.Platform.SetRenderer(Element, null);
                    }
                }
            }

            base.Dispose(disposing);
        }
    }
}
