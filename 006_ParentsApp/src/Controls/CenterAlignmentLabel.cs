/*
 * A Label subclass whose constructor only calls the base constructor.
 */
namespace ParentsApp.Controls;

public class CenterAlignmentLabel : Label
{
  public CenterAlignmentLabel() : base()
  {
  }
}
