/*
 * Lets a behavior bind against the data of the element it is attached to. Attaching stores the
 * element and subscribes to its BindingContextChanged, and each later change copies the element's
 * context onto the behavior.
 */
using Microsoft.Maui.Controls;

namespace ParentsApp.Behaviors.Base;

public class BindableBehavior<T> : Behavior<T> where T : BindableObject
{
    public T AssociatedObject { get; private set; }

    protected override void OnAttachedTo(T visualElement)
    {
        base.OnAttachedTo(visualElement);

        AssociatedObject = visualElement;

        // A null context is not copied on attach, but a later change event copies the element's
        // context even when it is null.
        if (visualElement.BindingContext != null)
        {
            BindingContext = visualElement.BindingContext;
        }

        visualElement.BindingContextChanged += OnBindingContextChanged;
    }

    protected override void OnDetachingFrom(T view)
    {
        view.BindingContextChanged -= OnBindingContextChanged;
    }

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        BindingContext = AssociatedObject.BindingContext;
    }

    private void OnBindingContextChanged(object sender, EventArgs e)
    {
        OnBindingContextChanged();
    }
}
