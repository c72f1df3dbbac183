namespace Peltatro.PluginContracts.Model;

/// <summary>
/// Outcome of a host call that reports errors here instead of throwing.
/// </summary>
/// <param name="Success">Whether the call succeeded.</param>
/// <param name="Error">Why it failed, when it did.</param>
public record ServiceResult(bool Success, string? Error = null);

/// <summary>
/// A <see cref="ServiceResult"/> that carries the call's value when it succeeded.
/// </summary>
/// <param name="Success">Whether the call succeeded.</param>
/// <param name="Value">The value, such as a stream or a directory.</param>
/// <param name="Error">Why it failed, when it did.</param>
public record ServiceResult<T>(bool Success, T? Value = default, string? Error = null) : ServiceResult(Success, Error);
