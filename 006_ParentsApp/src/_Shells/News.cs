// TEMPORARY SHELLS for the News part: delete each line as its real class is written; delete the file when empty.
namespace ParentsApp.Models.Types {
  public class Assigned { public static readonly Assigned Yes = new Assigned { Value = "1" }; public string Value {get;set;} }
}
