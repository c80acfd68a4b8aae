// TEMPORARY SHELLS for the Enums part: delete each line as its real class is written; delete the file when empty.
using ParentsApp.ViewModels.Base;
namespace ParentsApp.Models.Types {
  public class SchoolYearType { public string Value {get;set;} public string Name {get;set;} }
  public class StyleType { public string Value {get;set;} public string Name {get;set;} }
  public class PrefectureType { public string Value {get;set;} public string Name {get;set;} }
  public class ResponseType { public string Value {get;set;} public string Name {get;set;} }
  public class InterestType { public string Value {get;set;} public string Name {get;set;} }
  public class AuthCodeType { public string Value {get;set;} public string Name {get;set;} }
  public class ProductLineType { public string Value {get;set;} public string Name {get;set;} }
  public class GradeType { public string Value {get;set;} public string Name {get;set;} }
  public class GenioMemberType { public string Value {get;set;} public string Name {get;set;} }
  public class NewsCategoryType { public string Value {get;set;} public string Name {get;set;} }
}
