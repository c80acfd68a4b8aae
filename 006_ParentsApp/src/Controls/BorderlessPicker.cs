/*
 * A Picker subclass whose constructor only calls the base constructor.
 */
namespace ParentsApp.Controls;
public class BorderlessPicker : Picker
{
  public BorderlessPicker() : base()
  {
  }
}
