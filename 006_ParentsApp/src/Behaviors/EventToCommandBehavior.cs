using System.Reflection;
using System.Windows.Input;
using ParentsApp.Behaviors.Base;

namespace ParentsApp.Behaviors;

/// <summary>
/// Runs Command when the attached view raises the event named EventName. The command gets
/// CommandParameter when one is set, else the event args passed through EventArgsConverter, else
/// the event args themselves; it runs only when it can execute.
/// </summary>
public class EventToCommandBehavior : BindableBehavior<View>
{
    public static readonly BindableProperty EventNameProperty =
        BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior), null, propertyChanged: OnEventNameChanged);

    public static readonly BindableProperty CommandProperty =
        BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));

    public static readonly BindableProperty CommandParameterProperty =
        BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(EventToCommandBehavior));

    public static readonly BindableProperty EventArgsConverterProperty =
        BindableProperty.Create(nameof(EventArgsConverter), typeof(IValueConverter), typeof(EventToCommandBehavior));

    private Delegate eventHandler;
    private EventInfo eventInfo;

    public string EventName
    {
        get => (string)GetValue(EventNameProperty);
        set => SetValue(EventNameProperty, value);
    }

    public ICommand Command
    {
        get => (ICommand)GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }

    public object CommandParameter
    {
        get => GetValue(CommandParameterProperty);
        set => SetValue(CommandParameterProperty, value);
    }

    public IValueConverter EventArgsConverter
    {
        get => (IValueConverter)GetValue(EventArgsConverterProperty);
        set => SetValue(EventArgsConverterProperty, value);
    }

    protected override void OnAttachedTo(View visualElement)
    {
        base.OnAttachedTo(visualElement);
        RegisterEvent(EventName);
    }

    protected override void OnDetachingFrom(View view)
    {
        DeregisterEvent();
        base.OnDetachingFrom(view);
    }

    private static void OnEventNameChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var behavior = (EventToCommandBehavior)bindable;
        if (behavior.AssociatedObject == null)
        {
            return;
        }

        behavior.DeregisterEvent();
        behavior.RegisterEvent((string)newValue);
    }

    private void RegisterEvent(string name)
    {
        if (string.IsNullOrEmpty(name) || AssociatedObject == null)
        {
            return;
        }

        eventInfo = AssociatedObject.GetType().GetRuntimeEvent(name)
            ?? throw new ArgumentException($"EventToCommandBehavior: Can't register the '{name}' event.");
        var methodInfo = typeof(EventToCommandBehavior).GetTypeInfo().GetDeclaredMethod(nameof(OnEvent));
        eventHandler = methodInfo.CreateDelegate(eventInfo.EventHandlerType, this);
        eventInfo.AddEventHandler(AssociatedObject, eventHandler);
    }

    private void DeregisterEvent()
    {
        if (eventInfo != null && eventHandler != null && AssociatedObject != null)
        {
            eventInfo.RemoveEventHandler(AssociatedObject, eventHandler);
        }

        eventInfo = null;
        eventHandler = null;
    }

    private void OnEvent(object sender, object eventArgs)
    {
        if (Command == null)
        {
            return;
        }

        object resolvedParameter;
        if (CommandParameter != null)
        {
            resolvedParameter = CommandParameter;
        }
        else if (EventArgsConverter != null)
        {
            resolvedParameter = EventArgsConverter.Convert(eventArgs, typeof(object), null, null);
        }
        else
        {
            resolvedParameter = eventArgs;
        }

        if (Command.CanExecute(resolvedParameter))
        {
            Command.Execute(resolvedParameter);
        }
    }
}
