/*
 * A RecyclerView view holder whose item view is a FrameLayout that hosts one MAUI view as a native
 * Android view. When a holder is rebound, SwapView either builds and attaches a new native view,
 * or keeps the current native view and retargets its existing handler to the new MAUI view.
 */
using System;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Microsoft.Maui;
using Microsoft.Maui.Platform;

namespace Microsoft.Maui
{
    internal class RvItemHolder : RecyclerView.ViewHolder
    {
        public RvViewContainer ViewContainer { get; private set; }
        public PositionInfo PositionInfo { get; set; }

        public RvItemHolder(IMauiContext mauiContext) : base(new RvViewContainer(mauiContext))
        {
            // ItemView is the container passed to the base constructor, so this cast returns that
            // same instance.
            ViewContainer = ItemView as RvViewContainer;
        }

        public void SwapView(IView view)
        {
            ViewContainer.SwapView(view);
        }

        public bool HasView => ViewContainer.VirtualView != null;
    }

    internal sealed class RvViewContainer : Android.Widget.FrameLayout
    {
        public readonly IMauiContext MauiContext;

        public RvViewContainer(IMauiContext context) : base(context.Context ?? throw new ArgumentNullException("Context"))
        {
            MauiContext = context;
            // A generated id gives each container its own view id.
            Id = View.GenerateViewId();
        }

        public IView VirtualView { get; private set; }
        public Android.Views.View NativeView { get; private set; }

        public void SwapView(IView newView)
        {
            // The first bind, or a current view whose handler or native view is gone, takes the
            // rebuild path: remove the old native view, convert the new one and add it.
            if (VirtualView == null || VirtualView.Handler == null || NativeView == null)
            {
                if (NativeView != null)
                    RemoveView(NativeView);
                NativeView = newView.ToPlatform(MauiContext);
                VirtualView = newView;
                AddView(NativeView);
                return;
            }

            // Otherwise the handler moves to newView, so the same native view stays attached and
            // the handler updates it from newView.
            var handler = VirtualView.Handler;
            newView.Handler = handler;
            handler.SetVirtualView(newView);

            VirtualView = newView;
        }
    }
}
