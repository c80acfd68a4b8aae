using Xamarin.Forms;

namespace ParentsApp.Custom
{
    /// <summary>
    /// The picker the school pages use for dates and lists; drawn as a plain Picker.
    /// </summary>
    public class BorderlessPicker : Picker
    {
    }
}
