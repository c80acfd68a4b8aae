/*
 * Routing effect resolved to the platform effect registered under that name.
 */
using Microsoft.Maui.Controls;

namespace ParentsApp.Effects
{
    public class EntryLineColorEffect : RoutingEffect
    {
        public EntryLineColorEffect()
            : base("ParentsApp.EntryLineColorEffect")
        {
        }
    }
}
