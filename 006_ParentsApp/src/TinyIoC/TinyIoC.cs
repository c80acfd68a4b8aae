namespace TinyIoC;

/// <summary>
/// Specifies what action should be taken when attempting
/// automatic resolution of an unregistered type. This is
/// not used unless an unregistered type is requested.
/// </summary>
public enum UnregisteredResolutionActions
{
    /// <summary>
    /// Attempt to resolve the type, even if the type has not been registered.
    ///
    /// Registered types/options will always take precedence.
    /// </summary>
    AttemptResolve,

    /// <summary>
    /// Fail resolution if type has not be registered.
    /// </summary>
    Fail,

    /// <summary>
    /// 未登録の型のうち、ジェネリック型だけ解決を試みる。
    /// </summary>
    GenericsOnly
}

/// <summary>
/// 名前付き解決に失敗したときの動作。
/// </summary>
public enum NamedResolutionFailureActions
{
    /// <summary>
    /// 名前なしの登録で解決を試みる。
    /// </summary>
    AttemptUnnamedResolution,
    /// <summary>
    /// 名前付き解決に失敗したら、そのまま失敗とする。
    /// </summary>
    Fail
}

/// <summary>
/// Specifies what do to when registering a type that is already registered
/// </summary>
public enum DuplicateImplementationActions
{
    /// <summary>
    /// Register the implementation as a new singleton replacing the existing item
    /// </summary>
    RegisterSingle,

    /// <summary>
    /// Register the implementation as multi instance
    /// </summary>
    RegisterMultiple,

    /// <summary>
    /// Raise an exception when registering a duplicate
    /// </summary>
    Fail
}
