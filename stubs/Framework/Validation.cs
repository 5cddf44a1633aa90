// Stand-in for the maker's framework (Solribex.Validation), which is not available: argument and
// state checks that throw when they fail.
using System.Diagnostics.CodeAnalysis;

namespace Solribex.Validation;

public static class Requires
{
    /// <summary>Throws ArgumentNullException when the value is null (a null Nullable too).</summary>
    public static void NotNull<T>([NotNull] T value, string parameterName)
    {
        if (value is null) throw new ArgumentNullException(parameterName);
    }

    /// <summary>Throws when the text is null, empty or only white space.</summary>
    public static void NotNullOrWhiteSpace([NotNull] string value, string parameterName)
    {
        if (value is null) throw new ArgumentNullException(parameterName);
        if (string.IsNullOrWhiteSpace(value)) throw new ArgumentException("The value is empty or white space.", parameterName);
    }
}

public static class Verify
{
    /// <summary>Throws InvalidOperationException with the message when the condition is false.</summary>
    public static void Operation([DoesNotReturnIf(false)] bool condition, string message)
    {
        if (!condition) throw new InvalidOperationException(message);
    }

    /// <summary>Throws InvalidOperationException with the message, caused by the inner exception.</summary>
    [DoesNotReturn]
    public static void FailOperation(string message, Exception innerException = null)
        => throw new InvalidOperationException(message, innerException);
}
