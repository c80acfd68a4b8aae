/*
 * Kinds of list position, ordered header, section header, item, section footer, footer.
 */
namespace Microsoft.Maui;

public enum PositionKind
{
	Header        = 0,
	SectionHeader = 1,
	Item          = 2,
	SectionFooter = 3,
	Footer        = 4
}
