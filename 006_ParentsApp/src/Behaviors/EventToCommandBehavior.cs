using System.Globalization;
using System.Reflection;
using System.Windows.Input;
using ParentsApp.Behaviors.Base;

namespace ParentsApp.Behaviors;

/// <summary>
/// Runs Command when the attached view raises the event named by EventName. The parameter is
/// CommandParameter when set; otherwise the event args, passed through EventArgsConverter when one
/// is given. EventName must be set before the behavior is attached.
/// </summary>
public class EventToCommandBehavior : BindableBehavior<View>
{
    public static readonly BindableProperty EventNameProperty =
        BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior));

    public static readonly BindableProperty CommandProperty =
        BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));

    public static readonly BindableProperty CommandParameterProperty =
        BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(EventToCommandBehavior));

    public static readonly BindableProperty EventArgsConverterProperty =
        BindableProperty.Create(nameof(EventArgsConverter), typeof(IValueConverter), typeof(EventToCommandBehavior));

    private EventInfo eventInfo;
    private Delegate eventHandler;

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

        eventInfo = visualElement.GetType().GetRuntimeEvent(EventName)
            ?? throw new ArgumentException($"EventToCommandBehavior: the event '{EventName}' was not found on {visualElement.GetType().Name}.");

        var method = typeof(EventToCommandBehavior).GetTypeInfo().GetDeclaredMethod(nameof(OnEventRaised));
        eventHandler = method.CreateDelegate(eventInfo.EventHandlerType, this);
        eventInfo.AddEventHandler(visualElement, eventHandler);
    }

    protected override void OnDetachingFrom(View view)
    {
        if (eventInfo != null && eventHandler != null)
        {
            eventInfo.RemoveEventHandler(view, eventHandler);
        }

        eventInfo = null;
        eventHandler = null;
        base.OnDetachingFrom(view);
    }

    private void OnEventRaised(object sender, EventArgs eventArgs)
    {
        var command = Command;
        if (command == null)
        {
            return;
        }

        var parameter = CommandParameter;
        if (parameter == null && EventArgsConverter != null)
        {
            parameter = EventArgsConverter.Convert(eventArgs, typeof(object), null, CultureInfo.CurrentUICulture);
        }

        if (command.CanExecute(parameter))
        {
            command.Execute(parameter);
        }
    }
}
