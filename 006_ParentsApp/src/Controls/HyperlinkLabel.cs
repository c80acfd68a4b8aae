/*
 * Label drawn underlined in blue whose tap opens Url with the platform launcher; Url is read at
 * tap time, so a later binding still applies.
 */
namespace ParentsApp.Controls;

public class HyperlinkLabel : Label
{
    public static readonly BindableProperty UrlProperty = BindableProperty.Create(
        nameof(Url),
        typeof(string),
        typeof(HyperlinkLabel));

    public HyperlinkLabel()
    {
        TextDecorations = TextDecorations.Underline;
        TextColor = Colors.Blue;

        GestureRecognizers.Add(new TapGestureRecognizer
        {
            Command = new Command(async () => { await Launcher.OpenAsync(Url); })
        });
    }

    public string Url
    {
        get => (string)GetValue(UrlProperty);
        set => SetValue(UrlProperty, value);
    }
}
