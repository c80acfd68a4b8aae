namespace ParentsApp.Controls;
public class BorderlessCustomEntry : Entry
{
  public BorderlessCustomEntry()
  {
#if __IOS__
    this.Behaviors.Add(new Behaviors.BorderlessEntryIOSBehavior());
#endif
  }
}
