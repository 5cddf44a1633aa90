// Stand-in for the maker's framework (root namespace Solribex), which is not available: Void (the
// "no value" type argument; declared in this namespace, not in System), DisposableContainer (a bag
// of disposables disposed together) and the small null checks.
using System.Collections;

namespace Solribex;

/// <summary>The type of "no value", e.g. a presenter's output when the screen gives none.</summary>
public readonly struct Void
{
}

/// <summary>Holds disposables; Dispose disposes them all, newest first, and empties it for reuse.</summary>
public sealed class DisposableContainer : IDisposable, IEnumerable<IDisposable>
{
    private readonly List<IDisposable> items = new();

    /// <summary>Adds a disposable; null is ignored.</summary>
    public void Add(IDisposable item)
    {
        if (item is null) return;
        lock (items) items.Add(item);
    }

    public void Dispose()
    {
        IDisposable[] toDispose;
        lock (items)
        {
            toDispose = items.ToArray();
            items.Clear();
        }
        for (int i = toDispose.Length - 1; i >= 0; i--)
            toDispose[i].Dispose();
    }

    public IEnumerator<IDisposable> GetEnumerator()
    {
        lock (items) return ((IEnumerable<IDisposable>)items.ToArray()).GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}

public static class NullExtensions
{
    /// <summary>True when the value is null (a Nullable without value too).</summary>
    public static bool IsNull<T>(this T value) => value is null;

    public static bool IsNullOrEmpty(this string value) => string.IsNullOrEmpty(value);
}
