using System;
using Android.Webkit;
using Java.Interop;
using Java.Lang;
using ParentsApp.Controls;

namespace ParentsApp.Droid
{
    public class JSBridge : Java.Lang.Object
    {
        readonly WeakReference<HybridWebViewRenderer> hybridWebViewRenderer;

        public JSBridge(HybridWebViewRenderer hybridRenderer)
        {
           hybridWebViewRenderer = new WeakReference<HybridWebViewRenderer>(hybridRenderer);
        }

        [JavascriptInterface]
        [Export("invokeAction")]
        public void InvokeAction(string data)
        {
           if (hybridWebViewRenderer != null && hybridWebViewRenderer.TryGetTarget(out var hybridRenderer))
           {
               ((HybridWebView)hybridRenderer.Element).InvokeAction(data);
           }
        }
    }
}
