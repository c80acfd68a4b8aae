/*
 * Generic rule: Check tests a value, and ValidationMessage holds the text for a failed check.
 */
namespace ParentsApp.Validations;

public interface IValidationRule<T>
{
    string ValidationMessage { get; set; }

    bool Check(T value);
}
