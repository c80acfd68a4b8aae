using ParentsApp.Common;
using ParentsApp.Validations;

namespace ParentsApp.ViewModels.Base;

/// <summary>
/// Base of the screens where the six-digit code sent by SMS or e-mail is typed, one digit a box
/// (SmsCode1 to SmsCode6).
/// </summary>
public abstract class SmsVerificationViewModelBase : ViewModelBase
{
    private ValidatableObject<string> smsCode1;
    private ValidatableObject<string> smsCode2;
    private ValidatableObject<string> smsCode3;
    private ValidatableObject<string> smsCode4;
    private ValidatableObject<string> smsCode5;
    private ValidatableObject<string> smsCode6;

    /// <summary>
    /// IsValid
    /// </summary>
    private bool isValid;

    /// <summary>
    /// 多重クリック防止用
    /// </summary>
    private bool isTapped;

    protected SmsVerificationViewModelBase()
    {
        smsCode1 = new ValidatableObject<string>();
        smsCode2 = new ValidatableObject<string>();
        smsCode3 = new ValidatableObject<string>();
        smsCode4 = new ValidatableObject<string>();
        smsCode5 = new ValidatableObject<string>();
        smsCode6 = new ValidatableObject<string>();
        AddValidations();
    }

    public ValidatableObject<string> SmsCode1
    {
        get => smsCode1;
        set
        {
            smsCode1 = value;
            RaisePropertyChanged(() => SmsCode1);
        }
    }

    public ValidatableObject<string> SmsCode2
    {
        get => smsCode2;
        set
        {
            smsCode2 = value;
            RaisePropertyChanged(() => SmsCode2);
        }
    }

    public ValidatableObject<string> SmsCode3
    {
        get => smsCode3;
        set
        {
            smsCode3 = value;
            RaisePropertyChanged(() => SmsCode3);
        }
    }

    public ValidatableObject<string> SmsCode4
    {
        get => smsCode4;
        set
        {
            smsCode4 = value;
            RaisePropertyChanged(() => SmsCode4);
        }
    }

    public ValidatableObject<string> SmsCode5
    {
        get => smsCode5;
        set
        {
            smsCode5 = value;
            RaisePropertyChanged(() => SmsCode5);
        }
    }

    public ValidatableObject<string> SmsCode6
    {
        get => smsCode6;
        set
        {
            smsCode6 = value;
            RaisePropertyChanged(() => SmsCode6);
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

    public bool IsTapped
    {
        get => isTapped;
        set
        {
            isTapped = value;
            RaisePropertyChanged(() => IsTapped);
        }
    }

    /// <summary>
    /// Every box is checked, so each one shows its own result; true only when none is empty.
    /// </summary>
    protected bool Validate()
    {
        var isValidSmsCode1 = smsCode1.Validate();
        var isValidSmsCode2 = smsCode2.Validate();
        var isValidSmsCode3 = smsCode3.Validate();
        var isValidSmsCode4 = smsCode4.Validate();
        var isValidSmsCode5 = smsCode5.Validate();
        var isValidSmsCode6 = smsCode6.Validate();
        return isValidSmsCode1 && isValidSmsCode2 && isValidSmsCode3 && isValidSmsCode4 && isValidSmsCode5 && isValidSmsCode6;
    }

    /// <summary>
    /// Empties the six boxes.
    /// </summary>
    protected void ClearAllGrid()
    {
        SmsCode1.Value = string.Empty;
        SmsCode2.Value = string.Empty;
        SmsCode3.Value = string.Empty;
        SmsCode4.Value = string.Empty;
        SmsCode5.Value = string.Empty;
        SmsCode6.Value = string.Empty;
    }

    private void AddValidations()
    {
        foreach (var smsCode in new[] { smsCode1, smsCode2, smsCode3, smsCode4, smsCode5, smsCode6 })
        {
            smsCode.Validations.Add(new IsNotNullOrEmptyRule<string>()
            {
                ValidationMessage = Const.SMSCODE_VALIDATION_REQUIRED_ERROR
            });
        }
    }
}
