using ParentsApp.ViewModels.Base;

namespace ParentsApp.Validations;

/// <summary>
/// 検証規則を持つ入力値。Validate で全規則を確認し、失敗した規則のメッセージを Errors に入れる。
/// </summary>
public class ValidatableObject<T> : ExtendedBindableObject, IValidity
{
    private List<string> errors;
    private T value;
    private bool isValid;

    public ValidatableObject()
    {
        isValid = true;
        errors = new List<string>();
        Validations = new List<IValidationRule<T>>();
    }

    public List<IValidationRule<T>> Validations { get; }

    public List<string> Errors
    {
        get => errors;
        set
        {
            errors = value;
            RaisePropertyChanged(() => Errors);
        }
    }

    public T Value
    {
        get => value;
        set
        {
            this.value = value;
            RaisePropertyChanged(() => Value);
        }
    }

    public bool IsValid
    {
        get => isValid;
        set
        {
            isValid = value;
            RaisePropertyChanged(() => IsValid);
        }
    }

    public bool Validate()
    {
        Errors = Validations.Where(v => !v.Check(Value)).Select(v => v.ValidationMessage).ToList();
        IsValid = !Errors.Any();
        return IsValid;
    }
}
