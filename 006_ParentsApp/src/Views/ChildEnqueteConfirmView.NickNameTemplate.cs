/*
 * Builds the child nickname section of the confirm page in code. The section has headings for the
 * age group and the display name, a bordered entry bound two-way to InputNickName, an error label,
 * and a one-unit divider. The border's stroke and the error text both follow ValidateNickName,
 * taken from whatever binding context the layout inherits. Resources come from the page first and
 * then the application, and a missing key throws.
 */
using System.Collections.Generic;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using ParentsApp.Controls;
using ParentsApp.Views.Base;

namespace ParentsApp.Views;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ChildEnqueteConfirmView : ContentPage
{
    /// <summary>
    /// Each call builds a new layout tree. Its source-less bindings resolve only after the layout
    /// is placed where it inherits the page's BindingContext.
    /// </summary>
    private View LoadChildNickNameTemplate()
    {
        var layout = new VerticalStackLayout
        {
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = LayoutOptions.Start,
            Spacing = 0d,
        };

        var editFrame = new Border();
        // The name scope attached to the layout registers the border as "EditFrame", so lookups by
        // that name work within this layout rather than the page.
        var nameScope = new NameScope();
        NameScope.SetNameScope(layout, nameScope);
        ((INameScope)nameScope).RegisterName("EditFrame", editFrame);
        // StyleId is filled only when empty, so an existing id is kept.
        if (editFrame.StyleId == null)
        {
            editFrame.StyleId = "EditFrame";
        }

        layout.Children.Add(new Label
        {
            Margin = new Thickness(0d, 18d, 0d, 0d),
            VerticalOptions = LayoutOptions.Start,
            HorizontalOptions = LayoutOptions.Start,
            HorizontalTextAlignment = TextAlignment.Start,
            Text = "お子さまの年齢層・学年",
            FontAttributes = FontAttributes.Bold,
            FontSize = 16d,
            TextColor = (Color)this.FindStaticResource("SubTitleTextColor"),
        });

        // The age group value is a fixed string, not bound to any data.
        layout.Children.Add(new Label
        {
            Margin = new Thickness(0d, 8d, 0d, 0d),
            VerticalOptions = LayoutOptions.Start,
            HorizontalOptions = LayoutOptions.Start,
            HorizontalTextAlignment = TextAlignment.Start,
            Text = "乳幼児",
            FontAttributes = FontAttributes.None,
            FontSize = 14d,
            TextColor = (Color)this.FindStaticResource("SubTitleTextColor"),
        });

        layout.Children.Add(new Label
        {
            Margin = new Thickness(0d, 18d, 0d, 0d),
            VerticalOptions = LayoutOptions.Start,
            HorizontalOptions = LayoutOptions.Start,
            HorizontalTextAlignment = TextAlignment.Start,
            Text = "お子さまの表示名",
            FontAttributes = FontAttributes.Bold,
            FontSize = 16d,
            TextColor = (Color)this.FindStaticResource("SubTitleTextColor"),
        });

        var editGrid = new Grid
        {
            AutomationId = "EditGrid",
            Margin = new Thickness(0d, 8d, 0d, 0d),
            RowSpacing = 2d,
        };
        // Row 0 (44 high) holds the entry border and row 1 (18 high) holds the error text. With
        // RowSpacing 2, the grid is 44 + 2 + 18 = 64 high.
        editGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(44d) });
        editGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(18d) });

        Grid.SetRow(editFrame, 0);
        // The stroke colour is produced by EntryBorderColorConverter from
        // ValidateNickName.IsValid, so it changes whenever validity changes.
        editFrame.SetBinding(
            Border.StrokeProperty,
            new Binding("ValidateNickName.IsValid", converter: (IValueConverter)this.FindStaticResource("EntryBorderColorConverter")));
        editFrame.Style = (Style)this.FindStaticResource("CustomEntryBorderStyle");

        // MaxLength limits input to six characters, and disabling font auto-scaling keeps the text
        // at 14 regardless of system font settings.
        var nickNameEntry = new BorderlessCustomEntry
        {
            AutomationId = "AddChild_DisplayNameInput",
            Keyboard = Keyboard.Text,
            MaxLength = 6,
            FontAutoScalingEnabled = false,
            FontSize = 14d,
            Margin = new Thickness(7d, 0d, 0d, 0d),
        };
        // TwoWay mode writes each edit back to InputNickName on the binding context.
        nickNameEntry.SetBinding(Entry.TextProperty, new Binding("InputNickName", BindingMode.TwoWay));
        nickNameEntry.Style = (Style)this.FindStaticResource("CustomEntryStyle");
        editFrame.Content = nickNameEntry;
        editGrid.Children.Add(editFrame);

        var errorLabel = new Label
        {
            VerticalOptions = LayoutOptions.Center,
        };
        Grid.SetRow(errorLabel, 1);
        // The label text is whatever FirstValidationErrorConverter makes of the
        // ValidateNickName.Errors value.
        errorLabel.SetBinding(
            Label.TextProperty,
            new Binding("ValidateNickName.Errors", converter: (IValueConverter)this.FindStaticResource("FirstValidationErrorConverter")));
        errorLabel.Style = (Style)this.FindStaticResource("ErrorLabeStyle");
        editGrid.Children.Add(errorLabel);

        layout.Children.Add(editGrid);

        layout.Children.Add(new BoxView
        {
            Margin = new Thickness(0d, 0d, 0d, 0d),
            HeightRequest = 1d,
            HorizontalOptions = LayoutOptions.Fill,
            Color = (Color)this.FindStaticResource("InactiveLinkColor"),
        });

        return layout;
    }

    /// <summary>
    /// Page resources are checked first, so a page key hides an application key of the same name.
    /// The callers cast the result, so a value of the wrong type fails there.
    /// </summary>
    private object FindStaticResource(string key)
    {
        if (this.Resources.TryGetValue(key, out var value))
        {
            return value;
        }

        // When Application.Current is null, the application lookup is skipped and the method
        // throws.
        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
        {
            return value;
        }

        throw new KeyNotFoundException($"StaticResource not found for key {key}");
    }
}
