namespace ParentsApp.Converters;

/// <summary>
/// The name App.xaml and the views use for BoolInversionConverter: true becomes false and any
/// other value true, both ways.
/// </summary>
public class InverseBoolConverter : BoolInversionConverter
{
}
