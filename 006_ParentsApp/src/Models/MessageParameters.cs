/*
 * A named placeholder whose Code wraps Name in braces after a leading space, so Name "X" gives "
 * {X}".
 */
namespace ParentsApp.Models
{
    public class MessageParameters
	{
        public string Name { get; set; }
        public string Code { get { return " {" + Name + "}"; }}
        public string Vaule { get; set; }
    }
}
