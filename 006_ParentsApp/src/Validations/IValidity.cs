/*
 * Exposes a settable validity flag for anything that can be validated.
 */
namespace ParentsApp.Validations;

public interface IValidity
{
    bool IsValid { get; set; }
}
