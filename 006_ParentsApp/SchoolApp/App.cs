using Xamarin.Forms;

namespace ParentsApp
{
    /// <summary>
    /// The school app's application object. Nothing in the MAUI app starts it; the pages reach it
    /// only for the chat hub connection.
    /// </summary>
    public class App : Application
    {
        public static HubConnectionManager hubConnectionManager = new HubConnectionManager();
    }
}
