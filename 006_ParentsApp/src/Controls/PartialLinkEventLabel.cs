/*
 * Label carrying a LinkText string and two commands, one for the link part and one for the rest of
 * the text. No taps are detected here. Outside code calls SendLinkTextClicked or
 * SendNormalTextClicked, and each runs its command with a new bare object as parameter. When that
 * command is null, nothing happens.
 */
using System.Windows.Input;

namespace ParentsApp.Controls;

public class PartialLinkEventLabel : Label
{
    public static readonly BindableProperty LinkTextProperty = BindableProperty.Create(
        nameof(LinkText),
        typeof(string),
        typeof(PartialLinkEventLabel),
        string.Empty);

    public static readonly BindableProperty LinkTextTapCommandProperty = BindableProperty.Create(
        nameof(LinkTextTapCommand),
        typeof(ICommand),
        typeof(PartialLinkEventLabel));

    public static readonly BindableProperty NormalTextTapCommandProperty = BindableProperty.Create(
        nameof(NormalTextTapCommand),
        typeof(ICommand),
        typeof(PartialLinkEventLabel));

    public string LinkText
    {
        get => (string)GetValue(LinkTextProperty);
        set => SetValue(LinkTextProperty, value);
    }

    public ICommand LinkTextTapCommand
    {
        get => (ICommand)GetValue(LinkTextTapCommandProperty);
        set => SetValue(LinkTextTapCommandProperty, value);
    }

    public ICommand NormalTextTapCommand
    {
        get => (ICommand)GetValue(NormalTextTapCommandProperty);
        set => SetValue(NormalTextTapCommandProperty, value);
    }

    public void SendLinkTextClicked()
    {
        LinkTextTapCommand?.Execute(new object());
    }

    public void SendNormalTextClicked()
    {
        NormalTextTapCommand?.Execute(new object());
    }
}
