using Xamarin.Forms;

namespace ParentsApp.Custom
{
    /// <summary>
    /// The entry the school pages use for every text field; drawn as a plain Entry.
    /// </summary>
    public class CustomEntry : Entry
    {
    }
}
